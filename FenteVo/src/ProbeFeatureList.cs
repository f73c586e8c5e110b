/*
 * Declares a COM dual interface for an ordered, tag-keyed list of probe features, plus the shared
 * metadata members. It supports creation, copying, duplication, lookup, positioning, reordering
 * and removal. create returns a ProbeFeature, but copy, copyTo, duplicate, duplicateTo and get are
 * typed to return PropFeature. A caller that needs a member only ProbeFeature declares, such as
 * genResult, has to query the returned object for ProbeFeature.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("a681c6e2-7479-4580-9927-21d0d1ef069a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ProbeFeatureList
    {
        /// <summary>
        /// create requires both tag and oper as strings; unlike the physics lists, it has no
        /// optional arguments.
        /// </summary>
        ProbeFeature create(string tag, string oper);

        void clear();

        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        /// <summary>
        /// copyTo and duplicateTo take an insertAfter tag, so the caller sets where the new entry
        /// goes.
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
        /// move is declared last, after the metadata members, so the vtable slots of everything
        /// before it stay where they are.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
