/*
 * Declares the COM dual interface for an ordered, tag-keyed list of view features. Entries are
 * built by create from a tag and a type, found with get or index, copied or duplicated, removed by
 * tag and reordered with move. Apart from create, the methods that return an entry type it as
 * PropFeature. The entity metadata members sit between the list members and move, and that order
 * fixes each vtable slot.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("61d0d516-f468-47b4-9d1f-f8fdbfd14cbb"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ViewFeatureList
    {
        /// <summary>
        /// create returns ViewFeature, but get, copy and duplicate return PropFeature, so reaching
        /// ViewFeature members on their results needs a cast that performs a QueryInterface.
        /// </summary>
        FenteVo.ViewFeature create(string tag, string type);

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
        /// move(tag, newPosition) is the final slot. It returns void, so an out-of-range position
        /// can only surface as an exception raised from the HRESULT.
        /// </summary>
        void move(string tag, int newPosition);
    }
}
