/*
 * Declares a COM-visible dual interface for an entity that stores named string values with
 * descriptions and evaluates them to real or complex numbers. It also carries the common metadata
 * members that every entity interface here repeats. Nothing is implemented here. An implementing
 * object supplies each method, and COM clients bind either early through the vtable or late
 * through IDispatch.
 */
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// The GUID is the interface identifier that COM clients compile against, so it must stay
    /// fixed. In a dual interface the declaration order also fixes the vtable slots, so a new
    /// member belongs at the end.
    /// </summary>
    [GuidAttribute("3266ada3-f9ba-4da9-889a-cd1ce0bacecf"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface ParamBase
    {
        double evaluate([Optional] object o1, [Optional] object o2);

        /// <summary>
        /// The result is a one-dimensional double array, marshalled to COM as a SAFEARRAY of
        /// doubles instead of a single scalar.
        /// </summary>
        double[] evaluateComplex([Optional] object o1, [Optional] object o2);

        string evaluateUnit(string name);

        /// <summary>
        /// Every parameter is an [Optional] object, so a COM client may leave out trailing
        /// arguments. An argument left out reaches the implementation as a missing-value marker
        /// rather than null, and the implementation has to tell the two apart.
        /// </summary>
        void loadFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

        void saveFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4, [Optional] object o5, [Optional] object o6);

        /// <summary>
        /// clear, descr, remove and rename return an ExpressionBase rather than void, so a caller
        /// can make another call on the returned object in the same expression.
        /// </summary>
        ExpressionBase clear();

        string get_descr(string var);

        ExpressionBase descr(string var, string descr);

        string get(string var);

        ExpressionBase remove(string var);

        ExpressionBase rename(string oldName, string newName);

        void set([Optional] object o1, [Optional] object o2, [Optional] object o3);

        string[] varnames();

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

        /// <summary>
        /// ToString, GetHashCode and Equals are redeclared so they become members of the COM
        /// interface itself. Without them a COM client could not reach the implementing object's
        /// overrides through this interface.
        /// </summary>
        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        PrimitiveModelEntity getContainer();

        string getDisplayString();
    }
}
