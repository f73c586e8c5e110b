/*
 * Declares a dual COM interface over a selection of numbered entities. Calls can add, remove or
 * replace entity numbers, select all, all geometry or only voids, and query the input dimension
 * and interior entities. It can refer to a named selection or an extraDim tag by string, and it
 * carries the same metadata accessors as the sibling interfaces. Declaration order fixes the
 * vtable layout that early-bound clients rely on.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using RallaVik;

namespace FenteVo {
    [Guid("9c9dbb61-1a3f-430e-bd02-0c37d4d6ba58")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface XDLocalSelection {
        string get_extraDim();
        /// <summary>
        /// Because extraDim returns this interface type, the tag assignment can be chained into
        /// further calls on it. get_extraDim reads the tag back.
        /// </summary>
        XDLocalSelection extraDim(string attachDimTag);
        string[] extraDimSel();
        LocalSelection get_extraDimSel(string xdgeomtag);
        string get_named();
        LocalSelection named(string selTag);
        /// <summary>
        /// add, remove and set take the array by ref, which marshals it in and out. The callee can
        /// therefore replace the caller's array variable as well as read it.
        /// </summary>
        Selection add(ref int[] entities);
        Selection all();
        Selection allGeom();
        Selection allVoids();
        /// <summary>
        /// entities, geom and interiorEntities accept omitted optional arguments.
        /// </summary>
        int[] entities([Optional] object o1, [Optional] object o2);
        string get_geom();
        Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        Selection global();
        Selection inherit(bool flag);
        int inputDimension();
        int[] inputEntities();
        int[] interiorEntities([Optional] object o1);
        bool isGeom();
        bool isGlobal();
        bool isInheriting();
        Selection remove(ref int[] entities);
        void set(ref int[] entities);
        new int[] dimension();
        new string[] objects();
        new ModelEntity active(bool flag);
        new string get_author();
        new ModelEntity author(string name);
        new string get_comments();
        new ModelEntity comments(string comment);
        new string dateCreated();
        new string dateModified();
        new string docMarker([Optional] object o1);
        new string help([Optional] object o1);
        new string icon();
        new bool isActive();
        new string get_label();
        new ModelEntity label(string label);
        new string lastModifiedBy();
        new string get_model();
        new ModelEntity model(string modelTag);
        new string get_name();
        new ModelEntity name(string arg0);
        new ModelEntity resetAuthor(string name);
        new string scope();
        new string get_tag();
        new ModelEntity tag(string tag);
        new long timeCreated();
        new long timeModified();
        new string get_version();
        new ModelEntity version(string version);
        new string ToString();
        new int GetHashCode();
        new bool Equals(object obj);
        new PrimitiveModelEntity getContainer();
        new string getDisplayString();
    }
}
