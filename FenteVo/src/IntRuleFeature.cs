using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for one feature of an integration rule. Keep its Guid and member order
    /// stable.
    /// </summary>
    [Guid("4a26248c-2f9a-47ad-a0c5-787323afa4c9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IntRuleFeature
    {
        /// <summary>
        /// Getter for the order; order on the next line sets it.
        /// </summary>
        int get_order();
        /// <summary>
        /// Returns nothing, so unlike most setters on these interfaces it cannot be chained.
        /// </summary>
        void order(int gporder);


        #region ModelEntity
        //
        // Summary:
        //     Sets the value of active to flag for this model entity.
        //
        // Parameters:
        //   flag:
        //     boolean value
        ModelEntity active(bool flag);
        //
        // Summary:
        //     Returns the value of author for this model entity.
        string get_author();
        //
        // Summary:
        //     Sets the value of author to name for this model entity.
        ModelEntity author(string name);
        //
        // Summary:
        //     Returns the value of comments for this model entity.
        string get_comments();
        //
        // Summary:
        //     Sets the value of comments to comment for this model entity.
        ModelEntity comments(string comment);
        //
        // Summary:
        //     Returns the value of dateCreated for this model entity.
        string dateCreated();
        //
        // Summary:
        //     Returns the value of dateModified for this model entity.
        string dateModified();
        //
        // Summary:
        //     Returns the value of docMarker for this model entity.
        string docMarker([Optional] object o1);
        //
        // Summary:
        //     Returns the value of help for this model entity.
        string help([Optional] object o1);
        //
        // Summary:
        //     Returns the value of icon for this model entity.
        string icon();
        //
        // Summary:
        //     Returns the value of isActive for this model entity.
        bool isActive();
        //
        // Summary:
        //     Returns the value of label for this model entity.
        string get_label();
        //
        // Summary:
        //     Sets the value of label to label for this model entity.
        ModelEntity label(string label);
        //
        // Summary:
        //     Returns the value of lastModifiedBy for this model entity.
        string lastModifiedBy();
        //
        // Summary:
        //     Returns the value of model for this model entity.
        string get_model();
        //
        // Summary:
        //     Sets the value of model to modelTag for this model entity.
        ModelEntity model(string modelTag);
        //
        // Summary:
        //     Returns the value of name for this model entity.
        string get_name();
        //
        // Summary:
        //     Sets the value of name to arg0 for this model entity.
        ModelEntity name(string arg0);
        //
        // Summary:
        //     Resets the value of author to name for this model entity.
        ModelEntity resetAuthor(string name);
        //
        // Summary:
        //     Returns the value of scope for this model entity.
        string scope();
        //
        // Summary:
        //     Returns the value of tag for this model entity.
        string get_tag();
        //
        // Summary:
        //     Sets the value of tag to tag for this model entity.
        ModelEntity tag(string tag);
        //
        // Summary:
        //     Returns the value of timeCreated for this model entity.
        long timeCreated();
        //
        // Summary:
        //     Returns the value of timeModified for this model entity.
        long timeModified();
        //
        // Summary:
        //     Returns the value of version for this model entity.
        string get_version();
        //
        // Summary:
        //     Sets the value of version to version for this model entity.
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

        /// <summary>
        /// Returns the entity that contains this feature.
        /// </summary>
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
