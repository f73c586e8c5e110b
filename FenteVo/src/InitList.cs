using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for the list of initial-value nodes. Keep its Guid and member order
    /// stable.
    /// </summary>
    [Guid("ff18bf8e-5187-4ba7-b9f9-1258781cc4a0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface InitList
    {
        /// <summary>
        /// Creates a node under the given tag, which should be unique in the list, for example as
        /// produced by uniquetag.
        /// </summary>
        Init create(string tag);
        void clear();
        // Create a copy of the feature with the tag newTag and add it to “this” list of features.
        Init copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// insertAfter names the tag after which the copy is placed.
        /// </summary>
        Init copyTo(string newTag, string tag, string insertAfter);
        Init duplicate(string newTag, string tag);
        Init duplicateTo(string newTag, string tag, string insertAfter);
        Init get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        /// <summary>
        /// Gives a tag not already used in this list, derived from the one given.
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
        #endregion
    }
}
