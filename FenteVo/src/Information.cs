using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for one information entry, holding a title and a body of text. Its Guid
    /// and member order are the binary contract with clients.
    /// </summary>
    [Guid("54c5bbf0-c306-407c-bc23-3b14d1dd5e51")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Information
    {
        /// <summary>
        /// Getter and setter for the body share one base name; the get_ prefix keeps the two apart
        /// for COM.
        /// </summary>
        string get_body();
        /// <summary>
        /// Returns this entry, so a title and a body can be set in one chained call.
        /// </summary>
        Information body(string text);
        string get_title();
        /// <summary>
        /// Returns this entry, for chaining in the same way as body.
        /// </summary>
        Information title(string title);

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

        #region Others
        /// <summary>
        /// Returns the entity that contains this entry.
        /// </summary>
        PrimitiveModelEntity getContainer();
        /// <summary>
        /// Text for display, which is separate from the ToString member declared above.
        /// </summary>
        string getDisplayString();
        #endregion
    }
}
