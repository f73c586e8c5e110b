/*
 * Declares the dual COM interface that adds get_mesh and mesh, a string reader and a tag setter,
 * ahead of a member list that repeats HideGeom's. The interface does not inherit HideGeom. A
 * HideMesh reference can therefore be used as HideGeom only by a cast that the implementing class
 * must support.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.HideMesh
    /// </summary>
    [Guid("7028005f-44b1-4e17-8d51-55d66259baa7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface HideMesh
    {
        string get_mesh();
        /// <summary>
        /// mesh returns HideMesh so it can be chained. The mesh-control members return HideGeom, so
        /// a chain passing through them continues on HideGeom's members.
        /// </summary>
        HideMesh mesh(string tag);
        HideGeom addMeshControl(ref int[] entities);
        int[] meshControlEntities([Optional] Object o1, [Optional] Object o2);
        HideGeom removeMeshControl(ref int[] entities);
        HideGeom setMeshControl(ref int[] entities);
        string get_named();
        LocalSelection named(string selTag);
        /// <summary>
        /// add, remove and set take the entity array by ref, so the callee may replace the caller's
        /// reference.
        /// </summary>
        Selection add(ref int[] entities);
        Selection all();
        Selection allGeom();
        Selection allVoids();
        int[] entities([Optional] Object o1, [Optional] Object o2);
        string get_geom();
        /// <summary>
        /// geom takes four [Optional] object arguments and interiorEntities takes one, so only the
        /// implementation checks them.
        /// </summary>
        Selection geom([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4);
        Selection global();
        Selection inherit(bool flag);
        int inputDimension();
        int[] inputEntities();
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
