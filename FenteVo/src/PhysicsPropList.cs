/*
 * Declares a COM dual interface for a tag-keyed list of PhysicsProp objects, with copy, duplicate,
 * lookup, index, removal, size, tag-listing and unique-tag members plus the shared metadata
 * members. It declares no create or move. Through this interface a caller can add entries only by
 * copying or duplicating existing ones, and cannot reorder them.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("7a0b82d6-ec32-4257-b3e1-828289510725")]
    public interface PhysicsPropList
    {
        void clear();

        PhysicsProp copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        /// <summary>
        /// copyTo and duplicateTo return the new PhysicsProp, so a caller does not need a second
        /// get call with newTag; insertAfter picks the position.
        /// </summary>
        PhysicsProp copyTo(string newTag, string tag, string insertAfter);

        PhysicsProp duplicate(string newTag, string tag);

        PhysicsProp duplicateTo(string newTag, string tag, string insertAfter);

        PhysicsProp get(string tag);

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
