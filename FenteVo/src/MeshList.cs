/*
 * Declares a dual COM interface for the collection of MeshSequence entries. It has the same
 * tag-keyed list operations as the feature lists, and it adds two bulk members, clearMeshes and
 * run, and a create that takes a second tag, gtag, alongside the new entry's own tag. Every lookup
 * and copy member here returns MeshSequence, unlike the feature lists, which fall back to
 * PropFeature.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is this interface's COM identity, and member order fixes the vtable slots that
    /// early-bound clients use.
    /// </summary>
    [Guid("25c9738e-e4a3-4d29-9559-1ec100496320"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshList
    {
        /// <summary>
        /// These two act on the collection as a whole rather than on a single tagged entry.
        /// </summary>
        void clearMeshes();
        /// <summary>
        /// create takes two tags, the new entry's tag and gtag, in that order.
        /// </summary>
        MeshSequence create(string tag, string gtag);
        void run();
        void clear();
        /// <summary>
        /// Optional object arguments let copy accept more than one calling shape; the
        /// implementation must check which arguments were passed.
        /// </summary>
        MeshSequence copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        MeshSequence copyTo(string newTag, string tag, string insertAfter);
        MeshSequence duplicate(string newTag, string tag);
        MeshSequence duplicateTo(string newTag, string tag, string insertAfter);
        MeshSequence get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        string uniquetag(string tag);
        /// <summary>
        /// The ModelEntity members are repeated here because COM exposure does not carry over
        /// members from a base interface; move again follows them.
        /// </summary>
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        string dateCreated();
        string dateModified();
        string docMarker([Optional] object o1);
        string help([Optional] object o1);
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
        void move(string tag, int newPosition);
    }
}
