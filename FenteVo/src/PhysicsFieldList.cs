/*
 * Declares a COM dual interface for a tag-keyed list of PhysicsField objects, with copy,
 * duplicate, lookup, position, removal, size, tag-listing and unique-tag members plus the shared
 * metadata members. Unlike PhysicsFeatureList, it declares neither create nor move, so entries
 * cannot be created from scratch or reordered through this interface.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("a3032ce6-e724-4adc-b30e-50bdb77a9c0d")]
    public interface PhysicsFieldList
    {
        void clear();

        PhysicsField copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        /// <summary>
        /// copyTo and duplicateTo take an insertAfter tag, so the caller chooses where the copy is
        /// placed; copy and duplicate take no such argument.
        /// </summary>
        PhysicsField copyTo(string newTag, string tag, string insertAfter);

        PhysicsField duplicate(string newTag, string tag);

        PhysicsField duplicateTo(string newTag, string tag, string insertAfter);

        /// <summary>
        /// get and index both look up an entry by tag; get returns the PhysicsField itself and
        /// index returns its int position.
        /// </summary>
        PhysicsField get(string tag);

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
