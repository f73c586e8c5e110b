/*
 * Declares the dual COM list of DatasetFeature items, keyed by string tag. create returns a
 * DatasetFeature, while copy, duplicate and get return PropFeature. The interface also carries the
 * shared entity metadata members and ends with move.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("51f01eb2-c6ff-4c98-8d07-a3acabbf2ac0")]
    public interface DatasetFeatureList
    {
        /// <summary>
        /// create takes two typed strings, a tag and an oper.
        /// </summary>
        DatasetFeature create(string tag, string oper);
        void clear();
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature copyTo(string newTag, string tag, string insertAfter);
        PropFeature duplicate(string newTag, string tag);
        PropFeature duplicateTo(string newTag, string tag, string insertAfter);
        /// <summary>
        /// get returns PropFeature, not DatasetFeature, so callers cast before they use
        /// DatasetFeature members such as run.
        /// </summary>
        PropFeature get(string tag);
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
        /// <summary>
        /// move is declared after getDisplayString, at the end of the vtable.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
