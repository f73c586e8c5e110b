/*
 * Declares the dual COM interface for an object whose add, all, clear, init, named and remove
 * members each return GeomObjectSelection rather than HideDraw. Most of its editing members take
 * [Optional] object arguments, so their inputs are checked only by the implementation, not at
 * compile time.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.HideDraw
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("964459aa-f14c-4a18-aca8-ec4627437f83")]
    public interface HideDraw
    {
        GeomObjectSelection add([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        GeomObjectSelection all([Optional] Object o1);
        GeomObjectSelection clear([Optional] Object o1);
        /// <summary>
        /// entities takes two [Optional] object arguments and returns int[], while interiorEntities
        /// requires an explicit int dim.
        /// </summary>
        int[] entities([Optional] Object o1, [Optional] Object o2);
        GeomObjectSelection init([Optional] Object o1);
        /// <summary>
        /// get_named returns a string, and named takes a selTag string and returns
        /// GeomObjectSelection, so chaining continues on that interface.
        /// </summary>
        string get_named();
        GeomObjectSelection named(string selTag);
        string[] objects();
        GeomObjectSelection remove([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        /// <summary>
        /// set is void, so unlike add and remove it cannot be chained.
        /// </summary>
        void set([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        int[] dimension();
        string geom();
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
        /// <summary>
        /// ToString, GetHashCode and Equals are redeclared so COM clients can reach them through
        /// this interface.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
