/*
 * Declares the COM dual interface for a tag-keyed collection of Unit objects. create, copy,
 * copyTo, duplicate, duplicateTo and get all hand back Unit references directly, so no cast is
 * needed. tags lists the current keys, while size and index report the count and a tag's position.
 * This list has no move member, so its vtable ends at getDisplayString.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("7739873f-e12c-4ba3-9301-d8e9b09c82bc"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface UnitList
    {
        /// <summary>
        /// create takes three optional VARIANTs rather than typed strings, so trailing arguments
        /// may be omitted and Type.Missing is sent in their place.
        /// </summary>
        FenteVo.Unit create([Optional] object o1, [Optional] object o2, [Optional] object o3);

        void clear();

        FenteVo.Unit copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        FenteVo.Unit copyTo(string newTag, string tag, string insertAfter);

        FenteVo.Unit duplicate(string newTag, string tag);

        FenteVo.Unit duplicateTo(string newTag, string tag, string insertAfter);

        FenteVo.Unit get(string tag);

        int index(string tag);

        /// <summary>
        /// remove returns void, so a failure can only come back as a failing HRESULT, which the
        /// wrapper raises as an exception.
        /// </summary>
        void remove(string tag);

        int size();

        string[] tags();

        string uniquetag(string tag);

        FenteVo.ModelEntity active(bool flag);

        string get_author();

        FenteVo.ModelEntity author(string name);

        string get_comments();

        FenteVo.ModelEntity comments(string comment);

        string dateCreated();

        string dateModified();

        string docMarker([Optional] object o1);

        string help([Optional] object o1);

        string icon();

        bool isActive();

        string get_label();

        FenteVo.ModelEntity label(string label);

        string lastModifiedBy();

        string get_model();

        FenteVo.ModelEntity model(string modelTag);

        string get_name();

        FenteVo.ModelEntity name(string arg0);

        FenteVo.ModelEntity resetAuthor(string name);

        string scope();

        string get_tag();

        FenteVo.ModelEntity tag(string tag);

        long timeCreated();

        long timeModified();

        string get_version();

        FenteVo.ModelEntity version(string version);

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        FenteVo.PrimitiveModelEntity getContainer();

        string getDisplayString();
    }
}
