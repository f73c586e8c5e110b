/*
 * Declares a COM dual interface for an ordered, tag-keyed collection of PhysicsFeature objects.
 * Its members create, copy, duplicate, look up, reorder and remove entries by tag, and report the
 * size, an entry's position and the list of tags. index reads a position as an int and move
 * changes it. uniquetag takes a proposed tag and returns a string.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("7d3ce5e0-471a-4806-a8d7-cd4e7405d490")]
    public interface PhysicsFeatureList
    {
        PhysicsFeature create([Optional] object o1, [Optional] object o2, [Optional] object o3);

        void clear();

        PhysicsFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        /// <summary>
        /// The To variants take an insertAfter tag besides newTag and tag, so the caller decides
        /// where the new entry lands.
        /// </summary>
        PhysicsFeature copyTo(string newTag, string tag, string insertAfter);

        PhysicsFeature duplicate(string newTag, string tag);

        PhysicsFeature duplicateTo(string newTag, string tag, string insertAfter);

        PhysicsFeature get(string tag);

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
        /// move is declared after the metadata members rather than next to index. Moving this
        /// declaration would shift the dual interface's vtable slots, so it stays last.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
