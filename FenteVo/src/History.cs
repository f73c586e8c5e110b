/*
 * Declares the dual COM interface for a history object. It has a bool flag set by complete and
 * read by isComplete, argument-free enable and disable members, and the shared ModelEntity
 * members.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.History
    /// </summary>
    [Guid("f5ab34f2-a3be-4cc7-bedd-99758d025b4e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface History
    {
        /// <summary>
        /// complete, enable and disable are all void, so none of them can be chained.
        /// </summary>
        void complete(bool isComplete);
        void disable();
        void enable();
        bool isComplete();
        /// <summary>
        /// active takes a bool and returns ModelEntity, unlike enable and disable, which take no
        /// argument and return nothing.
        /// </summary>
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
