/*
 * Declares a COM dual interface for an ordered, tag-keyed list of Physics nodes, alongside the
 * shared metadata members. It offers creation, copying, duplication, lookup, reordering, removal,
 * size and tag listing. Its create accepts four optional arguments, one more than
 * PhysicsFeatureList.create, and returns the new Physics node.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("1fcdd9bd-1c3e-4577-8667-a529c6909772")]
    public interface PhysicsList
    {
        /// <summary>
        /// All four parameters are [Optional] objects, so a COM client may stop after any of them.
        /// The implementation sees omitted ones as missing-value markers and must tell them apart
        /// from supplied values.
        /// </summary>
        Physics create([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

        void clear();

        Physics copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        Physics copyTo(string newTag, string tag, string insertAfter);

        Physics duplicate(string newTag, string tag);

        Physics duplicateTo(string newTag, string tag, string insertAfter);

        Physics get(string tag);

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
        /// move stays after the shared metadata members, since moving it would change the vtable
        /// slots that early-bound clients rely on.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
