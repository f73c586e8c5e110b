/*
 * Declares the dual COM list of Element items, keyed by string tag. create, copy, copyTo,
 * duplicate, duplicateTo and get all return Element, so callers reach Element members directly.
 * The list also carries the shared entity metadata members.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("f9ff4a40-ecf2-4917-b484-857bbe3c042c")]
    public interface ElemList
    {
        /// <summary>
        /// create takes a tag and a type as typed strings and returns an Element.
        /// </summary>
        Element create(string tag, string type);
        void clear();
        /// <summary>
        /// copy takes three optional VARIANTs, and any omitted slot arrives as Missing.
        /// </summary>
        Element copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        Element copyTo(string newTag, string tag, string insertAfter);
        Element duplicate(string newTag, string tag);
        Element duplicateTo(string newTag, string tag, string insertAfter);
        Element get(string tag);
        /// <summary>
        /// index returns an int for a given tag.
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
