/*
 * Declares a dual COM interface that combines file loading and saving, a selection, the shared
 * entity metadata members, and a set of named string entries. The entry members (clear, descr,
 * remove, rename) return ExpressionBase. They are declared after getDisplayString, so they occupy
 * the later vtable slots.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("76f84caf-45f9-470e-9ce2-189386bb46af")]
    public interface ElementSet
    {
        /// <summary>
        /// loadFile takes four optional VARIANTs and saveFile takes six; any argument a caller
        /// leaves out arrives as Missing.
        /// </summary>
        void loadFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        void saveFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4, [Optional] object o5, [Optional] object o6);
        /// <summary>
        /// selection returns XDLocalSelection, not the LocalSelection that the other interfaces
        /// here return.
        /// </summary>
        XDLocalSelection selection();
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
        ExpressionBase clear();
        /// <summary>
        /// get_descr and get read a string for a name, and descr writes a description for a name.
        /// </summary>
        string get_descr(string var);
        ExpressionBase descr(string var, string descr);
        string get(string var);
        ExpressionBase remove(string var);
        ExpressionBase rename(string oldName, string newName);
        /// <summary>
        /// set takes three optional VARIANTs and returns void, while the other entry members return
        /// ExpressionBase.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] varnames();
    }
}
