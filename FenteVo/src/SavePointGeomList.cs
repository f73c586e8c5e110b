/*
 * Declares a dual COM interface for a tag-keyed list of SavePointGeom. It has create, copy,
 * duplicate, get, index, remove, size, tags and uniquetag, followed by the shared entity block.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// This is the list interface's COM identity, which is independent of the element interface.
    /// </summary>
    [Guid("345cb246-ba5c-4251-8693-9caed26d0602")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface SavePointGeomList {
            /// <summary>
            /// create requires only a tag and returns SavePointGeom, as do the copy and lookup
            /// members.
            /// </summary>
            SavePointGeom create(string tag);
            void clear();
            /// <summary>
            /// The three optional object arguments let copy accept any type and count. copyTo and
            /// duplicateTo instead fix newTag, tag and insertAfter.
            /// </summary>
            SavePointGeom copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
            SavePointGeom copyTo(string newTag, string tag, string insertAfter);
            SavePointGeom duplicate(string newTag, string tag);
            SavePointGeom duplicateTo(string newTag, string tag, string insertAfter);
            SavePointGeom get(string tag);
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
