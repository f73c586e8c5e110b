/*
 * Declares the dual COM interface for a selection on integer entity numbers. add, remove and set
 * take a ref int[], and the query members return int arrays. Most edits return Selection, but the
 * mesh-control edits return HideGeom and named returns LocalSelection. The type a chained call
 * continues on therefore depends on which member started it.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.HideGeom
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("321b65c4-a529-4370-8f5d-551245a7fbc8")]
    public interface HideGeom
    {
        /// <summary>
        /// The entity array is passed by ref, so the callee may replace the caller's reference.
        /// add, remove and set treat their arrays the same way.
        /// </summary>
        HideGeom addMeshControl(ref int[] entities);
        int[] meshControlEntities([Optional] Object o1, [Optional] Object o2);
        HideGeom removeMeshControl(ref int[] entities);
        HideGeom setMeshControl(ref int[] entities);
        string get_named();
        LocalSelection named(string selTag);
        Selection add(ref int[] entities);
        Selection all();
        Selection allGeom();
        Selection allVoids();
        int[] entities([Optional] Object o1, [Optional] Object o2);
        string get_geom();
        /// <summary>
        /// geom takes up to four [Optional] object arguments, so its inputs are checked only by the
        /// implementation.
        /// </summary>
        Selection geom([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4);
        Selection global();
        Selection inherit(bool flag);
        int inputDimension();
        int[] inputEntities();
        /// <summary>
        /// interiorEntities takes one [Optional] object here, unlike HideDraw's version, which
        /// requires an int dim.
        /// </summary>
        int[] interiorEntities([Optional] Object o1);
        bool isGeom();
        bool isGlobal();
        bool isInheriting();
        Selection remove(ref int[] entities);
        void set(ref int[] entities);
        int[] dimension();
        string[] objects();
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
        string ToString();
        int GetHashCode();
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
