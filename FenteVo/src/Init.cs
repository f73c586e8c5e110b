using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for initial values, kept per variable name. The Guid and member order
    /// must stay stable.
    /// </summary>
    [Guid("77b035aa-9d7d-4ccc-a785-a84dac3aafc7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Init
    {
        // Returns the fields that are assigned with initialization values
        string[] varnames();

        // Opt-in: Help to clear all variables' initialization 
        ExpressionBase clear();

        /// <summary>
        /// Reads the description of one variable; descr on the next line sets it.
        /// </summary>
        string get_descr(string var);
        ExpressionBase descr(string var, string descr);
        string get(string var);
        /// <summary>
        /// Returns the expression base, so that edits can be chained.
        /// </summary>
        ExpressionBase remove(string var);
        /// <summary>
        /// Renames a variable that already has an initial value, from oldName to newName.
        /// </summary>
        ExpressionBase rename(string oldName, string newName);
        /// <summary>
        /// Up to three optional variants, which allows a variable, its value and an optional
        /// further argument.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2, [Optional] object o3);

        #region ModelEntity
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
        #endregion

        #region Object
        /// <summary>
        /// Return the string representation of the object
        /// </summary>
        string ToString();
        /// <summary>
        /// Return the hash code of the object
        /// </summary>
        int GetHashCode();
        /// <summary>
        /// Determine equality of the object
        /// </summary>
        bool Equals(Object obj);
        #endregion

        #region Others
        PrimitiveModelEntity getContainer();
        string getDisplayString();
        /// <summary>
        /// Selection that scopes where these initial values apply.
        /// </summary>
        XDLocalSelection selection();
        #endregion
    }
}
