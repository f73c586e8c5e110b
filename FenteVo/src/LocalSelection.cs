/*
 * Declares the COM dual interface for a selection that belongs to one owner, with members to name
 * it, fill it from entity numbers, all geometry or voids, and query its dimension, inheritance and
 * whether it is global. named returns LocalSelection, but the other writers return Selection, so a
 * chain of calls after one of them continues on that other interface.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("162c5ce8-07be-4ae0-a4fd-4cf5cc6f13b5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface LocalSelection
    {
        string get_named();
        LocalSelection named(string selTag);
        /// <summary>
        /// Entity arrays are passed by ref, so the callee can replace the array the caller holds. A
        /// caller that reuses the array after add, remove or set reads it back instead of assuming
        /// it is unchanged.
        /// </summary>
        Selection add(ref Int32[] entities);
        Selection all();
        Selection allGeom();
        Selection allVoids();
        Int32[] entities([Optional]object o1, [Optional]object o2);

        
        string get_geom();
        Selection geom([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
        Selection global();
        Selection inherit(bool flag);
        int inputDimension();
        Int32[] inputEntities();
        /// <summary>
        /// Here the argument is an optional object, while the geometric-object selection takes a
        /// typed int dimension, so COM callers may omit it.
        /// </summary>
        Int32[] interiorEntities([Optional]object o1);
        bool isGeom();
        bool isGlobal();
        bool isInheriting();
        Selection remove(ref Int32[] entities);
        void set(ref Int32[] entities);

        Int32[] dimension();
        String[] objects();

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
