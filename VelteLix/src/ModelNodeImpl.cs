/*
 * Proxies a model node in the same way as ModelImpl: each method forwards a name string and coded
 * arguments to APIEngine.RunMethod and casts the result. The parameterless list accessors return
 * Component-prefixed list types rather than the model-level ones, while the tag overloads return
 * the same entity types as Model. Setter forms such as sorder(string), defineLocalCoord(bool),
 * defineAllFrames(bool) and the coordinate methods taking string[] return the engine's result cast
 * to ModelNode, so further calls can be chained on it. No state is kept beyond the identifiers
 * held by ModelEntityImpl.
 */
namespace VelteLix
{
	using VelteLix.Engine;
	using VelteLix.ApplicationPkg;
	using VelteLix.PhysicsPkg;

	public class ModelNodeImpl : ModelEntityImpl, ModelNode
	{
		internal ModelNodeImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {}
		public UnitSystem baseSystem (){
			return (UnitSystem) APIEngine.RunMethod(this, "baseSystem");
		}
		public ModelNode baseSystem (string name) {
			// Unlike Model.baseSystem(string), this overload casts its result to ModelNode.
			return (ModelNode) APIEngine.RunMethod(this, "baseSystem", 0, name);
		}
		public string sorder () {
			return (string) APIEngine.RunMethod(this, "sorder" );
		}
		public ModelNode sorder (string sorder) {
			return (ModelNode) APIEngine.RunMethod(this, "sorder", 0,sorder );
		}
		public bool defineLocalCoord () {
			return (bool) APIEngine.RunMethod(this, "defineLocalCoord" );
		}
		public ModelNode defineLocalCoord (bool define) {
			// Sends the bool with code 3 and returns the engine's result as a ModelNode for
			// chaining.
			return (ModelNode) APIEngine.RunMethod(this, "defineLocalCoord", 3,define );
		}
		public ComponentCoordsysList coordSystem() {
			return (ComponentCoordsysList) APIEngine.RunMethod(this, "coordSystem");
		}
		public Coordsys coordSystem(string tag) {
			return (Coordsys) APIEngine.RunMethod(this, "coordSystem", 0, tag);
		}
		public ComponentCplList cpl() {
			return (ComponentCplList) APIEngine.RunMethod(this, "cpl");
		}
		public Cpl cpl(string tag) {
			return (Cpl) APIEngine.RunMethod(this, "cpl", 0, tag);
		}
		public bool defineAllFrames() {
			return (bool) APIEngine.RunMethod(this, "defineAllFrames");
		}
		public ModelNode defineAllFrames(bool define) {
			return (ModelNode) APIEngine.RunMethod(this, "defineAllFrames", 3, define);
		}
		public ComponentExtraDimList extraDim() {
			return (ComponentExtraDimList) APIEngine.RunMethod(this, "extraDim");
		}
		public ExtraDimFeature extraDim(string tag) {
			return (ExtraDimFeature) APIEngine.RunMethod(this, "extraDim", 0, tag);
		}
		public ComponentFunctionFeatureList func() {
			return (ComponentFunctionFeatureList) APIEngine.RunMethod(this, "func");
		}
		public FunctionFeature func(string tag) {
			return (FunctionFeature) APIEngine.RunMethod(this, "func", 0, tag);
		}
		public ComponentGeomList geom() {
			return (ComponentGeomList) APIEngine.RunMethod(this, "geom");
		}
		public GeomSequence geom(string tag) {
			return (GeomSequence) APIEngine.RunMethod(this, "geom", 0, tag);
		}
		public string[] geometryCoord() {
			return (string[]) APIEngine.RunMethod(this, "geometryCoord");
		}
		public ModelNode geometryCoord(string[] coord) {
			// The whole array is sent as one argument under code 1, and the engine's result is
			// returned as a ModelNode.
			return (ModelNode) APIEngine.RunMethod(this, "geometryCoord", 1, coord);
		}
		public ComponentProbeFeatureList massProp() {
			return (ComponentProbeFeatureList) APIEngine.RunMethod(this, "massProp");
		}
		public ProbeFeature massProp(string tag) {
			return (ProbeFeature) APIEngine.RunMethod(this, "massProp", 0, tag);
		}
		public ComponentMaterialList material() {
			return (ComponentMaterialList) APIEngine.RunMethod(this, "material");
		}
		public Material material(string tag) {
			return (Material) APIEngine.RunMethod(this, "material", 0, tag);
		}
		public string[] materialCoord() {
			return (string[]) APIEngine.RunMethod(this, "materialCoord");
		}
		public ModelNode materialCoord(string[] coord) {
			return (ModelNode) APIEngine.RunMethod(this, "materialCoord", 1, coord);
		}
		public ComponentMeshList mesh() {
			return (ComponentMeshList) APIEngine.RunMethod(this, "mesh");
		}
		public MeshSequence mesh(string tag) {
			return (MeshSequence) APIEngine.RunMethod(this, "mesh", 0, tag);
		}
		public string[] meshCoord() {
			return (string[]) APIEngine.RunMethod(this, "meshCoord");
		}
		public ModelNode meshCoord(string[] coord) {
			return (ModelNode) APIEngine.RunMethod(this, "meshCoord", 1, coord);
		}
		/// <summary>
		/// The partly qualified name PhysicsPkg resolves to VelteLix.PhysicsPkg because this code
		/// sits inside namespace VelteLix.
		/// </summary>
		public PhysicsPkg.ComponentMultiphysicsCouplingList multiphysics() {
			return (PhysicsPkg.ComponentMultiphysicsCouplingList) APIEngine.RunMethod(this, "multiphysics");
		}
		public PhysicsPkg.MultiphysicsCoupling multiphysics(string tag) {
			return (PhysicsPkg.MultiphysicsCoupling) APIEngine.RunMethod(this, "multiphysics", 0, tag);
		}
		public ComponentPairList pair() {
			return (ComponentPairList) APIEngine.RunMethod(this, "pair");
		}
		public Pair pair(string tag) {
			return (Pair) APIEngine.RunMethod(this, "pair", 0, tag);
		}
		public ComponentPhysicsList physics() {
			return (ComponentPhysicsList) APIEngine.RunMethod(this, "physics");
		}
		public PhysicsPkg.Physics physics(string tag) {
			return (PhysicsPkg.Physics) APIEngine.RunMethod(this, "physics", 0, tag);
		}
		public ComponentProbeFeatureList probe() {
			return (ComponentProbeFeatureList) APIEngine.RunMethod(this, "probe");
		}
		public ProbeFeature probe(string tag) {
			return (ProbeFeature) APIEngine.RunMethod(this, "probe", 0, tag);
		}
		public ComponentSelectionList selection() {
			return (ComponentSelectionList) APIEngine.RunMethod(this, "selection");
		}
		public SelectionFeature selection(string tag) {
			return (SelectionFeature) APIEngine.RunMethod(this, "selection", 0, tag);
		}
		public string[] spatialCoord() {
			return (string[]) APIEngine.RunMethod(this, "spatialCoord");
		}
		public ModelNode spatialCoord(string[] coord) {
			return (ModelNode) APIEngine.RunMethod(this, "spatialCoord", 1, coord);
		}
		public ComponentExprList variable() {
			return (ComponentExprList) APIEngine.RunMethod(this, "variable");
		}
		public Expr variable(string tag) {
			return (Expr) APIEngine.RunMethod(this, "variable", 0, tag);
		}
		public ComponentViewList view() {
			return (ComponentViewList) APIEngine.RunMethod(this, "view");
		}
		public View view(string tag) {
			return (View) APIEngine.RunMethod(this, "view", 0, tag);
		}
	}
}
