/*
 * Declares a dual COM interface for an ordered, tag-keyed collection of MeshFeature entries. It
 * offers creation, lookup by tag or position, copying and duplication with an insertion point,
 * removal, reordering and tag generation, and then the shared entity metadata. Callers reach
 * entries by string tag, and index and move work with positions in that order.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and the member order together define the COM contract, so neither may change
    /// without breaking clients that are already bound to it.
    /// </summary>
    [Guid("ca6952fd-40e1-49e3-b1a7-75cc7dcbca2e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshFeatureList
    {
        /// <summary>
        /// create returns the element type MeshFeature, while the lookup and copy members return
        /// the more general PropFeature.
        /// </summary>
        MeshFeature create(string tag, string oper);
        void clear();
        /// <summary>
        /// The copyTo and duplicateTo forms take insertAfter as a third argument, the tag of the
        /// entry that the new one follows.
        /// </summary>
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature copyTo(string newTag, string tag, string insertAfter);
        PropFeature duplicate(string newTag, string tag);
        PropFeature duplicateTo(string newTag, string tag, string insertAfter);
        PropFeature get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        string uniquetag(string tag);
        /// <summary>
        /// The remaining members repeat ModelEntity, since a COM-visible interface exposes only
        /// members it declares itself; move is the one exception and sits after them.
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
