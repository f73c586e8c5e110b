/*
 * Declares the dual COM interface for a tag-keyed list of HideMesh objects. It matches
 * HideGeomList member for member, differing only in its Guid and in the element type returned by
 * create, copy, duplicate and get. It declares no move member.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.HideMeshList
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("2193d32f-71fe-4590-99aa-5126517a48fe")]
    public interface HideMeshList
    {
        HideMesh create(string tag);
        void clear();
        /// <summary>
        /// copy takes three [Optional] object arguments, while copyTo and duplicateTo pass newTag,
        /// tag and insertAfter as explicit strings.
        /// </summary>
        HideMesh copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        HideMesh copyTo(string newTag, string tag, string insertAfter);
        HideMesh duplicate(string newTag, string tag);
        HideMesh duplicateTo(string newTag, string tag, string insertAfter);
        HideMesh get(string tag);
        int index(string tag);
        void remove(string tag);
        /// <summary>
        /// size and index return int, and index takes the tag whose position is wanted. tags
        /// returns string[].
        /// </summary>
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
        string docMarker([Optional] Object o1);
        string help([Optional] Object o1);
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
        /// As in the other lists, ToString, GetHashCode and Equals are redeclared so COM clients
        /// can call them.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
