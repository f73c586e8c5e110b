/*
 * Implements AbstractModel by passing the method name, and for tagged overloads the tag, to
 * APIEngine.RunMethod, then casting whatever comes back to the interface's return type. The class
 * keeps no state beyond the ids handed to its base class, so each call goes through the engine
 * again and nothing is cached here.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of AbstractModel: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class AbstractModelImpl : ModelEntityImpl, AbstractModel
	{
		/// <summary>
		/// Internal, so instances are created only inside this assembly; the model id, object id
		/// and location array go straight to ModelEntityImpl.
		/// </summary>
		internal AbstractModelImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public UnitSystem baseSystem() {
			// If the engine returns an object of another type, the cast throws an
			// InvalidCastException here; a null result passes the cast as null.
			return (UnitSystem) APIEngine.RunMethod(this, "baseSystem");
		}
		public AbstractModel baseSystem(string name) {
			// Every tagged overload passes 0 before its argument, in the same position; name is
			// not checked, so an empty or null value reaches the engine as it is.
			return (AbstractModel) APIEngine.RunMethod(this, "baseSystem", 0, name);
		}
		public CoordsysList coordSystem() {
			return (CoordsysList) APIEngine.RunMethod(this, "coordSystem");
		}
		public Coordsys coordSystem(string tag) {
			return (Coordsys) APIEngine.RunMethod(this, "coordSystem", 0, tag);
		}
		public CplList cpl() {
			return (CplList) APIEngine.RunMethod(this, "cpl");
		}
		public Cpl cpl(string tag) {
			return (Cpl) APIEngine.RunMethod(this, "cpl", 0, tag);
		}
		public ExtraDimList extraDim() {
			return (ExtraDimList) APIEngine.RunMethod(this, "extraDim");
		}
		public ExtraDimFeature extraDim(string tag) {
			return (ExtraDimFeature) APIEngine.RunMethod(this, "extraDim", 0, tag);
		}
		public FunctionFeatureList func() {
			return (FunctionFeatureList) APIEngine.RunMethod(this, "func");
		}
		public FunctionFeature func(string tag) {
			return (FunctionFeature) APIEngine.RunMethod(this, "func", 0, tag);
		}
		public GeomList geom() {
			return (GeomList) APIEngine.RunMethod(this, "geom");
		}
		public GeomSequence geom(string tag) {
			return (GeomSequence) APIEngine.RunMethod(this, "geom", 0, tag);
		}
		public ProbeFeatureList massProp() {
			// massProp and probe ask the engine for different method names but share the
			// ProbeFeatureList and ProbeFeature return types.
			return (ProbeFeatureList) APIEngine.RunMethod(this, "massProp");
		}
		public ProbeFeature massProp(string tag) {
			return (ProbeFeature) APIEngine.RunMethod(this, "massProp", 0, tag);
		}
		public MaterialList material() {
			return (MaterialList) APIEngine.RunMethod(this, "material");
		}
		public Material material(string tag) {
			return (Material) APIEngine.RunMethod(this, "material", 0, tag);
		}
		public MeshList mesh() {
			return (MeshList) APIEngine.RunMethod(this, "mesh");
		}
		public MeshSequence mesh(string tag) {
			return (MeshSequence) APIEngine.RunMethod(this, "mesh", 0, tag);
		}
		public PhysicsPkg.MultiphysicsCouplingList multiphysics() {
			// Casts to the PhysicsPkg types, as the interface declares for multiphysics and for
			// physics(string); physics() alone returns a PhysicsList.
			return (PhysicsPkg.MultiphysicsCouplingList) APIEngine.RunMethod(this, "multiphysics");
		}
		public PhysicsPkg.MultiphysicsCoupling multiphysics(string tag) {
			return (PhysicsPkg.MultiphysicsCoupling) APIEngine.RunMethod(this, "multiphysics", 0, tag);
		}
		public PairList pair() {
			return (PairList) APIEngine.RunMethod(this, "pair");
		}
		public Pair pair(string tag) {
			return (Pair) APIEngine.RunMethod(this, "pair", 0, tag);
		}
		public PhysicsList physics() {
			return (PhysicsList) APIEngine.RunMethod(this, "physics");
		}
		public PhysicsPkg.Physics physics(string tag) {
			return (PhysicsPkg.Physics) APIEngine.RunMethod(this, "physics", 0, tag);
		}
		public ProbeFeatureList probe() {
			return (ProbeFeatureList) APIEngine.RunMethod(this, "probe");
		}
		public ProbeFeature probe(string tag) {
			return (ProbeFeature) APIEngine.RunMethod(this, "probe", 0, tag);
		}
		public SelectionList selection() {
			return (SelectionList) APIEngine.RunMethod(this, "selection");
		}
		public SelectionFeature selection(string tag) {
			return (SelectionFeature) APIEngine.RunMethod(this, "selection", 0, tag);
		}
		public ExprList variable() {
			return (ExprList) APIEngine.RunMethod(this, "variable");
		}
		public Expr variable(string tag) {
			return (Expr) APIEngine.RunMethod(this, "variable", 0, tag);
		}
		public ViewList view() {
			return (ViewList) APIEngine.RunMethod(this, "view");
		}
		public View view(string tag) {
			return (View) APIEngine.RunMethod(this, "view", 0, tag);
		}
	}
}
