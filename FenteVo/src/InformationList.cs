using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for the collection of information entries. Keep its Guid and its member
    /// order unchanged.
    /// </summary>
    [Guid("405b6d70-8b16-4642-a3c7-d54739894778")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface InformationList
    {
        /// <summary>
        /// Only a tag is taken here, unlike the material list, whose create accepts optional
        /// variants.
        /// </summary>
        Information create(string tag);
        void clear();
        /// <summary>
        /// Create a copy of the feature with the tag newTag and add it to “this” list of features.
        /// </summary>
        Information copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// insertAfter picks the position of the copy in the list.
        /// </summary>
        Information copyTo(string newTag, string tag, string insertAfter);
        Information duplicate(string newTag, string tag);
        Information duplicateTo(string newTag, string tag, string insertAfter);
        Information get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        /// <summary>
        /// Gives a tag not yet used in this list, derived from the one given.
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
