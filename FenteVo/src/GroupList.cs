/*
 * Declares the dual COM interface for a tag-keyed list of Group objects. create, copy, duplicate
 * and get return Group. index and size return int. tags returns string[], and uniquetag takes a
 * tag and returns a string. remove and clear are void, so neither can begin a chain.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.GroupList
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("9f0edfb2-d950-4cd6-bcca-786630f44600")]
    public interface GroupList
    {
        Group create(string tag, string type);
        void clear();
        /// <summary>
        /// copy takes up to three [Optional] object arguments, while copyTo and duplicateTo name
        /// the new tag, the source tag and the tag to insert after, in that order.
        /// </summary>
        Group copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        Group copyTo(string newTag, string tag, string insertAfter);
        Group duplicate(string newTag, string tag);
        Group duplicateTo(string newTag, string tag, string insertAfter);
        Group get(string tag);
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
        /// <summary>
        /// move has the same signature as IListMove.move. However, GroupList does not inherit
        /// IListMove, so a GroupList reference is not an IListMove by type.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
