/*
 * Declares the COM dual interface for the collection of unit systems, keyed by tag. builtInTags
 * and tags each return a string array, create builds a UnitSystem from a single name, and copy,
 * duplicate and get return UnitSystem references. The shared entity metadata members follow, and
 * the order of all members fixes the vtable layout.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("d2ba8237-8248-4907-9cd9-54541385e740"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface UnitSystemList
    {
        /// <summary>
        /// builtInTags is declared first, so it holds the first slot after the IDispatch methods;
        /// it is a separate member from tags() further down.
        /// </summary>
        string[] builtInTags();

        FenteVo.UnitSystem create(string name);

        void clear();

        FenteVo.UnitSystem copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        /// <summary>
        /// copyTo takes newTag, tag and insertAfter as typed strings, while copy takes three
        /// optional VARIANTs, so only copy can be called with trailing arguments left out.
        /// </summary>
        FenteVo.UnitSystem copyTo(string newTag, string tag, string insertAfter);

        FenteVo.UnitSystem duplicate(string newTag, string tag);

        FenteVo.UnitSystem duplicateTo(string newTag, string tag, string insertAfter);

        FenteVo.UnitSystem get(string tag);

        int index(string tag);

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
