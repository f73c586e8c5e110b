/*
 * Declares a dual COM interface for a collection whose members are addressed by string tag.
 * create1 returns a PropFeature and create2 returns a Coordsys, while get, index, tags, size,
 * uniquetag and the copy and duplicate members all take tags as their keys. The remaining members
 * read or set entity metadata, and the setters return ModelEntity instead of void so a caller can
 * keep working on the returned object.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID that COM clients bind to. A dual interface also exposes a
    /// vtable laid out in declaration order, so changing the Guid or reordering members breaks
    /// clients that were compiled against it.
    /// </summary>
    [Guid("cc807d10-372b-47d2-8191-ad3bfb895c46"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface CoordsysList
    {
        PropFeature create1(string tag, string oper);
        Coordsys create2(string tag, string geom, string type);
        void clear();
        /// <summary>
        /// Each object parameter is marshalled as a VARIANT. A caller may omit any of the three,
        /// and an omitted slot arrives as System.Reflection.Missing rather than null.
        /// </summary>
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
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
        /// move is declared after the entity members, so it takes the last vtable slot; adding a
        /// member before it shifts that slot for early-bound callers.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
