/*
 * Exposes a toolkit model object to COM clients by holding it and forwarding each call to it.
 * Every call that returns a toolkit object wraps the result in a new matching wrapper from this
 * namespace, so callers never handle VelteLix types directly. Members shared with model entities
 * and primitive entities are reached by casting the held object to those toolkit types at call
 * time, so a held object lacking that type fails only when such a member is called. Equality and
 * hashing defer to the held object, so two separate wrappers of one toolkit object compare equal.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients see only the
    /// members of the implemented AbstractModel interface and not the public members of this class
    /// itself.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class AbstractModelImpl : AbstractModel
    {
        /// <summary>
        /// The wrapped toolkit model. It is set once in the constructor and never reassigned, so
        /// every member forwards to the same object; a null is not rejected there, and each member
        /// then throws NullReferenceException when it dereferences it.
        /// </summary>
        private VelteLix.AbstractModel r;

        /// <summary>
        /// Internal, so only code in this assembly can wrap a toolkit object; COM clients get
        /// instances only as return values from other wrappers.
        /// </summary>
        internal AbstractModelImpl(VelteLix.AbstractModel r) 
        {
            this.r = r;
        }

        /// <summary>
        /// The parameterless form returns a UnitSystem wrapper, while get_baseSystem with a name
        /// returns a whole AbstractModel wrapper, because the two toolkit overloads differ in
        /// return type.
        /// </summary>
        public UnitSystem baseSystem()
        {
            VelteLix.UnitSystem r1 = r.baseSystem();
    	    UnitSystem r2 = (UnitSystem) new UnitSystemImpl(r1);
            return r2;
        }
    
        public AbstractModel get_baseSystem(string name)
        {
            VelteLix.AbstractModel r1 = r.baseSystem(name);
    	    AbstractModel r2 = (AbstractModel) new AbstractModelImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// The member pairs from here on follow one pattern: the parameterless form wraps the whole
        /// toolkit list, and the get_ form passes a tag to the toolkit and wraps the single item it
        /// returns. Nothing is cached, so each call builds a fresh wrapper, and two calls with the
        /// same tag give distinct wrapper objects that are equal only through Equals.
        /// </summary>
        public CoordsysList coordSystem()
        {
            VelteLix.CoordsysList r1 = r.coordSystem();
    	    CoordsysList r2 = (CoordsysList) new CoordsysListImpl(r1);
            return r2;
        }
    
        public Coordsys get_coordSystem(string tag)
        {
            VelteLix.Coordsys r1 = r.coordSystem(tag);
    	    Coordsys r2 = (Coordsys) new CoordsysImpl(r1);
            return r2;
        }
    
        public CplList cpl()
        {
            VelteLix.CplList r1 = r.cpl();
    	    CplList r2 = (CplList) new CplListImpl(r1);
            return r2;
        }
    
        public Cpl get_cpl(string tag)
        {
            VelteLix.Cpl r1 = r.cpl(tag);
    	    Cpl r2 = (Cpl) new CplImpl(r1);
            return r2;
        }
    
        public ExtraDimList extraDim()
        {
            VelteLix.ExtraDimList r1 = r.extraDim();
    	    ExtraDimList r2 = (ExtraDimList) new ExtraDimListImpl(r1);
            return r2;
        }
    
        public ExtraDimFeature get_extraDim(string tag)
        {
            VelteLix.ExtraDimFeature r1 = r.extraDim(tag);
    	    ExtraDimFeature r2 = (ExtraDimFeature) new ExtraDimFeatureImpl(r1);
            return r2;
        }
    
        public FunctionFeatureList func()
        {
            VelteLix.FunctionFeatureList r1 = r.func();
    	    FunctionFeatureList r2 = (FunctionFeatureList) new FunctionFeatureListImpl(r1);
            return r2;
        }
    
        public FunctionFeature get_func(string tag)
        {
            VelteLix.FunctionFeature r1 = r.func(tag);
    	    FunctionFeature r2 = (FunctionFeature) new FunctionFeatureImpl(r1);
            return r2;
        }
    
        public GeomList geom()
        {
            VelteLix.GeomList r1 = r.geom();
    	    GeomList r2 = (GeomList) new GeomListImpl(r1);
            return r2;
        }
    
        public GeomSequence get_geom(string tag)
        {
            VelteLix.GeomSequence r1 = r.geom(tag);
    	    GeomSequence r2 = (GeomSequence) new GeomSequenceImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// massProp and probe both use the ProbeFeatureList and ProbeFeature wrappers but reach
        /// different toolkit members, so the wrapper type alone does not tell which collection a
        /// result came from.
        /// </summary>
        public ProbeFeatureList massProp()
        {
            VelteLix.ProbeFeatureList r1 = r.massProp();
    	    ProbeFeatureList r2 = (ProbeFeatureList) new ProbeFeatureListImpl(r1);
            return r2;
        }
    
        public ProbeFeature get_massProp(string tag)
        {
            VelteLix.ProbeFeature r1 = r.massProp(tag);
    	    ProbeFeature r2 = (ProbeFeature) new ProbeFeatureImpl(r1);
            return r2;
        }
    
        public MaterialList material()
        {
            VelteLix.MaterialList r1 = r.material();
    	    MaterialList r2 = (MaterialList) new MaterialListImpl(r1);
            return r2;
        }
    
        public Material get_material(string tag)
        {
            VelteLix.Material r1 = r.material(tag);
    	    Material r2 = (Material) new MaterialImpl(r1);
            return r2;
        }
    
        public MeshList mesh()
        {
            VelteLix.MeshList r1 = r.mesh();
    	    MeshList r2 = (MeshList) new MeshListImpl(r1);
            return r2;
        }
    
        public MeshSequence get_mesh(string tag)
        {
            VelteLix.MeshSequence r1 = r.mesh(tag);
    	    MeshSequence r2 = (MeshSequence) new MeshSequenceImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// Multiphysics types live under VelteLix.PhysicsPkg, unlike most other lists here.
        /// </summary>
        public MultiphysicsCouplingList multiphysics()
        {
            VelteLix.PhysicsPkg.MultiphysicsCouplingList r1 = r.multiphysics();
    	    MultiphysicsCouplingList r2 = (MultiphysicsCouplingList) new MultiphysicsCouplingListImpl(r1);
            return r2;
        }
    
        public MultiphysicsCoupling get_multiphysics(string tag)
        {
            VelteLix.PhysicsPkg.MultiphysicsCoupling r1 = r.multiphysics(tag);
    	    MultiphysicsCoupling r2 = (MultiphysicsCoupling) new MultiphysicsCouplingImpl(r1);
            return r2;
        }
    
        public PairList pair()
        {
            VelteLix.PairList r1 = r.pair();
    	    PairList r2 = (PairList) new PairListImpl(r1);
            return r2;
        }
    
        public Pair get_pair(string tag)
        {
            VelteLix.Pair r1 = r.pair(tag);
    	    Pair r2 = (Pair) new PairImpl(r1);
            return r2;
        }
    
        public PhysicsList physics()
        {
            VelteLix.PhysicsList r1 = r.physics();
    	    PhysicsList r2 = (PhysicsList) new PhysicsListImpl(r1);
            return r2;
        }
    
        public Physics get_physics(string tag)
        {
            // Physics features also come from VelteLix.PhysicsPkg, while the physics list comes
            // from VelteLix directly.
            VelteLix.PhysicsPkg.Physics r1 = r.physics(tag);
    	    Physics r2 = (Physics) new PhysicsImpl(r1);
            return r2;
        }
    
        public ProbeFeatureList probe()
        {
            VelteLix.ProbeFeatureList r1 = r.probe();
    	    ProbeFeatureList r2 = (ProbeFeatureList) new ProbeFeatureListImpl(r1);
            return r2;
        }
    
        public ProbeFeature get_probe(string tag)
        {
            VelteLix.ProbeFeature r1 = r.probe(tag);
    	    ProbeFeature r2 = (ProbeFeature) new ProbeFeatureImpl(r1);
            return r2;
        }
    
        public SelectionList selection()
        {
            VelteLix.SelectionList r1 = r.selection();
    	    SelectionList r2 = (SelectionList) new SelectionListImpl(r1);
            return r2;
        }
    
        public SelectionFeature get_selection(string tag)
        {
            VelteLix.SelectionFeature r1 = r.selection(tag);
    	    SelectionFeature r2 = (SelectionFeature) new SelectionFeatureImpl(r1);
            return r2;
        }
    
        public ExprList variable()
        {
            VelteLix.ExprList r1 = r.variable();
    	    ExprList r2 = (ExprList) new ExprListImpl(r1);
            return r2;
        }
    
        public Expr get_variable(string tag)
        {
            VelteLix.Expr r1 = r.variable(tag);
    	    Expr r2 = (Expr) new ExprImpl(r1);
            return r2;
        }
    
        public ViewList view()
        {
            VelteLix.ViewList r1 = r.view();
    	    ViewList r2 = (ViewList) new ViewListImpl(r1);
            return r2;
        }
    
        public View get_view(string tag)
        {
            VelteLix.View r1 = r.view(tag);
    	    View r2 = (View) new ViewImpl(r1);
            return r2;
        }
    
        public ModelEntity active(bool flag)
        {
            // The ModelEntity members are reached by casting the wrapped object to
            // VelteLix.ModelEntity. The returned entity is wrapped as a plain ModelEntity, so the
            // caller loses the AbstractModel-specific members on the result.
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).active(flag);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// Property-style pairs work like this: get_author reads the value from the toolkit, while
        /// author(name) forwards the new value and wraps whatever entity the toolkit returns, so
        /// further ModelEntity calls can be made on that result.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity) r).author();
        }
    
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).author(name);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string get_comments()
        {
            return ((VelteLix.ModelEntity) r).comments();
        }
    
        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).comments(comment);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity) r).dateCreated();
        }
    
        public string dateModified()
        {
            return ((VelteLix.ModelEntity) r).dateModified();
        }
    
        /// <summary>
        /// COM or late-bound callers that omit the optional argument pass
        /// System.Reflection.Missing, which selects the parameterless toolkit overload, and a
        /// string selects the one-argument overload. Any other value, null included, reaches the
        /// throw; for example, docMarker(5) raises ArgumentException without calling the toolkit.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return((VelteLix.ModelEntity) r).docMarker();
            }
            if (o1 is string)
            {
                return((VelteLix.ModelEntity) r).docMarker((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: AbstractModel.docMarker");
        }
    
        /// <summary>
        /// Dispatches the same way as docMarker: Missing calls help(), a string calls help(string),
        /// and anything else, including null, throws ArgumentException.
        /// </summary>
        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return((VelteLix.ModelEntity) r).help();
            }
            if (o1 is string)
            {
                return((VelteLix.ModelEntity) r).help((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: AbstractModel.help");
        }
    
        public string icon()
        {
            return ((VelteLix.ModelEntity) r).icon();
        }
    
        public bool isActive()
        {
            return ((VelteLix.ModelEntity) r).isActive();
        }
    
        public string get_label()
        {
            return ((VelteLix.ModelEntity) r).label();
        }
    
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).label(label);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity) r).lastModifiedBy();
        }
    
        public string get_model()
        {
            return ((VelteLix.ModelEntity) r).model();
        }
    
        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).model(modelTag);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string get_name()
        {
            return ((VelteLix.ModelEntity) r).name();
        }
    
        public ModelEntity name(string name)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).name(name);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).resetAuthor(name);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string scope()
        {
            return ((VelteLix.ModelEntity) r).scope();
        }
    
        public string get_tag()
        {
            return ((VelteLix.ModelEntity) r).tag();
        }
    
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).tag(tag);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// The wrapper passes the toolkit's long through unchanged and does no conversion between
        /// these values and the date strings above.
        /// </summary>
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity) r).timeCreated();
        }
    
        public long timeModified()
        {
            return ((VelteLix.ModelEntity) r).timeModified();
        }
    
        public string get_version()
        {
            return ((VelteLix.ModelEntity) r).version();
        }
    
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).version(version);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// ToString, GetHashCode and Equals all defer to the wrapped object, which keeps hashing
        /// and equality consistent across the many wrappers created for one toolkit object.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }
    
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
    
        public override bool Equals(object obj)
        {
            // The as cast yields null both for a null argument and for any other wrapper type, so
            // an AbstractSelectionImpl around the same toolkit object still compares unequal here.
            AbstractModelImpl other = obj as AbstractModelImpl;
            if (other == null)
            {
                return false;
            }
            return r.Equals(other.r);
        }
    
        /// <summary>
        /// Casts to VelteLix.PrimitiveModelEntity. If the wrapped object is not one, the cast
        /// throws InvalidCastException before the toolkit is called.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity r1 = ((VelteLix.PrimitiveModelEntity) r).getContainer();
    	    PrimitiveModelEntity r2 = (PrimitiveModelEntity) new PrimitiveModelEntityImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// Uses the same cast as getContainer, so it also throws InvalidCastException when the
        /// wrapped object is not a VelteLix.PrimitiveModelEntity.
        /// </summary>
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity) r).getDisplayString();
        }
    
    }
}
