/*
 * Declares the COM-visible dual interface through which a client reads and edits a selection of
 * geometric objects: entity numbers go in through add, remove and set, come back through entities,
 * interiorEntities and dimension, and named points the selection at a named one instead. Because
 * the interface is dual, late-bound callers reach members by dispatch name, while early-bound
 * callers use each member's position in declaration order. Members must therefore not be
 * reordered, inserted or removed once clients are built against this Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("49c30a21-dfc9-46ee-8719-a3868ce625f6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    // Selection for materials (named selection sel1)
    // input: SpatialFreqGeomObj1 (Geometric Entity Selection)
    // selection -> named('sel1') -> add(1)
    public interface LocalGeomObjectSelection
    {
        /// <summary>
        /// Trailing object parameters marked Optional may be left out by the caller, and interop
        /// then passes Type.Missing in their place. An implementation has to tell an omitted
        /// argument apart from a supplied one, including a supplied null.
        /// </summary>
        GeomObjectSelection add([Optional] object o1, [Optional] object o2, [Optional] object o3);
        GeomObjectSelection all([Optional] object o1);
        GeomObjectSelection clear([Optional] object o1);
        Int32[] entities([Optional] object o1, [Optional] object o2);
        GeomObjectSelection init([Optional] object o1);
        /// <summary>
        /// get_named reads and named writes the same setting. The writer returns the selection, so
        /// further calls can chain on it.
        /// </summary>
        String get_named();
        GeomObjectSelection named(String selTag);
        String[] objects();
        GeomObjectSelection remove([Optional] object o1, [Optional] object o2, [Optional] object o3);
        void set([Optional] object o1, [Optional] object o2, [Optional] object o3);
        Int32[] dimension();
        String geom();
        Int32[] interiorEntities(int dim);
        Boolean isGeom();
        Boolean isGlobal();
        Boolean isInheriting();

        #region ModelEntity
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
        #endregion

        #region Object
        /// <summary>
        /// Return the string representation of the object
        /// </summary>
        string ToString();
        /// <summary>
        /// Return the hash code of the object
        /// </summary>
        int GetHashCode();
        /// <summary>
        /// Determine equality of the object
        /// </summary>
        bool Equals(Object obj);
        #endregion

        #region Others
        PrimitiveModelEntity getContainer();
        string getDisplayString();
        #endregion

    }
}
