/*
 * Declares a dual COM interface that gives access to selection and view lists, each with a
 * tag-based single-item getter, followed by the shared entity block. It is the element type of
 * SavePointGeomList.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// Changing this GUID or the member order alters the contract that compiled clients rely on.
    /// </summary>
    [Guid("5e178d43-ce02-4be0-8082-9bc427211382")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface SavePointGeom {
            /// <summary>
            /// selection returns the list, and get_selection returns one SavePointSelection for a
            /// tag.
            /// </summary>
            SavePointSelectionList selection();
            SavePointSelection get_selection(string tag);
            /// <summary>
            /// view and get_view follow the same pair pattern for SavePointView.
            /// </summary>
            SavePointViewList view();
            SavePointView get_view(string tag);
            ModelEntity active(bool flag);
            string get_author();
            ModelEntity author(string name);
            string get_comments();
            ModelEntity comments(string comment);
            string dateCreated();
            string dateModified();
            string docMarker([Optional]object o1);
            string help([Optional]object o1);
            string icon();
            bool isActive();
            string get_label();
            ModelEntity label(string label);
            string lastModifiedBy();
            string get_model();
            ModelEntity model(string modelTag);
            string get_name();
            ModelEntity name(string arg0);
            ModelEntity resetAuthor(string name);
            string scope();
            string get_tag();
            ModelEntity tag(string tag);
            long timeCreated();
            long timeModified();
            string get_version();
            ModelEntity version(string version);
            string ToString();
            int GetHashCode();
            bool Equals(object obj);
            PrimitiveModelEntity getContainer();
            string getDisplayString();
    }
}
