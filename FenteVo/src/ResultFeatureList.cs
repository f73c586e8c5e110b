/*
 * Declares a dual COM interface for a tag-keyed list of result features. It has create, copy,
 * duplicate, lookup, index, remove, size, tags and uniquetag, then the shared entity block, and
 * finally move.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// The GUID identifies this list interface to COM clients, separately from ResultFeature.
    /// </summary>
    [Guid("2642f3d1-672c-436c-8e96-5893f6d36593")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface ResultFeatureList {
            /// <summary>
            /// Only create returns ResultFeature. copy, copyTo, duplicate, duplicateTo and get
            /// return PropFeature.
            /// </summary>
            ResultFeature create(string tag, string type);
            void clear();
            /// <summary>
            /// Up to three optional arguments of any type, alongside fixed-signature copyTo with
            /// newTag, tag and insertAfter.
            /// </summary>
            PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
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
            string docMarker([Optional]object o1);
            string help([Optional]object o1);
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
            /// move takes a tag and a new position. It is the final vtable slot, so members added
            /// after it keep this slot in place.
            /// </summary>
            void move(string tag, int newPosition);
    }
}
