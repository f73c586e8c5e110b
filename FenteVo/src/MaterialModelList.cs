/*
 * Declares the COM dual interface for a tag-keyed collection of MaterialModel entries. create adds
 * one, get and index look one up by tag, and copy, copyTo, duplicate and duplicateTo add another
 * from an existing tag; tags, size and uniquetag report on the set. Its ModelEntity members mirror
 * those on MaterialModel, so the list and its entries share one metadata vocabulary.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("0916ac77-7c90-4163-a9da-ae77dc0f521b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MaterialModelList
    {
        /// <summary>
        /// Unlike the single-argument create on the information and init lists, create takes both a
        /// tag and a description, and neither is optional, so dispatch callers must pass both.
        /// </summary>
        MaterialModel create(string tag, string descr);
        void clear();
        MaterialModel copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        MaterialModel copyTo(string newTag, string tag, string insertAfter);
        MaterialModel duplicate(string newTag, string tag);
        MaterialModel duplicateTo(string newTag, string tag, string insertAfter);
        MaterialModel get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        /// <summary>
        /// uniquetag takes a suggested tag and returns a string, so a caller can obtain a tag
        /// before calling create instead of choosing one that is already in tags.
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
