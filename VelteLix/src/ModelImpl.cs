/*
 * Gives a model object a client-side face in which each public method is a thin proxy: it passes
 * itself, a method name string and any arguments to APIEngine.RunMethod and, unless it returns
 * void, casts the returned object to the declared type. Most members come in pairs, where the
 * parameterless form yields a list-type object and the string-tag form yields one entity of that
 * kind. No state is kept here. The model ID, object ID and location given to the ModelEntityImpl
 * base are the only identity, and the engine receives them through the this reference. Each
 * argument is preceded by an integer code.
 */
namespace VelteLix
{
	using VelteLix.Engine;
	using VelteLix.ApplicationPkg;
	using VelteLix.PhysicsPkg;

	/// <summary>
	/// Implements Model on top of ModelEntityImpl. The constructor is internal, so code outside
	/// this assembly cannot create instances directly.
	/// </summary>
	public class ModelImpl : ModelEntityImpl, Model
	{
		/// <summary>
		/// Forwards the three identifiers to the base unchanged and stores nothing of its own.
		/// </summary>
		internal ModelImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {}
		public string getRennetorVersion () {
			// The string literal is the only link to the engine method that runs, so renaming the
			// C# method changes nothing at run time, but changing the literal does. If the engine
			// returns a non-string, the cast throws InvalidCastException, while a null result is
			// passed through as null.
			return (string) APIEngine.RunMethod(this, "getRennetorVersion" );
		}
		public AppFeatureList appFeature (){
			return (AppFeatureList) APIEngine.RunMethod(this, "appFeature");
		}
		public AppFeature appFeature (string tag) {
			// The 0 before tag is the code this document always pairs with a string argument. The
			// other codes seen here are 3 with bool, 5 with int, 11 with long, 1 with string[] and
			// 21 with char. Keep each new argument paired with the code already used for its C#
			// type.
			return (AppFeature) APIEngine.RunMethod(this, "appFeature", 0, tag);
		}
		public AppFeature modelData (){
			return (AppFeature) APIEngine.RunMethod(this, "modelData");
		}
		/// <summary>
		/// Shares its name with the parameterless overload below, which returns a long instead.
		/// This overload sends a format string and returns the engine's result as a string.
		/// </summary>
		public string getLastComputationTime (string format) {
			return (string) APIEngine.RunMethod(this, "getLastComputationTime", 0, format);
		}
		public AppModel app () {
			return (AppModel) APIEngine.RunMethod(this, "app" );
		}
		public long getLastComputationTime () {
			// Unboxing with (long) succeeds only when the engine returns a boxed long. A boxed int
			// or a null result would throw here.
			return (long) APIEngine.RunMethod(this, "getLastComputationTime" );
		}
		public void setExpectedComputationTime (string time) {
			APIEngine.RunMethod(this, "setExpectedComputationTime", 0,time );
		}
		public string getExpectedComputationTime () {
			return (string) APIEngine.RunMethod(this, "getExpectedComputationTime" );
		}
		public void setLastComputationTime (long timeInMs) {
			// Code 11 accompanies the long argument.
			APIEngine.RunMethod(this, "setLastComputationTime", 11,timeInMs );
		}
		public Study study (string tag) {
			return (Study) APIEngine.RunMethod(this, "study", 0, tag);
		}
		public StudyList study (){
			return (StudyList) APIEngine.RunMethod(this, "study");
		}
		public void save (string filename) {
			APIEngine.RunMethod(this, "save", 0, filename);
		}
		public void save (){
			APIEngine.RunMethod(this, "save");
		}
		/// <summary>
		/// The three save overloads differ only in how many strings they send: none, a filename, or
		/// a filename and a type, each coded 0.
		/// </summary>
		public void save (string filename, string type) {
			APIEngine.RunMethod(this, "save", 0, filename, 0, type);
		}
		public IntRuleList intRule (){
			return (IntRuleList) APIEngine.RunMethod(this, "intRule");
		}
		public IntRule intRule (string tag) {
			return (IntRule) APIEngine.RunMethod(this, "intRule", 0, tag);
		}
		public Frame frame (string tag) {
			return (Frame) APIEngine.RunMethod(this, "frame", 0, tag);
		}
		public FrameList frame (){
			return (FrameList) APIEngine.RunMethod(this, "frame");
		}
		public GeomSequence geom (string tag) {
			return (GeomSequence) APIEngine.RunMethod(this, "geom", 0, tag);
		}
		public GeomList geom (){
			return (GeomList) APIEngine.RunMethod(this, "geom");
		}
		public Shape shape (string tag) {
			return (Shape) APIEngine.RunMethod(this, "shape", 0, tag);
		}
		public ShapeList shape (){
			return (ShapeList) APIEngine.RunMethod(this, "shape");
		}
		public Weak weak (string tag) {
			return (Weak) APIEngine.RunMethod(this, "weak", 0, tag);
		}
		public WeakList weak (){
			return (WeakList) APIEngine.RunMethod(this, "weak");
		}
		public PhysicsList physics (){
			return (PhysicsList) APIEngine.RunMethod(this, "physics");
		}
		public VelteLix.PhysicsPkg.Physics physics (string tag) {
			return (VelteLix.PhysicsPkg.Physics) APIEngine.RunMethod(this, "physics", 0, tag);
		}
		public BatchFeature batch (string tag) {
			return (BatchFeature) APIEngine.RunMethod(this, "batch", 0, tag);
		}
		public BatchList batch (){
			return (BatchList) APIEngine.RunMethod(this, "batch");
		}
		public Field field (string tag) {
			return (Field) APIEngine.RunMethod(this, "field", 0, tag);
		}
		public FieldList field (){
			return (FieldList) APIEngine.RunMethod(this, "field");
		}
		public OdeList ode (){
			return (OdeList) APIEngine.RunMethod(this, "ode");
		}
		public Ode ode (string tag) {
			return (Ode) APIEngine.RunMethod(this, "ode", 0, tag);
		}
		public Constr constr (string tag) {
			return (Constr) APIEngine.RunMethod(this, "constr", 0, tag);
		}
		public ConstrList constr (){
			return (ConstrList) APIEngine.RunMethod(this, "constr");
		}
		public Coeff coeff (string tag) {
			return (Coeff) APIEngine.RunMethod(this, "coeff", 0, tag);
		}
		public CoeffList coeff (){
			return (CoeffList) APIEngine.RunMethod(this, "coeff");
		}
		public CplList cpl (){
			return (CplList) APIEngine.RunMethod(this, "cpl");
		}
		public Cpl cpl (string tag) {
			return (Cpl) APIEngine.RunMethod(this, "cpl", 0, tag);
		}
		public InitList init (){
			return (InitList) APIEngine.RunMethod(this, "init");
		}
		public Init init (string tag) {
			return (Init) APIEngine.RunMethod(this, "init", 0, tag);
		}
		public ExprList variable (){
			return (ExprList) APIEngine.RunMethod(this, "variable");
		}
		public Expr variable (string tag) {
			return (Expr) APIEngine.RunMethod(this, "variable", 0, tag);
		}
		public MaterialList material (){
			return (MaterialList) APIEngine.RunMethod(this, "material");
		}
		public Material material (string tag) {
			return (Material) APIEngine.RunMethod(this, "material", 0, tag);
		}
		public SelectionList selection (){
			return (SelectionList) APIEngine.RunMethod(this, "selection");
		}
		public SelectionFeature selection (string tag) {
			return (SelectionFeature) APIEngine.RunMethod(this, "selection", 0, tag);
		}
		public ViewList view (){
			return (ViewList) APIEngine.RunMethod(this, "view");
		}
		public View view (string tag) {
			return (View) APIEngine.RunMethod(this, "view", 0, tag);
		}
		public MeshSequence mesh (string tag) {
			return (MeshSequence) APIEngine.RunMethod(this, "mesh", 0, tag);
		}
		public MeshList mesh (){
			return (MeshList) APIEngine.RunMethod(this, "mesh");
		}
		public ModelNode modelNode (string tag) {
			return (ModelNode) APIEngine.RunMethod(this, "modelNode", 0, tag);
		}
		public ModelNodeList modelNode (){
			return (ModelNodeList) APIEngine.RunMethod(this, "modelNode");
		}
		public OptSequence opt (){
			return (OptSequence) APIEngine.RunMethod(this, "opt");
		}
		public ModelParam param (){
			// ModelParamImpl, later in this document, is one implementation of this interface, and
			// it inherits its evaluate and file methods from ParamBaseImpl.
			return (ModelParam) APIEngine.RunMethod(this, "param");
		}
		public ResultFeature result (string tag) {
			return (ResultFeature) APIEngine.RunMethod(this, "result", 0, tag);
		}
		public Results result (){
			return (Results) APIEngine.RunMethod(this, "result");
		}
		public ElemList elem (){
			return (ElemList) APIEngine.RunMethod(this, "elem");
		}
		public Element elem (string tag) {
			return (Element) APIEngine.RunMethod(this, "elem", 0, tag);
		}
		public SolverSequence sol (string tag) {
			return (SolverSequence) APIEngine.RunMethod(this, "sol", 0, tag);
		}
		public SolverSequenceList sol (){
			return (SolverSequenceList) APIEngine.RunMethod(this, "sol");
		}
		public History hist (){
			return (History) APIEngine.RunMethod(this, "hist");
		}
		public UnitSystemList unitSystem (){
			return (UnitSystemList) APIEngine.RunMethod(this, "unitSystem");
		}
		public UnitSystem unitSystem (string tag) {
			return (UnitSystem) APIEngine.RunMethod(this, "unitSystem", 0, tag);
		}
		public ElementSetList elementSet (){
			return (ElementSetList) APIEngine.RunMethod(this, "elementSet");
		}
		public ElementSet elementSet (string tag) {
			return (ElementSet) APIEngine.RunMethod(this, "elementSet", 0, tag);
		}
		public Coordsys coordSystem (string tag) {
			return (Coordsys) APIEngine.RunMethod(this, "coordSystem", 0, tag);
		}
		public CoordsysList coordSystem (){
			return (CoordsysList) APIEngine.RunMethod(this, "coordSystem");
		}
		public FunctionFeatureList func (){
			return (FunctionFeatureList) APIEngine.RunMethod(this, "func");
		}
		public FunctionFeature func (string tag) {
			return (FunctionFeature) APIEngine.RunMethod(this, "func", 0, tag);
		}
		public SavePointDataList savePoint (){
			return (SavePointDataList) APIEngine.RunMethod(this, "savePoint");
		}
		public void resetHist () {
			APIEngine.RunMethod(this, "resetHist" );
		}
		public PairList pair (){
			return (PairList) APIEngine.RunMethod(this, "pair");
		}
		public Pair pair (string tag) {
			return (Pair) APIEngine.RunMethod(this, "pair", 0, tag);
		}
		public CapeOpen capeopen (){
			return (CapeOpen) APIEngine.RunMethod(this, "capeopen");
		}
		public ProbeFeatureList probe (){
			return (ProbeFeatureList) APIEngine.RunMethod(this, "probe");
		}
		public ProbeFeature probe (string tag) {
			return (ProbeFeature) APIEngine.RunMethod(this, "probe", 0, tag);
		}
		public FileResourceList file (){
			return (FileResourceList) APIEngine.RunMethod(this, "file");
		}
		public FileResource file (string name) {
			return (FileResource) APIEngine.RunMethod(this, "file", 0, name);
		}
		public UnitSystem baseSystem (){
			// Returns a UnitSystem, while the overload that takes a name casts its result to
			// Model.
			return (UnitSystem) APIEngine.RunMethod(this, "baseSystem");
		}
		public Model baseSystem (string name) {
			return (Model) APIEngine.RunMethod(this, "baseSystem", 0, name);
		}
		public SavePointData savePoint (string tag) {
			return (SavePointData) APIEngine.RunMethod(this, "savePoint", 0, tag);
		}
		public string modelPath () {
			return (string) APIEngine.RunMethod(this, "modelPath" );
		}
		public void modelPath (string path) {
			// Passing a path selects the setter form, which returns nothing. Calling with no
			// argument reads the value back as a string.
			APIEngine.RunMethod(this, "modelPath", 0,path );
		}
		public string getFilePath () {
			return (string) APIEngine.RunMethod(this, "getFilePath" );
		}
		public string fontFamily () {
			return (string) APIEngine.RunMethod(this, "fontFamily" );
		}
		public void fontFamily (string family) {
			APIEngine.RunMethod(this, "fontFamily", 0,family );
		}
		public int fontSize () {
			// Unboxes to int, so the engine must return a boxed int. The setter below sends the
			// value with code 5.
			return (int) APIEngine.RunMethod(this, "fontSize" );
		}
		public void fontSize (int size) {
			APIEngine.RunMethod(this, "fontSize", 5,size );
		}
		public bool disableUpdates (bool state) {
			// Sends the flag with code 3 and unboxes the engine's reply as a bool. The
			// parameterless overload only reads the value.
			return (bool) APIEngine.RunMethod(this, "disableUpdates", 3, state);
		}
		public bool disableUpdates (){
			return (bool) APIEngine.RunMethod(this, "disableUpdates");
		}
		public string[] getUsedProducts (){
			// A null result stays null after the cast, so callers should check it before indexing.
			return (string[]) APIEngine.RunMethod(this, "getUsedProducts");
		}
		public Event solverEvent (string tag) {
			return (Event) APIEngine.RunMethod(this, "solverEvent", 0, tag);
		}
		public EventList solverEvent (){
			return (EventList) APIEngine.RunMethod(this, "solverEvent");
		}
		public Group group (string tag) {
			return (Group) APIEngine.RunMethod(this, "group", 0, tag);
		}
		public GroupList group (){
			return (GroupList) APIEngine.RunMethod(this, "group");
		}
		public ExtraDimList extraDim (){
			return (ExtraDimList) APIEngine.RunMethod(this, "extraDim");
		}
		public ExtraDimFeature extraDim (string tag) {
			return (ExtraDimFeature) APIEngine.RunMethod(this, "extraDim", 0, tag);
		}
		public MultiphysicsCouplingList multiphysics (){
			return (MultiphysicsCouplingList) APIEngine.RunMethod(this, "multiphysics");
		}
		public BEMFeatureList bem (){
			return (BEMFeatureList) APIEngine.RunMethod(this, "bem");
		}
		public BEMFeature bem (string tag) {
			return (BEMFeature) APIEngine.RunMethod(this, "bem", 0, tag);
		}
		public MultiphysicsCoupling multiphysics (string tag) {
			return (MultiphysicsCoupling) APIEngine.RunMethod(this, "multiphysics", 0, tag);
		}
		public ProbeFeatureList massProp (){
			// Uses the same list and feature types as probe, but the different name string makes
			// the engine run a separate method.
			return (ProbeFeatureList) APIEngine.RunMethod(this, "massProp");
		}
		public ProbeFeature massProp (string tag) {
			return (ProbeFeature) APIEngine.RunMethod(this, "massProp", 0, tag);
		}
		public ModelNodeList component() {
			// Returns the same ModelNodeList type as modelNode, which ModelNodeListImpl below
			// implements.
			return (ModelNodeList) APIEngine.RunMethod(this, "component");
		}
		public ModelNode component(string tag) {
			return (ModelNode) APIEngine.RunMethod(this, "component", 0, tag);
		}
		public string getThumbnail() {
			return (string) APIEngine.RunMethod(this, "getThumbnail");
		}
		public bool isReadOnly() {
			return (bool) APIEngine.RunMethod(this, "isReadOnly");
		}
		public ReducedModelList reduced() {
			return (ReducedModelList) APIEngine.RunMethod(this, "reduced");
		}
		public ReducedModel reduced(string tag) {
			return (ReducedModel) APIEngine.RunMethod(this, "reduced", 0, tag);
		}
		public void setThumbnail(string thumbnailPath) {
			APIEngine.RunMethod(this, "setThumbnail", 0, thumbnailPath);
		}
		public object shortcutTarget(string shortcut) {
			// The cast to object adds nothing, so callers must test the runtime type themselves.
			return (object) APIEngine.RunMethod(this, "shortcutTarget", 0, shortcut);
		}
	}
}
