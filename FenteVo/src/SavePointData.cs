/*
 * Declares a dual COM interface whose own members return a SavePointGeomList and, by tag, a single
 * SavePointGeom, followed by the shared entity block. It sits between SavePointDataList and the
 * geom-level interfaces.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// Clients bind by this GUID and by the member order below.
    /// </summary>
    [Guid("530af157-003a-4f74-9e09-3e65c8090768")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface SavePointData {
            /// <summary>
            /// geom returns the whole list, and get_geom returns one entry for a tag.
            /// </summary>
            SavePointGeomList geom();
            SavePointGeom get_geom(string tag);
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
