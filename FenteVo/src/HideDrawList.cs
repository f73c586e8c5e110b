/*
 * Declares the dual COM interface for a tag-keyed list of HideDraw objects. create takes a single
 * string, get looks an entry up by tag, index and size return int, and remove and clear take
 * entries out. Unlike GroupList, it declares no move member.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.HideDrawList
    /// </summary>
    [Guid("fa13a0ab-dab2-498d-824f-778e139b7289"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HideDrawList
    {
        HideDraw create(string name);
        void clear();
        /// <summary>
        /// copy takes three [Optional] object arguments, whereas copyTo and duplicateTo take
        /// explicit strings for the new tag, the source tag and the insertAfter position.
        /// </summary>
        HideDraw copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        HideDraw copyTo(string newTag, string tag, string insertAfter);
        HideDraw duplicate(string newTag, string tag);
        HideDraw duplicateTo(string newTag, string tag, string insertAfter);
        HideDraw get(string tag);
        int index(string tag);
        void remove(string tag);
        int size();
        string[] tags();
        /// <summary>
        /// uniquetag takes a tag and returns a string, while tags takes no argument and returns
        /// string[].
        /// </summary>
        string uniquetag(string tag);
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        string dateCreated();
        string dateModified();
        string docMarker([Optional] Object o1);
        string help([Optional] Object o1);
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
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
