/*
 * Declares a dual COM interface for a selection of geometry entities. The members that change the
 * selection (add, all, clear, init, named, remove) return GeomObjectSelection, and show returns
 * GeomObjectSelectionFeature. entities, dimension and interiorEntities return int arrays, and
 * several members take optional VARIANT arguments so that one member serves different argument
 * counts.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The attribute order (InterfaceType first, then Guid) makes no difference; only the Guid
    /// value and the member order matter to COM clients.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("34344aa6-e63c-4f95-99b8-767455501a2f")]
    public interface CumulativeSelection
    {
        bool get_show();
        /// <summary>
        /// show returns GeomObjectSelectionFeature, while get_show returns only a bool.
        /// </summary>
        GeomObjectSelectionFeature show(bool newShow);
        GeomObjectSelection add([Optional] object o1, [Optional] object o2, [Optional] object o3);
        GeomObjectSelection all([Optional] object o1);
        GeomObjectSelection clear([Optional] object o1);
        /// <summary>
        /// entities takes two optional VARIANTs; any omitted argument arrives as Missing.
        /// </summary>
        int[] entities([Optional] object o1, [Optional] object o2);
        GeomObjectSelection init([Optional] object o1);
        string get_named();
        GeomObjectSelection named(string selTag);
        string[] objects();
        GeomObjectSelection remove([Optional] object o1, [Optional] object o2, [Optional] object o3);
        void set([Optional] object o1, [Optional] object o2, [Optional] object o3);
        int[] dimension();
        string geom();
        /// <summary>
        /// interiorEntities is the only selection query here that takes a typed int argument rather
        /// than optional VARIANTs.
        /// </summary>
        int[] interiorEntities(int dim);
        bool isGeom();
        bool isGlobal();
        bool isInheriting();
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
