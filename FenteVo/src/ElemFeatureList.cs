/*
 * Declares the dual COM list of ElemFeature items, keyed by string tag. Unlike the other lists in
 * this namespace, every member that hands back an item (create, copy, copyTo, duplicate,
 * duplicateTo, get) is typed as ElemFeature, so no cast is needed. The list also carries the
 * shared entity metadata members.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("d3f15de5-87af-4817-8206-d56c452b6f60"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ElemFeatureList
    {
        /// <summary>
        /// create takes two optional VARIANTs instead of typed strings; omitted ones arrive as
        /// Missing.
        /// </summary>
        ElemFeature create([Optional] object o1, [Optional] object o2);
        void clear();
        ElemFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// copyTo and duplicateTo take an insertAfter tag as the position reference for the new
        /// entry.
        /// </summary>
        ElemFeature copyTo(string newTag, string tag, string insertAfter);
        ElemFeature duplicate(string newTag, string tag);
        ElemFeature duplicateTo(string newTag, string tag, string insertAfter);
        ElemFeature get(string tag);
        /// <summary>
        /// index returns an int for a tag, and size returns the item count.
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
    }
}
