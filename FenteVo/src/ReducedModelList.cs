/*
 * Declares a COM-visible dual interface for a tag-keyed list whose create, copy, duplicate and get
 * members return ReducedModel. A common block of entity members follows, and the other interfaces
 * here repeat that block. Callers can reach the interface through early-bound vtable slots or
 * through late-bound dispatch.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// The GUID is the identity COM clients bind to. Changing it, or reordering members of this
    /// dual interface, changes what existing compiled clients see.
    /// </summary>
    [Guid("9fc01a36-236e-47aa-bec5-d887b7f4c825")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface ReducedModelList {
            /// <summary>
            /// Both parameters are optional objects, so a caller may pass none, one or two values
            /// of any type. The signature sets no further rule on them.
            /// </summary>
            ReducedModel create([Optional]object o1, [Optional]object o2);
            void clear();
            ReducedModel copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
            ReducedModel copyTo(string newTag, string tag, string insertAfter);
            ReducedModel duplicate(string newTag, string tag);
            ReducedModel duplicateTo(string newTag, string tag, string insertAfter);
            ReducedModel get(string tag);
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
            /// <summary>
            /// ToString, GetHashCode and Equals are declared here so they become members of the COM
            /// interface. A public override on the implementing class satisfies them.
            /// </summary>
            string ToString();
            int GetHashCode();
            bool Equals(object obj);
            PrimitiveModelEntity getContainer();
            string getDisplayString();
    }
}
