using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// Dual COM interface for the features of an integration rule. Keep its Guid and member order
    /// stable.
    /// </summary>
    [Guid("7450087e-5de1-4641-976c-4e30a79367f4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IntRuleFeatureList
    {
        /// <summary>
        /// Creates a feature under the given tag, for which uniquetag can provide an unused value.
        /// </summary>
        IntRuleFeature create(string tag);

        void clear();
        /// <summary>
        /// Create a copy of the feature with the tag newTag and add it to “this” list of features.
        /// </summary>
        IntRuleFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// insertAfter names the tag after which the copy is placed.
        /// </summary>
        IntRuleFeature copyTo(string newTag, string tag, string insertAfter);
        IntRuleFeature duplicate(string newTag, string tag);
        IntRuleFeature duplicateTo(string newTag, string tag, string insertAfter);
        IntRuleFeature get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        /// <summary>
        /// Gives a tag not yet used here, derived from the one given.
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
        PrimitiveModelEntity getContainer();
        string getDisplayString();
        #endregion
    }
}
