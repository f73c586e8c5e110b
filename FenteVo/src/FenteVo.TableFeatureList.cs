/*
 * Declares the COM dual interface for an ordered list of table features keyed by string tags.
 * create builds a TableFeature from a tag and a type, but get, copy, copyTo, duplicate and
 * duplicateTo hand back PropFeature references. Lookup, removal and reordering go by tag, while
 * index, size and move deal in positions. Member order fixes the vtable layout, so it must stay as
 * declared.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("558c65c9-15f3-41d6-8547-6e95d65aa342"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface TableFeatureList
    {
        /// <summary>
        /// Only create returns the TableFeature type. To reach the table methods on a result of
        /// get, cast it to TableFeature, which issues a QueryInterface on the COM object.
        /// </summary>
        FenteVo.TableFeature create(string tag, string type);

        void clear();

        FenteVo.PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

        FenteVo.PropFeature copyTo(string newTag, string tag, string insertAfter);

        FenteVo.PropFeature duplicate(string newTag, string tag);

        FenteVo.PropFeature duplicateTo(string newTag, string tag, string insertAfter);

        FenteVo.PropFeature get(string tag);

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

        /// <summary>
        /// move is declared after the metadata members, so it holds the last vtable slot; any
        /// member added ahead of it would shift that slot.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
