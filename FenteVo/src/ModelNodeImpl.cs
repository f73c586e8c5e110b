/*
 * Wraps one VelteLix.ModelNode and exposes it to COM clients through the FenteVo.ModelNode
 * interface, passing every call on to the wrapped node held in r. Each method calls the matching
 * VelteLix member. Any VelteLix object that comes back is wrapped in the FenteVo Impl class of the
 * same name, so COM callers receive only FenteVo types, while strings, bools, longs and string
 * arrays pass through unchanged. Paired members split into a get_ form that reads a value and a
 * same-named form that takes an argument and returns a new wrapper around r's result. Omitted
 * optional COM arguments arrive as Missing and are dispatched by their runtime type.
 */
using VelteLix;
using System; 
using System.Runtime.InteropServices;
using System.Reflection; 

namespace FenteVo
{
  /// <summary>
  /// With ClassInterfaceType.None, COM sees no generated class interface, so clients reach this
  /// object only through the interfaces it implements, here ModelNode.
  /// </summary>
  [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
  public class ModelNodeImpl: ModelNode
  { 
   /// <summary>
   /// The wrapped node. Only the constructor assigns it, and every member delegates to it. Nothing
   /// checks it for null, so a wrapper built around null throws NullReferenceException on its first
   /// member call.
   /// </summary>
   private VelteLix.ModelNode r; 
   /// <summary>
   /// Being internal, this constructor lets only code in this assembly, such as this class's own
   /// methods and the list wrapper, turn a VelteLix node into a COM-facing object.
   /// </summary>
   internal ModelNodeImpl(VelteLix.ModelNode r)
   { 
     this.r = r; 
   } 
   public UnitSystem baseSystem()
   { 
     VelteLix.UnitSystem r1 = r.baseSystem(); 
     FenteVo.UnitSystem r2 = new UnitSystemImpl(r1);
     return r2; 
   } 
   /// <summary>
   /// Unlike baseSystem(), which wraps r's result as a UnitSystemImpl, this overload wraps it as a
   /// ModelNodeImpl because r.baseSystem(name) returns a ModelNode.
   /// </summary>
   public ModelNode get_baseSystem(string name)
   { 
     VelteLix.ModelNode r1 = r.baseSystem(name); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public ComponentCoordsysList coordSystem()
   { 
     VelteLix.ComponentCoordsysList r1 = r.coordSystem(); 
     FenteVo.ComponentCoordsysList r2 = new ComponentCoordsysListImpl(r1);
     return r2; 
   } 
   /// <summary>
   /// Each feature kind below repeats this pair: the no-argument form wraps r's whole list, and the
   /// tag form wraps the single entry that r looks up. For example, get_coordSystem("sys1") calls
   /// r.coordSystem("sys1") and returns a new CoordsysImpl around the result.
   /// </summary>
   public Coordsys get_coordSystem(string tag)
   { 
     VelteLix.Coordsys r1 = r.coordSystem(tag); 
     FenteVo.Coordsys r2 = new CoordsysImpl(r1);
     return r2; 
   } 
   public ComponentCplList cpl()
   { 
     VelteLix.ComponentCplList r1 = r.cpl(); 
     FenteVo.ComponentCplList r2 = new ComponentCplListImpl(r1);
     return r2; 
   } 
   public Cpl get_cpl(string tag)
   { 
     VelteLix.Cpl r1 = r.cpl(tag); 
     FenteVo.Cpl r2 = new CplImpl(r1);
     return r2; 
   } 
   public bool get_defineAllFrames()
   { 
     return r.defineAllFrames(); 
   } 
   /// <summary>
   /// Setters like this one wrap whatever r returns in a new ModelNodeImpl, so COM callers can
   /// chain calls. Because every call builds a new wrapper, two returned objects are never the same
   /// reference, and callers must compare them with Equals.
   /// </summary>
   public ModelNode defineAllFrames(bool define)
   { 
     VelteLix.ModelNode r1 = r.defineAllFrames(define); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public bool get_defineLocalCoord()
   { 
     return r.defineLocalCoord(); 
   } 
   public ModelNode defineLocalCoord(bool define)
   { 
     VelteLix.ModelNode r1 = r.defineLocalCoord(define); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public ComponentExtraDimList extraDim()
   { 
     VelteLix.ComponentExtraDimList r1 = r.extraDim(); 
     FenteVo.ComponentExtraDimList r2 = new ComponentExtraDimListImpl(r1);
     return r2; 
   } 
   public ExtraDimFeature get_extraDim(string tag)
   { 
     VelteLix.ExtraDimFeature r1 = r.extraDim(tag); 
     FenteVo.ExtraDimFeature r2 = new ExtraDimFeatureImpl(r1);
     return r2; 
   } 
   public ComponentFunctionFeatureList func()
   { 
     VelteLix.ComponentFunctionFeatureList r1 = r.func(); 
     FenteVo.ComponentFunctionFeatureList r2 = new ComponentFunctionFeatureListImpl(r1);
     return r2; 
   } 
   public FunctionFeature get_func(string tag)
   { 
     VelteLix.FunctionFeature r1 = r.func(tag); 
     FenteVo.FunctionFeature r2 = new FunctionFeatureImpl(r1);
     return r2; 
   } 
   public ComponentGeomList geom()
   { 
     VelteLix.ComponentGeomList r1 = r.geom(); 
     FenteVo.ComponentGeomList r2 = new ComponentGeomListImpl(r1);
     return r2; 
   } 
   public GeomSequence get_geom(string tag)
   { 
     VelteLix.GeomSequence r1 = r.geom(tag); 
     FenteVo.GeomSequence r2 = new GeomSequenceImpl(r1);
     return r2; 
   } 
   public string[] get_geometryCoord()
   { 
     return r.geometryCoord(); 
   } 
   /// <summary>
   /// coord is declared ref but is never reassigned here. The same array is handed to r, and the
   /// caller's variable still refers to it afterwards. materialCoord, meshCoord and spatialCoord
   /// below follow the same rule.
   /// </summary>
   public ModelNode geometryCoord(ref string[] coord)
   { 
     VelteLix.ModelNode r1 = r.geometryCoord(coord); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   /// <summary>
   /// massProp and probe both yield probe features, so both wrap with ComponentProbeFeatureListImpl
   /// for the list and ProbeFeatureImpl for a single entry.
   /// </summary>
   public ComponentProbeFeatureList massProp()
   { 
     VelteLix.ComponentProbeFeatureList r1 = r.massProp(); 
     FenteVo.ComponentProbeFeatureList r2 = new ComponentProbeFeatureListImpl(r1);
     return r2; 
   } 
   public ProbeFeature get_massProp(string tag)
   { 
     VelteLix.ProbeFeature r1 = r.massProp(tag); 
     FenteVo.ProbeFeature r2 = new ProbeFeatureImpl(r1);
     return r2; 
   } 
   public ComponentMaterialList material()
   { 
     VelteLix.ComponentMaterialList r1 = r.material(); 
     FenteVo.ComponentMaterialList r2 = new ComponentMaterialListImpl(r1);
     return r2; 
   } 
   public Material get_material(string tag)
   { 
     VelteLix.Material r1 = r.material(tag); 
     FenteVo.Material r2 = new MaterialImpl(r1);
     return r2; 
   } 
   public string[] get_materialCoord()
   { 
     return r.materialCoord(); 
   } 
   public ModelNode materialCoord(ref string[] coord)
   { 
     VelteLix.ModelNode r1 = r.materialCoord(coord); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public ComponentMeshList mesh()
   { 
     VelteLix.ComponentMeshList r1 = r.mesh(); 
     FenteVo.ComponentMeshList r2 = new ComponentMeshListImpl(r1);
     return r2; 
   } 
   public MeshSequence get_mesh(string tag)
   { 
     VelteLix.MeshSequence r1 = r.mesh(tag); 
     FenteVo.MeshSequence r2 = new MeshSequenceImpl(r1);
     return r2; 
   } 
   public string[] get_meshCoord()
   { 
     return r.meshCoord(); 
   } 
   public ModelNode meshCoord(ref string[] coord)
   { 
     VelteLix.ModelNode r1 = r.meshCoord(coord); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public ComponentMultiphysicsCouplingList multiphysics()
   { 
     // The inner types come from VelteLix.PhysicsPkg but are wrapped into the flat FenteVo
     // namespace, so COM callers never see the package split. get_physics below does the same.
     VelteLix.PhysicsPkg.ComponentMultiphysicsCouplingList r1 = r.multiphysics(); 
     FenteVo.ComponentMultiphysicsCouplingList r2 = new ComponentMultiphysicsCouplingListImpl(r1);
     return r2; 
   } 
   public MultiphysicsCoupling get_multiphysics(string tag)
   { 
     VelteLix.PhysicsPkg.MultiphysicsCoupling r1 = r.multiphysics(tag); 
     FenteVo.MultiphysicsCoupling r2 = new MultiphysicsCouplingImpl(r1);
     return r2; 
   } 
   public ComponentPairList pair()
   { 
     VelteLix.ComponentPairList r1 = r.pair(); 
     FenteVo.ComponentPairList r2 = new ComponentPairListImpl(r1);
     return r2; 
   } 
   public Pair get_pair(string tag)
   { 
     VelteLix.Pair r1 = r.pair(tag); 
     FenteVo.Pair r2 = new PairImpl(r1);
     return r2; 
   } 
   public ComponentPhysicsList physics()
   { 
     VelteLix.ComponentPhysicsList r1 = r.physics(); 
     FenteVo.ComponentPhysicsList r2 = new ComponentPhysicsListImpl(r1);
     return r2; 
   } 
   public Physics get_physics(string tag)
   { 
     VelteLix.PhysicsPkg.Physics r1 = r.physics(tag); 
     FenteVo.Physics r2 = new PhysicsImpl(r1);
     return r2; 
   } 
   public ComponentProbeFeatureList probe()
   { 
     VelteLix.ComponentProbeFeatureList r1 = r.probe(); 
     FenteVo.ComponentProbeFeatureList r2 = new ComponentProbeFeatureListImpl(r1);
     return r2; 
   } 
   public ProbeFeature get_probe(string tag)
   { 
     VelteLix.ProbeFeature r1 = r.probe(tag); 
     FenteVo.ProbeFeature r2 = new ProbeFeatureImpl(r1);
     return r2; 
   } 
   public ComponentSelectionList selection()
   { 
     VelteLix.ComponentSelectionList r1 = r.selection(); 
     FenteVo.ComponentSelectionList r2 = new ComponentSelectionListImpl(r1);
     return r2; 
   } 
   public SelectionFeature get_selection(string tag)
   { 
     VelteLix.SelectionFeature r1 = r.selection(tag); 
     FenteVo.SelectionFeature r2 = new SelectionFeatureImpl(r1);
     return r2; 
   } 
   public string get_sorder()
   { 
     return r.sorder(); 
   } 
   public ModelNode sorder(string sorder)
   { 
     VelteLix.ModelNode r1 = r.sorder(sorder); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public string[] get_spatialCoord()
   { 
     return r.spatialCoord(); 
   } 
   public ModelNode spatialCoord(ref string[] coord)
   { 
     VelteLix.ModelNode r1 = r.spatialCoord(coord); 
     FenteVo.ModelNode r2 = new ModelNodeImpl(r1);
     return r2; 
   } 
   public ComponentExprList variable()
   { 
     VelteLix.ComponentExprList r1 = r.variable(); 
     FenteVo.ComponentExprList r2 = new ComponentExprListImpl(r1);
     return r2; 
   } 
   public Expr get_variable(string tag)
   { 
     VelteLix.Expr r1 = r.variable(tag); 
     FenteVo.Expr r2 = new ExprImpl(r1);
     return r2; 
   } 
   public ComponentViewList view()
   { 
     VelteLix.ComponentViewList r1 = r.view(); 
     FenteVo.ComponentViewList r2 = new ComponentViewListImpl(r1);
     return r2; 
   } 
   public View get_view(string tag)
   { 
     VelteLix.View r1 = r.view(tag); 
     FenteVo.View r2 = new ViewImpl(r1);
     return r2; 
   } 
   /// <summary>
   /// From here on the members come from ModelEntity rather than ModelNode. Their setters return a
   /// ModelEntityImpl, not a ModelNodeImpl, so a COM caller chaining after them sees only the
   /// ModelEntity members.
   /// </summary>
   public ModelEntity active(bool flag)
   { 
     VelteLix.ModelEntity r1 = r.active(flag); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string get_author()
   { 
     return r.author(); 
   } 
   public ModelEntity author(string name)
   { 
     VelteLix.ModelEntity r1 = r.author(name); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string get_comments()
   { 
     return r.comments(); 
   } 
   public ModelEntity comments(string comment)
   { 
     VelteLix.ModelEntity r1 = r.comments(comment); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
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
   /// Missing selects r.docMarker() and a string selects r.docMarker(string). Any other value, null
   /// included because null is not a string, throws ArgumentException. For example, docMarker()
   /// forwards with no argument, while docMarker(5) throws.
   /// </summary>
   public string docMarker([Optional] object o1)
   {
     if (o1 is Missing)
     {
       return r.docMarker(); 
     }
     if (o1 is string)
     {
       return r.docMarker((string)((string)o1)); 
     }
     throw new System.ArgumentException(String.Format("Invalid argument type for function: ModelNode.docMarker"));
   } 
   /// <summary>
   /// This uses the same dispatch as docMarker: Missing calls r.help(), a string calls
   /// r.help(string), and any other type throws ArgumentException.
   /// </summary>
   public string help([Optional] object o1)
   {
     if (o1 is Missing)
     {
       return r.help(); 
     }
     if (o1 is string)
     {
       return r.help((string)((string)o1)); 
     }
     throw new System.ArgumentException(String.Format("Invalid argument type for function: ModelNode.help"));
   } 
   public string icon()
   { 
     return r.icon(); 
   } 
   public bool isActive()
   { 
     return r.isActive(); 
   } 
   public string get_label()
   { 
     return r.label(); 
   } 
   public ModelEntity label(string label)
   { 
     VelteLix.ModelEntity r1 = r.label(label); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string lastModifiedBy()
   { 
     return r.lastModifiedBy(); 
   } 
   public string get_model()
   { 
     return r.model(); 
   } 
   public ModelEntity model(string modelTag)
   { 
     VelteLix.ModelEntity r1 = r.model(modelTag); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public string get_name()
   { 
     return r.name(); 
   } 
   public ModelEntity name(string arg0)
   { 
     VelteLix.ModelEntity r1 = r.name(arg0); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public ModelEntity resetAuthor(string name)
   { 
     VelteLix.ModelEntity r1 = r.resetAuthor(name); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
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
     VelteLix.ModelEntity r1 = r.tag(tag); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 
   public long timeCreated()
   { 
     return r.timeCreated(); 
   } 
   public long timeModified()
   { 
     return r.timeModified(); 
   } 
   public string get_version()
   { 
     return r.version(); 
   } 
   public ModelEntity version(string version)
   { 
     VelteLix.ModelEntity r1 = r.version(version); 
     FenteVo.ModelEntity r2 = new ModelEntityImpl(r1);
     return r2; 
   } 

   public override string ToString()
   {
     return r.ToString(); 
   } 

   /// <summary>
   /// Hashing and equality both defer to r and so stay consistent with each other. Two distinct
   /// ModelNodeImpl wrappers around equal nodes hash alike and compare equal, which matters because
   /// every call above returns a new wrapper.
   /// </summary>
   public override int GetHashCode()
   {
     return r.GetHashCode(); 
   } 

   public override bool Equals(object obj)
   {
     // An object of any other type, null included, yields false without consulting r, even a
     // wrapper of another class around the same inner object.
     ModelNodeImpl impl = obj as ModelNodeImpl; 
     if (impl == null)
     {
       return false; 
     }
     return r.Equals(impl.r); 
   } 
   /// <summary>
   /// Whatever kind of container r returns, the caller gets it only through the
   /// PrimitiveModelEntity interface.
   /// </summary>
   public PrimitiveModelEntity getContainer()
   { 
     VelteLix.PrimitiveModelEntity r1 = r.getContainer(); 
     FenteVo.PrimitiveModelEntity r2 = new PrimitiveModelEntityImpl(r1);
     return r2; 
   } 
   public string getDisplayString()
   { 
     return r.getDisplayString(); 
   } 

 } 

} 
