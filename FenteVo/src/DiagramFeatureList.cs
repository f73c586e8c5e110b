/*
 * Declares the dual COM list of DiagramFeature items, keyed by string tag. create returns a
 * DiagramFeature, while copy, copyTo, duplicate, duplicateTo and get return PropFeature. The
 * interface ends with getDisplayString and has no move member, unlike CoordsysList and CplList.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("ca544696-0205-44ab-8f4c-8fbdf2c28357"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface DiagramFeatureList
    {
        /// <summary>
        /// create takes a tag and an oper, and it is the only member here typed as DiagramFeature.
        /// </summary>
        DiagramFeature create(string tag, string oper);
        void clear();
        /// <summary>
        /// copy takes three optional VARIANTs, while copyTo and duplicateTo take typed tags;
        /// omitted VARIANTs arrive as Missing.
        /// </summary>
        PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature copyTo(string newTag, string tag, string insertAfter);
        PropFeature duplicate(string newTag, string tag);
        PropFeature duplicateTo(string newTag, string tag, string insertAfter);
        PropFeature get(string tag);
        int index(string tag);
        void remove(string tag);
        /// <summary>
        /// size returns an int count, and index returns an int for a given tag.
        /// </summary>
        int size();
        string[] tags();
        string uniquetag(string tag);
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
    }
}
