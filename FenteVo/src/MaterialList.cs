using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for the list of materials. Keep the Guid and the member order stable for
    /// clients that are already compiled.
    /// </summary>
    [Guid("cf8867ab-869e-45c6-b115-2b511ce7c48b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MaterialList
    {
        /// <summary>
        /// Up to three optional variants, so the caller may pass a tag together with any further
        /// creation arguments.
        /// </summary>
        Material create([Optional] object o1, [Optional] object o2, [Optional] object o3);
        void clear();
        /// <summary>
        /// Create a copy of the feature with the tag newTag and add it to “this” list of features.
        /// </summary>
        Material copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// insertAfter names the tag after which the copy is placed in the list.
        /// </summary>
        Material copyTo(string newTag, string tag, string insertAfter);
        /// <summary>
        /// Holds the position-free counterpart of duplicateTo.
        /// </summary>
        Material duplicate(string newTag, string tag);
        Material duplicateTo(string newTag, string tag, string insertAfter);
        Material get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        /// <summary>
        /// Gives a tag built from the given prefix that is not already in use.
        /// </summary>
        string uniquetag(string tag);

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
        /// <summary>
        /// Returns the entity that owns this list.
        /// </summary>
        PrimitiveModelEntity getContainer();
        string getDisplayString();
        /// <summary>
        /// newPosition is a position within this list.
        /// </summary>
        void move(string tag, int newPosition);
        #endregion
    }
}
