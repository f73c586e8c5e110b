/*
 * Declares the dual COM list of ElementSet items, keyed by string tag. create, copy, copyTo,
 * duplicate, duplicateTo and get all return ElementSet, so callers reach loadFile, saveFile and
 * the entry members without a cast. The list also carries the shared entity metadata members.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("c34aa0b8-1dea-4a1b-8405-04c85b4b6429")]
    public interface ElementSetList
    {
        /// <summary>
        /// create takes only a tag, while most other list interfaces here also take an oper or type
        /// string.
        /// </summary>
        ElementSet create(string tag);
        void clear();
        /// <summary>
        /// copy takes three optional VARIANTs; omitted ones arrive as Missing.
        /// </summary>
        ElementSet copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        ElementSet copyTo(string newTag, string tag, string insertAfter);
        ElementSet duplicate(string newTag, string tag);
        ElementSet duplicateTo(string newTag, string tag, string insertAfter);
        ElementSet get(string tag);
        int index(string tag);
        /// <summary>
        /// remove takes a tag and returns void.
        /// </summary>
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
