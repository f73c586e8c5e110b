/*
 * Declares the same members as MeshFeatureList under a separate Guid: a tag-keyed, ordered
 * collection with create, lookup, copy, duplication, removal, reordering and tag generation.
 * create returns MeshFeature even here, and the other lookup and copy members return PropFeature.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attribute order differs from the other files, which has no effect; the Guid alone gives
    /// this interface its identity.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("e7644e02-e8b5-4d41-a265-9f0e134ef5c0")]
    public interface MeshProblemFeatureList
    {
        MeshFeature create(string tag, string oper);
        void clear();
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// insertAfter names the existing entry after which the copy is placed.
        /// </summary>
        PropFeature copyTo(string newTag, string tag, string insertAfter);
        PropFeature duplicate(string newTag, string tag);
        PropFeature duplicateTo(string newTag, string tag, string insertAfter);
        PropFeature get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        /// <summary>
        /// uniquetag takes a proposed tag and returns a string, which callers can use before create
        /// to avoid clashing tags.
        /// </summary>
        string uniquetag(string tag);
        /// <summary>
        /// From here the ModelEntity members are repeated by hand, followed by move.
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
