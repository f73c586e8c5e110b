/*
 * Declares the dual COM interface of metadata that every other interface in these files repeats.
 * It covers the active flag, author, comments, label, name, tag, model tag and version, creation
 * and modification times, help and doc markers, the icon and the scope, and the container and
 * display string. Each get_ member reads a value that its same-named setter writes, and the
 * setters return ModelEntity.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Other interfaces copy this member list rather than deriving from this interface, so any
    /// change here must be repeated in each of them.
    /// </summary>
    [Guid("0b522998-0b4f-4eac-b316-d06ac6859bb6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ModelEntity
    {
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        /// <summary>
        /// The dates come back as strings, and the timeCreated and timeModified members below
        /// return the same events as long values.
        /// </summary>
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
        /// <summary>
        /// These are redeclared so that they appear as COM methods; ordinary object overrides in
        /// the implementing class satisfy them.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
