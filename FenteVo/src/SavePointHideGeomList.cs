/*
 * Declares a dual COM interface for a tag-keyed list. All of its creation, copy and lookup members
 * return HideGeom, not SavePointHideGeom. The shared entity block follows.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// Compiled clients depend on this GUID and on the member order below.
    /// </summary>
    [Guid("f30838a7-a682-4f23-8d47-cd9f14688846")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface SavePointHideGeomList {
            /// <summary>
            /// create takes only a tag. Its HideGeom result matches the return type of the
            /// mesh-control members of SavePointHideGeom.
            /// </summary>
            HideGeom create(string tag);
            void clear();
            /// <summary>
            /// Up to three optional object arguments, while copyTo and duplicateTo take fixed
            /// newTag, tag and insertAfter strings.
            /// </summary>
            HideGeom copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
            HideGeom copyTo(string newTag, string tag, string insertAfter);
            HideGeom duplicate(string newTag, string tag);
            HideGeom duplicateTo(string newTag, string tag, string insertAfter);
            HideGeom get(string tag);
            int index(string tag);
            void remove(string tag);
            int size();
            string[] tags();
            string uniquetag(string tag);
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
