/*
 * Exposes one VelteLix.Model to COM clients by forwarding each Model interface call to the wrapped
 * object in r. Calls that return API objects wrap the result in a newly built *Impl adapter, so
 * navigation from here (lists, tagged features, entity setters) stays inside COM-visible types;
 * strings, numbers, booleans and string arrays are passed back as the wrapped call returns them.
 * Overloads of the wrapped API are split into differently named pairs, such as appFeature and
 * get_appFeature. Optional-argument overloads are chosen at run time by checking for
 * System.Reflection.Missing. The wrapper holds no state besides r, so its calls need no particular
 * order.
 */
using System;
using System.Runtime.InteropServices;



namespace FenteVo
{

    /// <summary>
    /// COM-visible wrapper over one VelteLix.Model. ClassInterfaceType.None means COM clients
    /// reach it only through the Model interface, so every member a client calls must be declared
    /// there. Each accessor forwards to the wrapped object and wraps any API object it returns in a
    /// new *Impl instance.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ModelImpl : Model
    {
        /// <summary>
        /// The wrapped model. It is set once by the constructor and never reassigned, and every
        /// member below forwards to it. Equals and GetHashCode also go through it, so a wrapper's
        /// identity is that of this object.
        /// </summary>
        private VelteLix.Model r;

        /// <summary>
        /// Internal, so only code in this assembly can build a wrapper; COM clients get ModelImpl
        /// instances only as return values, such as get_baseSystem below. The argument is stored
        /// without a null check, so a null here would only surface as a NullReferenceException on
        /// the first forwarded call.
        /// </summary>
        internal ModelImpl(VelteLix.Model r)
        {
            this.r = r;
        }

        /// <summary>
        /// Each call builds a new AppModelImpl, so two calls return two distinct wrapper objects
        /// around whatever r.app() returned each time. The same fresh-wrapper pattern holds for
        /// every list and feature accessor in this class.
        /// </summary>
        public AppModel app()
        {
             VelteLix.ApplicationPkg.AppModel result = r.app();
             AppModel _result_com = new AppModelImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// The parameterless overload of r.appFeature returns the whole list. The tag overload is
        /// reached through get_appFeature below, because the two cannot share one name on this
        /// interface.
        /// </summary>
        public AppFeatureList appFeature()
        {
             VelteLix.ApplicationPkg.AppFeatureList result = r.appFeature();
             AppFeatureList _result_com = new AppFeatureListImpl(result);
             return _result_com;
        }
 
        public AppFeature get_appFeature(string tag)
        {
             // The tag is passed through unchanged, so the wrapped API decides what an unknown or
             // empty tag does. Unlike getContainer, the result is wrapped without a null check, so
             // the client always receives a non-null AppFeatureImpl.
             VelteLix.ApplicationPkg.AppFeature result = r.appFeature(tag);
             AppFeature _result_com = new AppFeatureImpl(result);
             return _result_com;
        }
 
        public UnitSystem baseSystem()
        {
             VelteLix.UnitSystem result = r.baseSystem();
             UnitSystem _result_com = new UnitSystemImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// Unlike baseSystem(), which yields a UnitSystem, the name overload of the wrapped call
        /// returns a whole VelteLix.Model. It is wrapped in a new ModelImpl, giving the client a
        /// second Model interface object.
        /// </summary>
        public Model get_baseSystem(string name)
        {
             VelteLix.Model result = r.baseSystem(name);
             Model _result_com = new ModelImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// batch() and get_batch(tag) follow the list and tagged-item pairing used throughout. The
        /// list type and the single-item type differ (BatchList versus BatchFeature), so each needs
        /// its own Impl adapter.
        /// </summary>
        public BatchList batch()
        {
             VelteLix.BatchList result = r.batch();
             BatchList _result_com = new BatchListImpl(result);
             return _result_com;
        }
 
        public BatchFeature get_batch(string tag)
        {
             VelteLix.BatchFeature result = r.batch(tag);
             BatchFeature _result_com = new BatchFeatureImpl(result);
             return _result_com;
        }
 
        public BEMFeatureList bem()
        {
             VelteLix.BEMFeatureList result = r.bem();
             BEMFeatureList _result_com = new BEMFeatureListImpl(result);
             return _result_com;
        }
 
        public BEMFeature get_bem(string tag)
        {
             VelteLix.BEMFeature result = r.bem(tag);
             BEMFeature _result_com = new BEMFeatureImpl(result);
             return _result_com;
        }
 
        public CapeOpen capeopen()
        {
             VelteLix.CapeOpen result = r.capeopen();
             CapeOpen _result_com = new CapeOpenImpl(result);
             return _result_com;
        }
 
        public CoeffList coeff()
        {
             VelteLix.CoeffList result = r.coeff();
             CoeffList _result_com = new CoeffListImpl(result);
             return _result_com;
        }
 
        public Coeff get_coeff(string tag)
        {
             VelteLix.Coeff result = r.coeff(tag);
             Coeff _result_com = new CoeffImpl(result);
             return _result_com;
        }
 
        public ModelNodeList component()
        {
             VelteLix.ModelNodeList result = r.component();
             ModelNodeList _result_com = new ModelNodeListImpl(result);
             return _result_com;
        }
 
        public ModelNode get_component(string tag)
        {
             VelteLix.ModelNode result = r.component(tag);
             ModelNode _result_com = new ModelNodeImpl(result);
             return _result_com;
        }
 
        public ConstrList constr()
        {
             VelteLix.ConstrList result = r.constr();
             ConstrList _result_com = new ConstrListImpl(result);
             return _result_com;
        }
 
        public Constr get_constr(string tag)
        {
             VelteLix.Constr result = r.constr(tag);
             Constr _result_com = new ConstrImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// An omitted COM argument arrives as System.Reflection.Missing and selects the
        /// parameterless r.disableUpdates(). A boxed Boolean selects the flag overload. Anything
        /// else, including null or a boxed Int32 such as 1, matches neither test and falls through
        /// to the ArgumentException.
        /// </summary>
        public Boolean disableUpdates([Optional]object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                 return r.disableUpdates();
            }
            else if (o1 is Boolean)
            {
             // The cast unboxes an object already known to be a Boolean, so it cannot throw here.
             Boolean disableUpdates_flag = (Boolean)o1;
                 return r.disableUpdates(disableUpdates_flag);
            }
            // The throw is reached only when neither branch returned. That happens when the
            // argument is present but is not a Boolean.
            throw new System.ArgumentException("Invalid argument type for function: Model.disableUpdates");
        }
 
        public ElemList elem()
        {
             VelteLix.ElemList result = r.elem();
             ElemList _result_com = new ElemListImpl(result);
             return _result_com;
        }
 
        public Element get_elem(string tag)
        {
             VelteLix.Element result = r.elem(tag);
             Element _result_com = new ElementImpl(result);
             return _result_com;
        }
 
        public ElementSetList elementSet()
        {
             VelteLix.ElementSetList result = r.elementSet();
             ElementSetList _result_com = new ElementSetListImpl(result);
             return _result_com;
        }
 
        public ElementSet get_elementSet(string tag)
        {
             VelteLix.ElementSet result = r.elementSet(tag);
             ElementSet _result_com = new ElementSetImpl(result);
             return _result_com;
        }
 
        public FieldList field()
        {
             VelteLix.FieldList result = r.field();
             FieldList _result_com = new FieldListImpl(result);
             return _result_com;
        }
 
        public Field get_field(string tag)
        {
             VelteLix.Field result = r.field(tag);
             Field _result_com = new FieldImpl(result);
             return _result_com;
        }
 
        public FileResourceList file()
        {
             VelteLix.FileResourceList result = r.file();
             FileResourceList _result_com = new FileResourceListImpl(result);
             return _result_com;
        }
 
        public FileResource get_file(string tag)
        {
             VelteLix.FileResource result = r.file(tag);
             FileResource _result_com = new FileResourceImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// The getter and setter of the wrapped fontFamily overload pair are exposed as
        /// get_fontFamily and fontFamily. fontSize, modelPath, author, label, tag and similar
        /// members below follow the same naming split.
        /// </summary>
        public string get_fontFamily()
        {
            return r.fontFamily();
        }

        /// <summary>
        /// The value is forwarded as is. Any check on the family string is left to the wrapped
        /// model.
        /// </summary>
        public void fontFamily(string family)
        {
            r.fontFamily(family);
        }

        public int get_fontSize()
        {
            return r.fontSize();
        }

        public void fontSize(int size)
        {
            // No range check happens here, so zero or negative sizes go straight to r.fontSize.
            r.fontSize(size);
        }

        public FrameList frame()
        {
             VelteLix.FrameList result = r.frame();
             FrameList _result_com = new FrameListImpl(result);
             return _result_com;
        }
 
        public Frame get_frame(string tag)
        {
             VelteLix.Frame result = r.frame(tag);
             Frame _result_com = new FrameImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// Plain string pass-through from the wrapped model; no conversion or caching happens here.
        /// </summary>
        public string getRennetorVersion()
        {
            return r.getRennetorVersion();
        }
 
        public string getExpectedComputationTime()
        {
            return r.getExpectedComputationTime();
        }
 
        public string getFilePath()
        {
            return r.getFilePath();
        }
 
        /// <summary>
        /// The numeric overload returns the raw Int64 from the wrapped model.
        /// get_getLastComputationTime returns the same quantity as a string built by the wrapped
        /// call from the given format.
        /// </summary>
        public Int64 getLastComputationTime()
        {
            return r.getLastComputationTime();
        }
 
        public string get_getLastComputationTime(string format)
        {
            return r.getLastComputationTime(format);
        }
 
        public string getThumbnail()
        {
            return r.getThumbnail();
        }
 
        /// <summary>
        /// The array returned by the wrapped call is handed to the COM marshaler directly. No copy
        /// is made here.
        /// </summary>
        public string[] getUsedProducts()
        {
            return r.getUsedProducts();
        }
 
        public GroupList group()
        {
             VelteLix.GroupList result = r.group();
             GroupList _result_com = new GroupListImpl(result);
             return _result_com;
        }
 
        public Group get_group(string tag)
        {
             VelteLix.Group result = r.group(tag);
             Group _result_com = new GroupImpl(result);
             return _result_com;
        }
 
        public History hist()
        {
             VelteLix.History result = r.hist();
             History _result_com = new HistoryImpl(result);
             return _result_com;
        }
 
        public InitList init()
        {
             VelteLix.InitList result = r.init();
             InitList _result_com = new InitListImpl(result);
             return _result_com;
        }
 
        public Init get_init(string tag)
        {
             VelteLix.Init result = r.init(tag);
             Init _result_com = new InitImpl(result);
             return _result_com;
        }
 
        public IntRuleList intRule()
        {
             VelteLix.IntRuleList result = r.intRule();
             IntRuleList _result_com = new IntRuleListImpl(result);
             return _result_com;
        }
 
        public IntRule get_intRule(string tag)
        {
             VelteLix.IntRule result = r.intRule(tag);
             IntRule _result_com = new IntRuleImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// Forwarded unchanged. This wrapper adds no read-only enforcement of its own; setters such
        /// as modelPath still forward regardless.
        /// </summary>
        public Boolean isReadOnly()
        {
            return r.isReadOnly();
        }
 
        /// <summary>
        /// modelData shares AppFeatureImpl with get_appFeature, so both hand the client the same
        /// interface type.
        /// </summary>
        public AppFeature modelData()
        {
             VelteLix.ApplicationPkg.AppFeature result = r.modelData();
             AppFeature _result_com = new AppFeatureImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// modelNode() and component() both forward to separate wrapped calls but wrap into the
        /// same ModelNodeListImpl type.
        /// </summary>
        public ModelNodeList modelNode()
        {
             VelteLix.ModelNodeList result = r.modelNode();
             ModelNodeList _result_com = new ModelNodeListImpl(result);
             return _result_com;
        }
 
        public ModelNode get_modelNode(string tag)
        {
             VelteLix.ModelNode result = r.modelNode(tag);
             ModelNode _result_com = new ModelNodeImpl(result);
             return _result_com;
        }
 
        public string get_modelPath()
        {
            return r.modelPath();
        }

        public void modelPath(string path)
        {
            r.modelPath(path);
        }

        public OdeList ode()
        {
             VelteLix.OdeList result = r.ode();
             OdeList _result_com = new OdeListImpl(result);
             return _result_com;
        }
 
        public Ode get_ode(string tag)
        {
             VelteLix.Ode result = r.ode(tag);
             Ode _result_com = new OdeImpl(result);
             return _result_com;
        }
 
        public OptSequence opt()
        {
             VelteLix.OptSequence result = r.opt();
             OptSequence _result_com = new OptSequenceImpl(result);
             return _result_com;
        }
 
        public ModelParam param()
        {
             VelteLix.ModelParam result = r.param();
             ModelParam _result_com = new ModelParamImpl(result);
             return _result_com;
        }
 
        public ReducedModelList reduced()
        {
             VelteLix.ReducedModelList result = r.reduced();
             ReducedModelList _result_com = new ReducedModelListImpl(result);
             return _result_com;
        }
 
        public ReducedModel get_reduced(string tag)
        {
             VelteLix.ReducedModel result = r.reduced(tag);
             ReducedModel _result_com = new ReducedModelImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// Forwarded with no return value. Any history objects obtained earlier through hist()
        /// remain separate wrapper instances.
        /// </summary>
        public void resetHist()
        {
             r.resetHist();
        }
 
        public Results result()
        {
             VelteLix.Results result = r.result();
             Results _result_com = new ResultsImpl(result);
             return _result_com;
        }
 
        public ResultFeature get_result(string tag)
        {
             VelteLix.ResultFeature result = r.result(tag);
             ResultFeature _result_com = new ResultFeatureImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// The checks run in order, and the first match decides the overload. Omitted path calls
        /// r.save(). A string path with nothing after it calls save(path). Two strings call
        /// save(path, format). If o1 is Missing, o2 is never looked at, so save(Missing, "x") still
        /// calls the parameterless save. A string path followed by a non-string, such as an Int32,
        /// reaches the ArgumentException.
        /// </summary>
        public void save([Optional]object o1, [Optional]object o2)
        {
            if (o1 is System.Reflection.Missing)
            {
                 r.save();
            }
            else if (o1 is String && o2 is System.Reflection.Missing)
            {
             // The cast is only reached after the is String test, so it cannot fail. A null path
             // never gets here, because null is not a String for the is test.
             String save_filepath = (String)o1;
                 r.save(save_filepath);
            }
            else if (o1 is String && o2 is String)
            {
             String save_filepath = (String)o1;
             // Both values are already known to be strings. They are passed in order as file path
             // and format.
             String fileFormat = (String)o2;
                 r.save(save_filepath, fileFormat);
            }
            else
            {
                // Reached for a null o1, a non-string o1, or a string path followed by a present
                // non-string second argument.
                throw new System.ArgumentException("Invalid argument type for function: Model.save");
            }
        }
 
        public SavePointDataList savePoint()
        {
             VelteLix.SavePointDataList result = r.savePoint();
             SavePointDataList _result_com = new SavePointDataListImpl(result);
             return _result_com;
        }
 
        public SavePointData get_savePoint(string tag)
        {
             VelteLix.SavePointData result = r.savePoint(tag);
             SavePointData _result_com = new SavePointDataImpl(result);
             return _result_com;
        }
 
        public void setExpectedComputationTime(string text)
        {
             r.setExpectedComputationTime(text);
        }
 
        /// <summary>
        /// The value is forwarded as a 64-bit millisecond count. It is the same unit
        /// getLastComputationTime returns as Int64.
        /// </summary>
        public void setLastComputationTime(Int64 timeInMs)
        {
             r.setLastComputationTime(timeInMs);
        }
 
        public void setThumbnail(string thumbnailPath)
        {
             r.setThumbnail(thumbnailPath);
        }
 
        public ShapeList shape()
        {
             VelteLix.ShapeList result = r.shape();
             ShapeList _result_com = new ShapeListImpl(result);
             return _result_com;
        }
 
        public Shape get_shape(string tag)
        {
             VelteLix.Shape result = r.shape(tag);
             Shape _result_com = new ShapeImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// The object from the wrapped call is returned without an Impl wrapper, unlike every other
        /// object-returning accessor here. The COM client therefore receives whatever type
        /// r.shortcutTarget produces.
        /// </summary>
        public object shortcutTarget(string shortcut)
        {
            return r.shortcutTarget(shortcut);
        }
 
        public SolverSequenceList sol()
        {
             VelteLix.SolverSequenceList result = r.sol();
             SolverSequenceList _result_com = new SolverSequenceListImpl(result);
             return _result_com;
        }
 
        public SolverSequence get_sol(string tag)
        {
             VelteLix.SolverSequence result = r.sol(tag);
             SolverSequence _result_com = new SolverSequenceImpl(result);
             return _result_com;
        }
 
        public EventList solverEvent()
        {
             VelteLix.EventList result = r.solverEvent();
             EventList _result_com = new EventListImpl(result);
             return _result_com;
        }
 
        public Event get_solverEvent(string tag)
        {
             VelteLix.Event result = r.solverEvent(tag);
             Event _result_com = new EventImpl(result);
             return _result_com;
        }
 
        public StudyList study()
        {
             VelteLix.StudyList result = r.study();
             StudyList _result_com = new StudyListImpl(result);
             return _result_com;
        }
 
        public Study get_study(string tag)
        {
             VelteLix.Study result = r.study(tag);
             Study _result_com = new StudyImpl(result);
             return _result_com;
        }
 
        public UnitSystemList unitSystem()
        {
             VelteLix.UnitSystemList result = r.unitSystem();
             UnitSystemList _result_com = new UnitSystemListImpl(result);
             return _result_com;
        }
 
        public UnitSystem get_unitSystem(string tag)
        {
             VelteLix.UnitSystem result = r.unitSystem(tag);
             UnitSystem _result_com = new UnitSystemImpl(result);
             return _result_com;
        }
 
        public WeakList weak()
        {
             VelteLix.WeakList result = r.weak();
             WeakList _result_com = new WeakListImpl(result);
             return _result_com;
        }
 
        public Weak get_weak(string tag)
        {
             VelteLix.Weak result = r.weak(tag);
             Weak _result_com = new WeakImpl(result);
             return _result_com;
        }
 
        public CoordsysList coordSystem()
        {
             VelteLix.CoordsysList result = r.coordSystem();
             CoordsysList _result_com = new CoordsysListImpl(result);
             return _result_com;
        }
 
        public Coordsys get_coordSystem(string tag)
        {
             VelteLix.Coordsys result = r.coordSystem(tag);
             Coordsys _result_com = new CoordsysImpl(result);
             return _result_com;
        }
 
        public CplList cpl()
        {
             VelteLix.CplList result = r.cpl();
             CplList _result_com = new CplListImpl(result);
             return _result_com;
        }
 
        public Cpl get_cpl(string tag)
        {
             VelteLix.Cpl result = r.cpl(tag);
             Cpl _result_com = new CplImpl(result);
             return _result_com;
        }
 
        public ExtraDimList extraDim()
        {
             VelteLix.ExtraDimList result = r.extraDim();
             ExtraDimList _result_com = new ExtraDimListImpl(result);
             return _result_com;
        }
 
        public ExtraDimFeature get_extraDim(string tag)
        {
             VelteLix.ExtraDimFeature result = r.extraDim(tag);
             ExtraDimFeature _result_com = new ExtraDimFeatureImpl(result);
             return _result_com;
        }
 
        public FunctionFeatureList func()
        {
             VelteLix.FunctionFeatureList result = r.func();
             FunctionFeatureList _result_com = new FunctionFeatureListImpl(result);
             return _result_com;
        }
 
        public FunctionFeature get_func(string tag)
        {
             VelteLix.FunctionFeature result = r.func(tag);
             FunctionFeature _result_com = new FunctionFeatureImpl(result);
             return _result_com;
        }
 
        public GeomList geom()
        {
             VelteLix.GeomList result = r.geom();
             GeomList _result_com = new GeomListImpl(result);
             return _result_com;
        }
 
        public GeomSequence get_geom(string tag)
        {
             VelteLix.GeomSequence result = r.geom(tag);
             GeomSequence _result_com = new GeomSequenceImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// massProp and probe below both wrap into ProbeFeatureListImpl and ProbeFeatureImpl. The
        /// client cannot tell the two lists apart by interface type, only by which call produced
        /// them.
        /// </summary>
        public ProbeFeatureList massProp()
        {
             VelteLix.ProbeFeatureList result = r.massProp();
             ProbeFeatureList _result_com = new ProbeFeatureListImpl(result);
             return _result_com;
        }
 
        public ProbeFeature get_massProp(string tag)
        {
             VelteLix.ProbeFeature result = r.massProp(tag);
             ProbeFeature _result_com = new ProbeFeatureImpl(result);
             return _result_com;
        }
 
        public MaterialList material()
        {
             VelteLix.MaterialList result = r.material();
             MaterialList _result_com = new MaterialListImpl(result);
             return _result_com;
        }
 
        public Material get_material(string tag)
        {
             VelteLix.Material result = r.material(tag);
             Material _result_com = new MaterialImpl(result);
             return _result_com;
        }
 
        public MeshList mesh()
        {
             VelteLix.MeshList result = r.mesh();
             MeshList _result_com = new MeshListImpl(result);
             return _result_com;
        }
 
        public MeshSequence get_mesh(string tag)
        {
             VelteLix.MeshSequence result = r.mesh(tag);
             MeshSequence _result_com = new MeshSequenceImpl(result);
             return _result_com;
        }
 
        public MultiphysicsCouplingList multiphysics()
        {
             // The result type lives in the PhysicsPkg namespace of the wrapped API. It is still
             // wrapped like the others, so clients see only MultiphysicsCouplingList.
             VelteLix.PhysicsPkg.MultiphysicsCouplingList result = r.multiphysics();
             MultiphysicsCouplingList _result_com = new MultiphysicsCouplingListImpl(result);
             return _result_com;
        }
 
        public MultiphysicsCoupling get_multiphysics(string tag)
        {
             VelteLix.PhysicsPkg.MultiphysicsCoupling result = r.multiphysics(tag);
             MultiphysicsCoupling _result_com = new MultiphysicsCouplingImpl(result);
             return _result_com;
        }
 
        public PairList pair()
        {
             VelteLix.PairList result = r.pair();
             PairList _result_com = new PairListImpl(result);
             return _result_com;
        }
 
        public Pair get_pair(string tag)
        {
             VelteLix.Pair result = r.pair(tag);
             Pair _result_com = new PairImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// The list comes from VelteLix directly, while get_physics below receives a
        /// VelteLix.PhysicsPkg.Physics. The two need different Impl adapters.
        /// </summary>
        public PhysicsList physics()
        {
             VelteLix.PhysicsList result = r.physics();
             PhysicsList _result_com = new PhysicsListImpl(result);
             return _result_com;
        }
 
        public Physics get_physics(string tag)
        {
             VelteLix.PhysicsPkg.Physics result = r.physics(tag);
             Physics _result_com = new PhysicsImpl(result);
             return _result_com;
        }
 
        public ProbeFeatureList probe()
        {
             VelteLix.ProbeFeatureList result = r.probe();
             ProbeFeatureList _result_com = new ProbeFeatureListImpl(result);
             return _result_com;
        }
 
        public ProbeFeature get_probe(string tag)
        {
             VelteLix.ProbeFeature result = r.probe(tag);
             ProbeFeature _result_com = new ProbeFeatureImpl(result);
             return _result_com;
        }
 
        public SelectionList selection()
        {
             VelteLix.SelectionList result = r.selection();
             SelectionList _result_com = new SelectionListImpl(result);
             return _result_com;
        }
 
        public SelectionFeature get_selection(string tag)
        {
             VelteLix.SelectionFeature result = r.selection(tag);
             SelectionFeature _result_com = new SelectionFeatureImpl(result);
             return _result_com;
        }
 
        public ExprList variable()
        {
             VelteLix.ExprList result = r.variable();
             ExprList _result_com = new ExprListImpl(result);
             return _result_com;
        }
 
        public Expr get_variable(string tag)
        {
             VelteLix.Expr result = r.variable(tag);
             Expr _result_com = new ExprImpl(result);
             return _result_com;
        }
 
        public ViewList view()
        {
             VelteLix.ViewList result = r.view();
             ViewList _result_com = new ViewListImpl(result);
             return _result_com;
        }
 
        public View get_view(string tag)
        {
             VelteLix.View result = r.view(tag);
             View _result_com = new ViewImpl(result);
             return _result_com;
        }
 
        /// <summary>
        /// Setter-style calls forward to the wrapped entity method and wrap its return in a new
        /// ModelEntityImpl, not in this ModelImpl. A client chaining calls on the result therefore
        /// continues through the ModelEntity interface, not Model.
        /// </summary>
        public ModelEntity active(Boolean flag)
        {
            VelteLix.ModelEntity result = r.active(flag);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        public string get_author()
        {
            return r.author();
        }
 
        /// <summary>
        /// The name is forwarded and the returned entity wrapped. The matching getter get_author
        /// reads the value back as a plain string.
        /// </summary>
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity result = r.author(name);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        public string get_comments()
        {
            return r.comments();
        }
 
        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity result = r.comments(comment);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        public string dateCreated()
        {
            return r.dateCreated();
        }
 
        public string dateModified()
        {
            return r.dateModified();
        }
 
        /// <summary>
        /// Same Missing test as disableUpdates. An omitted argument returns r.docMarker(), a string
        /// forwards it, and null or a non-string throws ArgumentException.
        /// </summary>
        public string docMarker([Optional]object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                 return r.docMarker();
            }
            else if (o1 is String)
            {
             String csaStr = (String)o1;
                 return r.docMarker(csaStr);
            }
            throw new System.ArgumentException("Invalid argument type for function: Model.docMarker");
        }
 
        /// <summary>
        /// Dispatches like docMarker. The string argument is forwarded untouched, and its contents
        /// are interpreted only by the wrapped help overload.
        /// </summary>
        public string help([Optional]object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                 return r.help();
            }
            else if (o1 is String)
            {
             String values = (String)o1;
                 return r.help(values);
            }
            throw new System.ArgumentException("Invalid argument type for function: Model.help");
        }
 
        public string icon()
        {
            return r.icon();
        }
 
        public Boolean isActive()
        {
            return r.isActive();
        }
 
        public string get_label()
        {
            return r.label();
        }
 
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity result = r.label(label);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        public string lastModifiedBy()
        {
            return r.lastModifiedBy();
        }
 
        /// <summary>
        /// The getter returns the wrapped model's tag as a string. The setter below forwards the
        /// tag and returns the result as a ModelEntity wrapper.
        /// </summary>
        public string get_model()
        {
            return r.model();
        }
 
        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity result = r.model(modelTag);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        public string get_name()
        {
            return r.name();
        }
 
        /// <summary>
        /// The argument is forwarded positionally as the wrapped name overload's only parameter.
        /// </summary>
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity result = r.name(arg0);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        /// <summary>
        /// Like the other entity setters, this returns a fresh ModelEntityImpl around the wrapped
        /// call's result.
        /// </summary>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity result = r.resetAuthor(name);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        public string scope()
        {
            return r.scope();
        }
 
        public string get_tag()
        {
            return r.tag();
        }
 
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity result = r.tag(tag);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        /// <summary>
        /// Returned as the raw Int64 from the wrapped model, without conversion to a date type.
        /// dateCreated returns the string form from its own separate wrapped call.
        /// </summary>
        public Int64 timeCreated()
        {
            return r.timeCreated();
        }
 
        public Int64 timeModified()
        {
            return r.timeModified();
        }

        public string get_version()
        {
            return r.version();
        }
 
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity result = r.version(version);
             ModelEntity _result_com = new ModelEntityImpl(result);
            return _result_com;
        }
 
        /// <summary>
        /// The text comes entirely from the wrapped object, so COM clients and .NET callers see the
        /// same string as for the unwrapped model.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }

        /// <summary>
        /// Hashing the wrapped object keeps GetHashCode consistent with Equals below. Two ModelImpl
        /// wrappers around equal models land in the same hash bucket even though they are distinct
        /// instances.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        /// <summary>
        /// Two ModelImpl instances are equal when their wrapped models are equal. This matters
        /// because each accessor, such as get_baseSystem, hands out a new wrapper every time.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast yields null for null and for any other type, including other *Impl
            // wrappers. Those cases return false before the wrapped Equals is ever called.
            ModelImpl js = obj as ModelImpl;
            if (js == null)
            {
                return false;
            }
            // Comparison is delegated to the wrapped object's Equals, applied to the other
            // wrapper's private field, which is reachable because both are ModelImpl.
            return r.Equals(js.r);
        }
 
        /// <summary>
        /// The container is wrapped as a PrimitiveModelEntityImpl, so clients see only that
        /// interface; no container stays null.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity result = r.getContainer();
             // A null container is passed back to the client as null instead of being wrapped. Any
             // other result gets a new PrimitiveModelEntityImpl each call, so callers must test
             // for null.
             PrimitiveModelEntity _result_com = result == null ? null : new PrimitiveModelEntityImpl(result);
            return _result_com;
        }
 
        /// <summary>
        /// Plain string pass-through, like ToString. No formatting is added by the wrapper.
        /// </summary>
        public string getDisplayString()
        {
            return r.getDisplayString();
        }
    }
}
