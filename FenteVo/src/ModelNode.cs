/*
 * Declares the dual COM interface for one component node. It offers the same list and get_ lookup
 * pairs as Model for coordinate systems, couplings, functions, geometry, materials, meshes,
 * physics, probes, selections, variables and views, but each list member returns a Component list
 * type, while single lookups return the shared element types. The node also holds frame and
 * coordinate-name settings and an sorder string, and the shared entity metadata comes last.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and the member order form the binary COM contract, so neither changes without
    /// breaking bound clients.
    /// </summary>
    [Guid("84e7a544-b225-4de1-8f25-f635dd257e40"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ModelNode
    {
        UnitSystem baseSystem();
        ModelNode get_baseSystem(string name);
        ComponentCoordsysList coordSystem();
        Coordsys get_coordSystem(string tag);
        ComponentCplList cpl();
        Cpl get_cpl(string tag);
        /// <summary>
        /// These flags follow the get_ and setter pattern, and the setters return ModelNode.
        /// </summary>
        bool get_defineAllFrames();
        ModelNode defineAllFrames(bool define);
        bool get_defineLocalCoord();
        ModelNode defineLocalCoord(bool define);
        ComponentExtraDimList extraDim();
        ExtraDimFeature get_extraDim(string tag);
        ComponentFunctionFeatureList func();
        FunctionFeature get_func(string tag);
        ComponentGeomList geom();
        GeomSequence get_geom(string tag);
        /// <summary>
        /// Coordinate-name setters take the string array by ref, so it marshals in both directions
        /// and the callee may replace the caller's array.
        /// </summary>
        string[] get_geometryCoord();
        ModelNode geometryCoord(ref string[] coord);
        ComponentProbeFeatureList massProp();
        ProbeFeature get_massProp(string tag);
        ComponentMaterialList material();
        Material get_material(string tag);
        string[] get_materialCoord();
        ModelNode materialCoord(ref string[] coord);
        /// <summary>
        /// mesh returns ComponentMeshList, whereas Model.mesh returns MeshList, yet both get_mesh
        /// members return MeshSequence.
        /// </summary>
        ComponentMeshList mesh();
        MeshSequence get_mesh(string tag);
        string[] get_meshCoord();
        ModelNode meshCoord(ref string[] coord);
        ComponentMultiphysicsCouplingList multiphysics();
        MultiphysicsCoupling get_multiphysics(string tag);
        ComponentPairList pair();
        Pair get_pair(string tag);
        ComponentPhysicsList physics();
        Physics get_physics(string tag);
        ComponentProbeFeatureList probe();
        ProbeFeature get_probe(string tag);
        ComponentSelectionList selection();
        SelectionFeature get_selection(string tag);
        /// <summary>
        /// get_sorder reads the string that sorder writes.
        /// </summary>
        string get_sorder();
        ModelNode sorder(string sorder);
        string[] get_spatialCoord();
        ModelNode spatialCoord(ref string[] coord);
        ComponentExprList variable();
        Expr get_variable(string tag);
        ComponentViewList view();
        View get_view(string tag);
        /// <summary>
        /// The ModelEntity members are repeated by hand, since a COM-visible interface exposes only
        /// the members it declares itself.
        /// </summary>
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
