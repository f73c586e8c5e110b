/*
 * Declares the dual COM list that holds Cpl items, keyed by string tag. create returns a Cpl, but
 * copy, copyTo, duplicate, duplicateTo and get are all typed as PropFeature, so a caller must cast
 * their results to reach Cpl-specific members. The interface also carries the shared entity
 * metadata members and ends with move.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("2beb772c-e3de-4e2c-966d-97017e8e8a6a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface CplList
    {
        /// <summary>
        /// create takes three optional VARIANTs, while the other tag-based members of this
        /// interface take typed strings.
        /// </summary>
        Cpl create([Optional] object o1, [Optional] object o2, [Optional] object o3);
        void clear();
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// copyTo and duplicateTo take a third tag, insertAfter, naming an existing entry as the
        /// position reference.
        /// </summary>
        PropFeature copyTo(string newTag, string tag, string insertAfter);
        PropFeature duplicate(string newTag, string tag);
        PropFeature duplicateTo(string newTag, string tag, string insertAfter);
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
        /// move takes a tag and an int position, and it sits in the final vtable slot.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
