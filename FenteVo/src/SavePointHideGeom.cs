/*
 * Declares a dual COM interface that combines mesh-control entity members, which return HideGeom,
 * with selection members, which return Selection or LocalSelection. The shared entity block
 * follows. Entity numbers are passed as int arrays by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// Attribute order has no effect, so this matches the other declarations that put the GUID
    /// first.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)][Guid("4af29ef2-0f55-42f4-89cf-a07ad36b00b7")]      public interface SavePointHideGeom {
            /// <summary>
            /// Passing the array by ref lets the callee replace it. Through COM it marshals as an
            /// in-out SAFEARRAY, so a caller should read the variable again after the call.
            /// </summary>
            HideGeom addMeshControl(ref int[] entities);
            /// <summary>
            /// Up to two optional arguments of any type, and the result is an int array.
            /// </summary>
            int[] meshControlEntities([Optional]object o1, [Optional]object o2);
            HideGeom removeMeshControl(ref int[] entities);
            HideGeom setMeshControl(ref int[] entities);
            string get_named();
            LocalSelection named(string selTag);
            /// <summary>
            /// add, remove and set take the same ref int array as the mesh-control members but
            /// return Selection, or nothing in the case of set.
            /// </summary>
            Selection add(ref int[] entities);
            Selection all();
            Selection allGeom();
            Selection allVoids();
            int[] entities([Optional]object o1, [Optional]object o2);
            string get_geom();
            /// <summary>
            /// geom takes up to four optional arguments, while get_geom returns a string.
            /// </summary>
            Selection geom([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
            Selection global();
            Selection inherit(bool flag);
            int inputDimension();
            int[] inputEntities();
            int[] interiorEntities([Optional]object o1);
            bool isGeom();
            bool isGlobal();
            bool isInheriting();
            Selection remove(ref int[] entities);
            void set(ref int[] entities);
            /// <summary>
            /// dimension returns an int array rather than the single int of inputDimension.
            /// </summary>
            int[] dimension();
            string[] objects();
            ModelEntity active(bool flag);
            string get_author();
            ModelEntity author(string name);
            string get_comments();
            ModelEntity comments(string comment);
            string dateCreated();
            string dateModified();
            string docMarker([Optional]object o1);
            string help([Optional]object o1);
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
