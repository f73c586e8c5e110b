/*
 * Declares a COM dual interface for a field of a physics node, with paired accessors for its
 * component names and its field name plus the shared metadata members. The get_ forms return the
 * current value. component and field take new values and return the PhysicsField, so updates can
 * be chained.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("3076c959-55f4-4b13-bc80-58188a03bbd0"),InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface PhysicsField
    {
        string[] get_component();

        /// <summary>
        /// component takes up to two optional objects, so a COM client may pass only the first or
        /// none at all. get_component, by contrast, returns the component names as a string array.
        /// </summary>
        PhysicsField component([Optional] object o1, [Optional] object o2);

        string get_field();

        PhysicsField field(string name);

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
