/*
 * Declares the COM dual interface for a tag-keyed list of Weak entities. create takes only a tag,
 * and create, copy, copyTo, duplicate, duplicateTo and get all return Weak. There is no move
 * member, so the vtable ends with getDisplayString and every member keeps its slot by position.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("d0dd1135-a3af-40b4-b115-2fc7f70606db")]
    public interface WeakList
    {
        /// <summary>
        /// create(tag) takes one typed string, unlike UnitList.create with its optional VARIANTs,
        /// so the argument cannot be left out.
        /// </summary>
        FenteVo.Weak create(string tag);

        void clear();

        FenteVo.Weak copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        FenteVo.Weak copyTo(string newTag, string tag, string insertAfter);

        FenteVo.Weak duplicate(string newTag, string tag);

        FenteVo.Weak duplicateTo(string newTag, string tag, string insertAfter);

        FenteVo.Weak get(string tag);

        int index(string tag);

        /// <summary>
        /// remove returns void, so a failing HRESULT from the COM object is the only way a failure
        /// comes back, and the wrapper raises it as an exception.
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
