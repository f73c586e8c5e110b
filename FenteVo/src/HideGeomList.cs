/*
 * Declares the dual COM interface for a tag-keyed list of HideGeom objects, with the same list
 * members as HideDrawList. create takes one tag, copy, duplicate and get return HideGeom, and
 * index, size, tags and uniquetag query the list. Like HideDrawList, it has no move member.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.HideGeomList
    /// </summary>
    [Guid("43a59ec2-d54d-4f41-8a3f-e290bc9efc34"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HideGeomList
    {
        HideGeom create(string tag);
        void clear();
        /// <summary>
        /// copy's three arguments are [Optional] objects, while copyTo and duplicateTo fix the
        /// order newTag, tag, insertAfter as strings.
        /// </summary>
        HideGeom copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        HideGeom copyTo(string newTag, string tag, string insertAfter);
        HideGeom duplicate(string newTag, string tag);
        HideGeom duplicateTo(string newTag, string tag, string insertAfter);
        HideGeom get(string tag);
        int index(string tag);
        /// <summary>
        /// remove and clear are void, so neither can start a chain, unlike create and get, which
        /// return HideGeom.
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
        string ToString();
        int GetHashCode();
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
