/*
 * Declares the COM dual interface for the tag-keyed collection of View objects. Besides the usual
 * create, copy, duplicate, get, index, remove, size, tags and uniquetag, it has copyToGeometry and
 * copyToWorkPlane, which take extra geom and workPlane strings, and a trailing move(tag,
 * newPosition). Every copying and lookup method returns View directly, so no cast is needed to
 * reach the view members.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("8eb72eda-7697-434a-a3f3-bd54848ef21d")]
    public interface ViewList
    {
        /// <summary>
        /// These two members are declared before create, so they take the first slots after
        /// IDispatch. copyToWorkPlane adds a workPlane string to the three strings that
        /// copyToGeometry takes.
        /// </summary>
        FenteVo.View copyToGeometry(string newTag, string tag, string geom);

        FenteVo.View copyToWorkPlane(string newTag, string tag, string geom, string workPlane);

        /// <summary>
        /// create takes three optional VARIANTs, and any that are left out are sent as
        /// Type.Missing.
        /// </summary>
        FenteVo.View create([Optional] object o1, [Optional] object o2, [Optional] object o3);

        void clear();

        FenteVo.View copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        FenteVo.View copyTo(string newTag, string tag, string insertAfter);

        FenteVo.View duplicate(string newTag, string tag);

        FenteVo.View duplicateTo(string newTag, string tag, string insertAfter);

        FenteVo.View get(string tag);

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

        void move(string tag, int newPosition);
    }
}
