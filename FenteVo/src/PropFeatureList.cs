/*
 * Declares a COM dual interface for an ordered, tag-keyed list of PropFeature objects, plus the
 * shared metadata members. It has creation, copy, duplicate, lookup, position, removal, size,
 * tag-listing and unique-tag members. Unlike PhysicsFeatureList and PhysicsList, it declares no
 * move, so entries cannot be reordered through this interface.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("503562a0-32ef-44ea-920d-d6c3e71e460d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface PropFeatureList
    {
        /// <summary>
        /// create takes tag and oper as required strings and returns the new PropFeature, with no
        /// optional arguments.
        /// </summary>
        PropFeature create(string tag, string oper);

        void clear();

        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        /// <summary>
        /// copyTo and duplicateTo add an insertAfter tag, so the caller picks the position of the
        /// new entry.
        /// </summary>
        PropFeature copyTo(string newTag, string tag, string insertAfter);

        PropFeature duplicate(string newTag, string tag);

        PropFeature duplicateTo(string newTag, string tag, string insertAfter);

        PropFeature get(string tag);

        /// <summary>
        /// index returns an int position for a tag, while get returns the PropFeature itself.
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
