/*
 * Declares the dual COM root interface of a model. Almost every member comes in a pair: a call
 * without arguments returns a whole list, and the get_ form returns one entry by tag, covering
 * components, geometry, meshes, physics, materials, studies, solvers, results, selections and
 * more. The rest handles saving, the model path, fonts, history, thumbnails, computation-time
 * records and read-only state, and the shared entity metadata comes last.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and the order of the many members below fix the vtable that early-bound clients
    /// rely on; adding a member anywhere but the end shifts every slot after it.
    /// </summary>
    [Guid("2060e655-529e-464d-a96e-46d6deaa2894"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Model
    {
        /// <summary>
        /// app and modelData have no get_ partner, unlike the list members that follow.
        /// </summary>
        AppModel app();
        AppFeatureList appFeature();
        AppFeature get_appFeature(string tag);
        /// <summary>
        /// baseSystem returns a UnitSystem, while get_baseSystem(name) returns Model.
        /// </summary>
        UnitSystem baseSystem();
        Model get_baseSystem(string name);
        BatchList batch();
        BatchFeature get_batch(string tag);
        BEMFeatureList bem();
        BEMFeature get_bem(string tag);
        CapeOpen capeopen();
        CoeffList coeff();
        Coeff get_coeff(string tag);
        ModelNodeList component();
        ModelNode get_component(string tag);
        ConstrList constr();
        Constr get_constr(string tag);
        /// <summary>
        /// disableUpdates takes one optional argument and returns a bool.
        /// </summary>
        bool disableUpdates([Optional] object o1);
        ElemList elem();
        Element get_elem(string tag);
        ElementSetList elementSet();
        ElementSet get_elementSet(string tag);
        FieldList field();
        /// <summary>
        /// Fully qualified to keep FenteVo.Field apart from any other Field in scope.
        /// </summary>
        FenteVo.Field get_field(string tag);
        FileResourceList file();
        FileResource get_file(string tag);
        /// <summary>
        /// Font settings use the get_ and plain-name pattern, but the setters here return void
        /// rather than a model object.
        /// </summary>
        string get_fontFamily();
        void fontFamily(string family);
        int get_fontSize();
        void fontSize(int size);
        FrameList frame();
        Frame get_frame(string tag);
        /// <summary>
        /// The computation-time members come in pairs: getLastComputationTime returns a long and
        /// setLastComputationTime takes a long, while get_getLastComputationTime takes a format
        /// string and returns the value as text.
        /// </summary>
        string getRennetorVersion();
        string getExpectedComputationTime();
        string getFilePath();
        long getLastComputationTime();
        string get_getLastComputationTime(string format);
        string getThumbnail();
        string[] getUsedProducts();
        GroupList group();
        Group get_group(string tag);
        /// <summary>
        /// hist returns the history object, and resetHist clears it; neither takes arguments.
        /// </summary>
        History hist();
        InitList init();
        Init get_init(string tag);
        IntRuleList intRule();
        IntRule get_intRule(string tag);
        /// <summary>
        /// isReadOnly may be checked before save or the other setters are called.
        /// </summary>
        bool isReadOnly();
        AppFeature modelData();
        ModelNodeList modelNode();
        ModelNode get_modelNode(string tag);
        /// <summary>
        /// get_modelPath reads the path that modelPath sets.
        /// </summary>
        string get_modelPath();
        void modelPath(string path);
        OdeList ode();
        Ode get_ode(string tag);
        OptSequence opt();
        ModelParam param();
        ReducedModelList reduced();
        ReducedModel get_reduced(string tag);
        void resetHist();
        Results result();
        ResultFeature get_result(string tag);
        /// <summary>
        /// save takes up to two optional arguments, so one COM method covers more than one calling
        /// shape.
        /// </summary>
        void save([Optional] object o1, [Optional] object o2);
        SavePointDataList savePoint();
        SavePointData get_savePoint(string tag);
        void setExpectedComputationTime(string text);
        void setLastComputationTime(long timeInMs);
        void setThumbnail(string thumbnailPath);
        ShapeList shape();
        Shape get_shape(string tag);
        /// <summary>
        /// shortcutTarget returns a plain object, so callers must test its runtime type before
        /// using it.
        /// </summary>
        object shortcutTarget(string shortcut);
        SolverSequenceList sol();
        SolverSequence get_sol(string tag);
        EventList solverEvent();
        Event get_solverEvent(string tag);
        StudyList study();
        Study get_study(string tag);
        UnitSystemList unitSystem();
        UnitSystem get_unitSystem(string tag);
        WeakList weak();
        Weak get_weak(string tag);
        /// <summary>
        /// From here the lists mirror the ones on ModelNode, but they return model-level list types
        /// rather than the Component lists.
        /// </summary>
        CoordsysList coordSystem();
        Coordsys get_coordSystem(string tag);
        CplList cpl();
        Cpl get_cpl(string tag);
        ExtraDimList extraDim();
        ExtraDimFeature get_extraDim(string tag);
        FunctionFeatureList func();
        FunctionFeature get_func(string tag);
        GeomList geom();
        GeomSequence get_geom(string tag);
        /// <summary>
        /// massProp and probe both return ProbeFeatureList and ProbeFeature.
        /// </summary>
        ProbeFeatureList massProp();
        ProbeFeature get_massProp(string tag);
        MaterialList material();
        Material get_material(string tag);
        MeshList mesh();
        MeshSequence get_mesh(string tag);
        MultiphysicsCouplingList multiphysics();
        MultiphysicsCoupling get_multiphysics(string tag);
        PairList pair();
        Pair get_pair(string tag);
        PhysicsList physics();
        Physics get_physics(string tag);
        ProbeFeatureList probe();
        ProbeFeature get_probe(string tag);
        SelectionList selection();
        SelectionFeature get_selection(string tag);
        ExprList variable();
        Expr get_variable(string tag);
        ViewList view();
        View get_view(string tag);
        /// <summary>
        /// The ModelEntity members are repeated by hand, since COM exposes only what this interface
        /// declares itself.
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
