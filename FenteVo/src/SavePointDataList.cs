/*
 * Declares a dual COM interface for a tag-keyed list of SavePointData. Its creation, copy and
 * lookup members return that type directly. Unlike several other lists here, it has no move
 * member.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// This GUID and the member order form the interface contract for compiled clients.
    /// </summary>
    [Guid("6038ac45-2a1e-4fd2-b125-0de26854a072")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface SavePointDataList {
            /// <summary>
            /// create takes exactly one required tag, unlike the optional-object create of
            /// ReducedModelList.
            /// </summary>
            SavePointData create(string tag);
            void clear();
            /// <summary>
            /// copy takes up to three optional arguments of any type, next to fixed-signature
            /// copyTo with newTag, tag and insertAfter.
            /// </summary>
            SavePointData copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
            SavePointData copyTo(string newTag, string tag, string insertAfter);
            SavePointData duplicate(string newTag, string tag);
            SavePointData duplicateTo(string newTag, string tag, string insertAfter);
            SavePointData get(string tag);
            /// <summary>
            /// index returns an int position for a tag, alongside size and tags.
            /// </summary>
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
