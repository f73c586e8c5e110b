/*
 * Declares the dual COM interface for a group object. It has a paramName setting, read with
 * get_paramName and changed with paramName, a type query, and the shared ModelEntity members.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.Group
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("7c8aea64-57cb-42a8-912e-6154bedecfbe")]
    public interface Group
    {
        string get_paramName();
        /// <summary>
        /// paramName returns Group, so further Group calls can be chained. The ModelEntity setters
        /// below return ModelEntity instead.
        /// </summary>
        Group paramName(string name);
        /// <summary>
        /// type takes no argument and only reads, whereas GroupList.create is where a type string
        /// is passed in.
        /// </summary>
        string type();
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        string dateCreated();
        string dateModified();
        string docMarker([Optional] Object o1);
        string help([Optional] Object o1);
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
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
