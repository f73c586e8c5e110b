using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
namespace FenteVo
{
    //
    // This file contains the definition for the following Rennetor interface : 
	// MeshSelection
    //
    // For the purpose of interoperability with COM and VBA, it was necessary to flatten
    // out the Rennetor class hierarchy.  The net result is that each class now
    // contains one single copy of each method or symbol in the Rennetor SDK.  The copy
    // consists of the method described by the original Rennetor VBA SDK and a copy
    // of each version of the method described by the original Java SDK.
    //
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class MeshSelectionImpl : MeshSelection
    {
		// Impl of MeshSelectionImpl
		private VelteLix.MeshSelection r;
		/// <summary>
		/// The wrapped object is kept as given, with no null check. Every method below forwards to
		/// it, so a null here fails only on first use.
		/// </summary>
		internal MeshSelectionImpl(VelteLix.MeshSelection r){
			this.r = r;
		}

		// JNI OVERLOAD 0, bool
		// C# OVERLOAD 0, bool
		// boolean isRemaining()
		// VBA isRemaining
		// (Source: ModelEntity)
		public bool isRemaining(){
			// The methods in this class forward to r. Any object r returns is wrapped in a new
			// Impl, so callers never hold a VelteLix object directly.
			return r.isRemaining();
		}
		// JNI OVERLOAD 1, string
		// C# OVERLOAD 0, string
		// String mesh()
		// JNI OVERLOAD 0, void
		// C# OVERLOAD 0, void
		// void set(int[])
		// VBA set(_int[])
		// (Source: AbstractSelection)
		public string get_mesh(){
			return r.mesh();
		}
		// JNI OVERLOAD 2, MeshSelection
		// C# OVERLOAD 1, MeshSelection
		// MeshSelection mesh(String name)
		// VBA Mesh(_string)
		// (Source: MeshSelection)
		public MeshSelection mesh(string tag){
			// Each call returns a fresh MeshSelectionImpl, even when r returns the same underlying
			// selection. Identity comparison between wrappers is therefore meaningless; Equals
			// compares the wrapped objects instead.
			VelteLix.MeshSelection wr = r.mesh(tag);
			MeshSelection nr = new MeshSelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, void
		// C# OVERLOAD 0, void
		// void remaining()
		// VBA remaining
		// (Source: ModelEntity)
		public void remaining(){
			r.remaining();
		}
		// JNI OVERLOAD 0, null
		// AUTO-CREATE of named property.
		// JNI OVERLOAD 0, string
		// C# OVERLOAD 0, string
		// String named()
		// VBA named
		// (Source: LocalSelection)
		public string get_named(){
			// The explicit cast throws InvalidCastException if the wrapped selection does not also
			// implement LocalSelection. No fallback is attempted.
			return ((VelteLix.LocalSelection)r).named();
		}
		// JNI OVERLOAD 0, LocalSelection
		// C# OVERLOAD 0, LocalSelection
		// LocalSelection named(String selTag)
		// VBA named(_string)
		// (Source: LocalSelection)
		public LocalSelection named(string selTag){
			// The result is wrapped as LocalSelectionImpl, so the caller gets the LocalSelection
			// interface rather than this MeshSelection wrapper.
			VelteLix.LocalSelection wr = ((VelteLix.LocalSelection)r).named(selTag);
			LocalSelection nr = new LocalSelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, Selection
		// C# OVERLOAD 0, Selection
		// Selection add(int[] entities)
		// VBA add(ref _int[])
		// (Source: Selection)
		public Selection add(ref int[] entities){
			// The array is passed by ref so VBA can hand over its array. The wrapper neither reads
			// nor replaces it; it forwards it as is.
			VelteLix.Selection wr = ((VelteLix.Selection)r).add(entities);
			Selection nr = new SelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, Selection
		// C# OVERLOAD 0, Selection
		// Selection all()
		// VBA all
		// (Source: Selection)
		public Selection all(){
			// The returned selection is wrapped as a plain SelectionImpl. MeshSelection-only
			// members are not reachable through the result.
			VelteLix.Selection wr = ((VelteLix.Selection)r).all();
			Selection nr = new SelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, Selection
		// C# OVERLOAD 0, Selection
		// Selection allGeom()
		// VBA allGeom
		// (Source: Selection)
		public Selection allGeom(){
			VelteLix.Selection wr = ((VelteLix.Selection)r).allGeom();
			Selection nr = new SelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, Selection
		// C# OVERLOAD 0, Selection
		// Selection allVoids()
		// VBA allVoids
		// (Source: Selection)
		public Selection allVoids(){
			VelteLix.Selection wr = ((VelteLix.Selection)r).allVoids();
			Selection nr = new SelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 9, int[]
		// C# OVERLOAD 0, int[]
		// int[] entities(int dim)
		// VBA entities(_int)
		// (Source: Selection)
		// JNI OVERLOAD 3, int[]
		// C# OVERLOAD 1, int[]
		// int[] entities(int meshId, int dim)
		// VBA entities(_int, _int)
		// (Source: MeshSelection)
		// JNI OVERLOAD 10, int[]
		// C# OVERLOAD 2, int[]
		// int[] entities(String type, int dim)
		// VBA entities(_string, _int)
		// (Source: AbstractSelection)
		public int[] entities([Optional] object o1, [Optional] object o2){
			// Dispatch rule: an Int32 or Int16 first argument selects the one-argument overload
			// only when the second argument is omitted. Two integers (meshId, dim) have no
			// overload in VelteLix and fall through to the exception.
			if((o1 is Int32 || o1 is Int16) && o2 is System.Reflection.Missing)
				return ((VelteLix.Selection)r).entities(System.Convert.ToInt32(o1));
			// A string followed by an Int32 or Int16 goes to the AbstractSelection overload. The
			// short is widened with Convert.ToInt32, so for example ("boundary"-style type, 2)
			// becomes (type, 2).
			if(o1 is string && (o2 is Int32 || o2 is Int16))
				return ((VelteLix.AbstractSelection)r).entities((string)o1, System.Convert.ToInt32(o2));
			// Reached for an omitted first argument, a null argument (null matches no "is" test),
			// or any other type combination, such as a double dimension.
			throw new System.ArgumentException("Invalid argument type for function: MeshSelection.entities");
		}
		// JNI OVERLOAD 1, null
		// AUTO-CREATE of geom property.
		// JNI OVERLOAD 1, string
		// C# OVERLOAD 0, string
		// String geom()
		// VBA geom
		// (Source: AbstractSelection)
		public string get_geom(){
			// Reading the geom property goes through the AbstractSelection cast. An object lacking
			// that interface throws InvalidCastException.
			return ((VelteLix.AbstractSelection)r).geom();
		}
		// JNI OVERLOAD 11, Selection
		// C# OVERLOAD 1, Selection
		// Selection geom(String type)
		// VBA geom(_string)
		// (Source: AbstractSelection)
		// JNI OVERLOAD 5, Selection
		// C# OVERLOAD 2, Selection
		// Selection geom(int meshId)
		// VBA geom(_int)
		// (Source: MeshSelection)
		// JNI OVERLOAD 12, Selection
		// C# OVERLOAD 3, Selection
		// Selection geom(String type, int dim)
		// VBA geom(_string, _int)
		// (Source: AbstractSelection)
		// JNI OVERLOAD 13, Selection
		// C# OVERLOAD 4, Selection
		// Selection geom(String type, int meshId, int dim, String[] excluding)
		// VBA geom(_string, _int, _int,String[])
		// (Source: AbstractSelection)
		public Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4){
			// Each branch requires the trailing arguments to be System.Reflection.Missing, which
			// is what COM passes for an omitted optional. The argument count therefore picks the
			// overload exactly.
			if(o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing){
				VelteLix.Selection wr = ((VelteLix.Selection)r).geom((string)o1);
				Selection nr = new SelectionImpl(wr);
				return nr;
			}
			// A single integer goes to geom(int). Int16 is accepted because VBA Integer arrives as
			// a 16-bit value, and it is widened before the call.
			if((o1 is Int32 || o1 is Int16) && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing){
				VelteLix.Selection wr = ((VelteLix.Selection)r).geom(System.Convert.ToInt32(o1));
				Selection nr = new SelectionImpl(wr);
				return nr;
			}
			// A string plus one integer selects geom(type, dim). A third or fourth argument that
			// is present makes this branch fail.
			if(o1 is string && (o2 is Int32 || o2 is Int16) && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing){
				VelteLix.Selection wr = ((VelteLix.Selection)r).geom((string)o1, System.Convert.ToInt32(o2));
				Selection nr = new SelectionImpl(wr);
				return nr;
			}
			// The four-argument form needs o4 to be an actual string[]. A null or an object[] from
			// VBA does not match and falls through to the exception.
			if(o1 is string && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16) && o4 is string[]){
				VelteLix.Selection wr = ((VelteLix.Selection)r).geom((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string[])o4);
				Selection nr = new SelectionImpl(wr);
				return nr;
			}
			// Reached for no arguments at all, for argument gaps, and for any shape other than the
			// four above.
			throw new System.ArgumentException("Invalid argument type for function: MeshSelection.geom");
		}
		// JNI OVERLOAD 0, Selection
		// C# OVERLOAD 0, Selection
		// Selection global()
		// VBA global
		// (Source: MeshSelection)
		// JNI OVERLOAD 10, Selection
		// C# OVERLOAD 1, Selection
		// Selection global(boolean arg1)
		// VBA global(_boolean)
		// (Source: Selection)
		public Selection global(){
			// Only the parameterless form is exposed. The result is wrapped as SelectionImpl.
			VelteLix.Selection wr = ((VelteLix.Selection)r).global();
			Selection nr = new SelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 1, Selection
		// C# OVERLOAD 0, Selection
		// Selection inherit(boolean flag)
		// VBA inherit(_boolean)
		// (Source: Selection)
		public Selection inherit(bool flag){
			// The flag is forwarded unchanged. The returned Selection is a new wrapper, not this
			// instance.
			VelteLix.Selection wr = ((VelteLix.Selection)r).inherit(flag);
			Selection nr = new SelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 2, int
		// C# OVERLOAD 0, int
		// int inputDimension()
		// VBA inputDimension
		// (Source: Selection)
		public int inputDimension(){
			return ((VelteLix.Selection)r).inputDimension();
		}
		// JNI OVERLOAD 3, int[]
		// C# OVERLOAD 0, int[]
		// int[] inputEntities()
		// VBA inputEntities
		// (Source: Selection)
		public int[] inputEntities(){
			return ((VelteLix.Selection)r).inputEntities();
		}
		// JNI OVERLOAD 7, int[]
		// C# OVERLOAD 0, int[]
		// int[] interiorEntities(int dim)
		// VBA interiorEntities(_int)
		// (Source: Selection)
		// JNI OVERLOAD 12, int[]
		// C# OVERLOAD 1, int[]
		// int[] interiorEntities(int meshId, int dim)
		// VBA interiorEntities(_int, _int)
		// (Source: MeshSelection)
		public int[] interiorEntities([Optional] object o1){
			// Only a single Int32 or Int16 argument is accepted, and it is widened to int.
			// Omitted, null or other types throw below.
			if(o1 is Int32 || o1 is Int16)
				return ((VelteLix.Selection)r).interiorEntities(System.Convert.ToInt32(o1));
			if(o1 is Int32 || o1 is Int16)
				return ((VelteLix.Selection)r).interiorEntities(System.Convert.ToInt32(o1));
			throw new System.ArgumentException("Invalid argument type for function: MeshSelection.interiorEntities");
		}
		// JNI OVERLOAD 4, bool
		// C# OVERLOAD 0, bool
		// boolean isGeom()
		// VBA isGeom
		// (Source: Selection)
		public bool isGeom(){
			return ((VelteLix.Selection)r).isGeom();
		}
		// JNI OVERLOAD 5, bool
		// C# OVERLOAD 0, bool
		// boolean isGlobal()
		// VBA isGlobal
		// (Source: Selection)
		public bool isGlobal(){
			return ((VelteLix.Selection)r).isGlobal();
		}
		// JNI OVERLOAD 6, bool
		// C# OVERLOAD 0, bool
		// boolean isInheriting()
		// VBA isInheriting
		// (Source: Selection)
		public bool isInheriting(){
			return ((VelteLix.Selection)r).isInheriting();
		}
		// JNI OVERLOAD 0, Selection
		// C# OVERLOAD 0, Selection
		// Selection remove(int[] entities)
		// VBA remove(ref _int[])
		// (Source: Selection)
		public Selection remove(ref int[] entities){
			// Like add, the ref array is only forwarded; the wrapper does not alter it.
			VelteLix.Selection wr = ((VelteLix.Selection)r).remove(entities);
			Selection nr = new SelectionImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, void
		// C# OVERLOAD 0, void
		// void set(int[] arg0)
		// VBA set(ref _int[])
		// (Source: Selection)
		public void set(ref int[] entities){
			((VelteLix.Selection)r).set(entities);
		}
		// JNI OVERLOAD 13, int[]
		// C# OVERLOAD 0, int[]
		// int[] dimension()
		// VBA dimension
		// (Source: AbstractSelection)
		public int[] dimension(){
			return ((VelteLix.AbstractSelection)r).dimension();
		}
		// JNI OVERLOAD 14, String[]
		// C# OVERLOAD 0, String[]
		// String[] objects()
		// VBA objects
		// (Source: AbstractSelection)
		public string[] objects(){
			return ((VelteLix.AbstractSelection)r).objects();
		}
		// JNI OVERLOAD 4, ModelEntity
		// C# OVERLOAD 0, ModelEntity
		// ModelEntity active(boolean flag)
		// VBA active(_boolean)
		// (Source: ModelEntity)
		public ModelEntity active(bool flag){
			// The result is wrapped as ModelEntityImpl. Chained calls on it see only ModelEntity
			// members, not selection members.
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 5, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of author property.
		// JNI OVERLOAD 5, string
		// C# OVERLOAD 0, string
		// String author()
		// VBA author
		// (Source: ModelEntity)
		public string get_author(){
			return ((VelteLix.ModelEntity)r).author();
		}
		// JNI OVERLOAD 6, ModelEntity
		// C# OVERLOAD 0, ModelEntity
		// ModelEntity author(String name)
		// VBA author(_string)
		// (Source: ModelEntity)
		public ModelEntity author(string name){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 7, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of comments property.
		// JNI OVERLOAD 7, string
		// C# OVERLOAD 0, string
		// String comments()
		// VBA comments
		// (Source: ModelEntity)
		public string get_comments(){
			return ((VelteLix.ModelEntity)r).comments();
		}
		// JNI OVERLOAD 8, ModelEntity
		// C# OVERLOAD 0, ModelEntity
		// ModelEntity comments(String comment)
		// VBA comments(_string)
		// (Source: ModelEntity)
		public ModelEntity comments(string comment){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 9, string
		// C# OVERLOAD 0, string
		// String dateCreated()
		// VBA dateCreated
		// (Source: ModelEntity)
		public string dateCreated(){
			return ((VelteLix.ModelEntity)r).dateCreated();
		}
		// JNI OVERLOAD 10, string
		// C# OVERLOAD 0, string
		// String dateModified()
		// VBA dateModified
		// (Source: ModelEntity)
		public string dateModified(){
			return ((VelteLix.ModelEntity)r).dateModified();
		}
		// JNI OVERLOAD 11, string
		// C# OVERLOAD 0, string
		// String docMarker()
		// VBA docMarker
		// (Source: ModelEntity)
		// JNI OVERLOAD 12, string
		// C# OVERLOAD 1, string
		// String docMarker(String category)
		// VBA docMarker(_string)
		// (Source: ModelEntity)
		public string docMarker([Optional] object o1){
			// Missing means the COM caller omitted the argument, so the no-argument overload is
			// used. An explicit null is not Missing and is not a string, so it throws.
			if(o1 is System.Reflection.Missing)
				return ((VelteLix.ModelEntity)r).docMarker();
			if(o1 is string)
				return ((VelteLix.ModelEntity)r).docMarker((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSelection.docMarker");
		}
		// JNI OVERLOAD 13, string
		// C# OVERLOAD 0, string
		// String help()
		// VBA help
		// (Source: ModelEntity)
		// JNI OVERLOAD 14, string
		// C# OVERLOAD 1, string
		// String help(String category)
		// VBA help(_string)
		// (Source: ModelEntity)
		public string help([Optional] object o1){
			// Same dispatch as docMarker: omitted selects help(), a string selects help(category),
			// and anything else throws.
			if(o1 is System.Reflection.Missing)
				return ((VelteLix.ModelEntity)r).help();
			if(o1 is string)
				return ((VelteLix.ModelEntity)r).help((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSelection.help");
		}
		// JNI OVERLOAD 15, string
		// C# OVERLOAD 0, string
		// String icon()
		// VBA icon
		// (Source: ModelEntity)
		public string icon(){
			return ((VelteLix.ModelEntity)r).icon();
		}
		// JNI OVERLOAD 16, bool
		// C# OVERLOAD 0, bool
		// boolean isActive()
		// VBA isActive
		// (Source: ModelEntity)
		public bool isActive(){
			return ((VelteLix.ModelEntity)r).isActive();
		}
		// JNI OVERLOAD 6, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of label property.
		// JNI OVERLOAD 17, string
		// C# OVERLOAD 0, string
		// String label()
		// VBA label
		// (Source: ModelEntity)
		public string get_label(){
			return ((VelteLix.ModelEntity)r).label();
		}
		// JNI OVERLOAD 18, void
		// C# OVERLOAD 0, void
		// void label(String label)
		// VBA label(_string)
		// (Source: ModelEntity)
		public ModelEntity label(string label){
			// Setters such as label, model, name, tag and version return a ModelEntityImpl wrapper
			// of whatever r returns, not this MeshSelectionImpl.
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 19, string
		// C# OVERLOAD 0, string
		// String lastModifiedBy()
		// VBA lastModifiedBy
		// (Source: ModelEntity)
		public string lastModifiedBy(){
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}
		// JNI OVERLOAD 7, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of model property.
		// JNI OVERLOAD 20, string
		// C# OVERLOAD 0, string
		// String model()
		// VBA model
		// (Source: ModelEntity)
		public string get_model(){
			return ((VelteLix.ModelEntity)r).model();
		}
		// JNI OVERLOAD 21, void
		// C# OVERLOAD 0, void
		// void model(String modelTag)
		// VBA model(_string)
		// (Source: ModelEntity)
		public ModelEntity model(string modelTag){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 8, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of name property.
		// JNI OVERLOAD 22, string
		// C# OVERLOAD 0, string
		// String name()
		// VBA name
		// (Source: ModelEntity)
		public string get_name(){
			return ((VelteLix.ModelEntity)r).name();
		}
		// JNI OVERLOAD 23, void
		// C# OVERLOAD 0, void
		// void name(String)
		// VBA name(_string)
		// (Source: ModelEntity)
		public ModelEntity name(string arg0){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 24, void
		// C# OVERLOAD 0, void
		// void resetAuthor(String name)
		// VBA resetAuthor(_string)
		// (Source: ModelEntity)
		public ModelEntity resetAuthor(string name){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 25, string
		// C# OVERLOAD 0, string
		// String scope()
		// VBA scope
		// (Source: ModelEntity)
		public string scope(){
			return ((VelteLix.ModelEntity)r).scope();
		}
		// JNI OVERLOAD 9, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of tag property.
		// JNI OVERLOAD 26, string
		// C# OVERLOAD 0, string
		// String tag()
		// VBA tag
		// (Source: ModelEntity)
		public string get_tag(){
			return ((VelteLix.ModelEntity)r).tag();
		}
		// JNI OVERLOAD 27, void
		// C# OVERLOAD 0, void
		// void tag(String tag)
		// VBA tag(_string)
		// (Source: ModelEntity)
		public ModelEntity tag(string tag){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 28, long
		// C# OVERLOAD 0, long
		// long timeCreated()
		// VBA timeCreated
		// (Source: ModelEntity)
		public long timeCreated(){
			return ((VelteLix.ModelEntity)r).timeCreated();
		}
		// JNI OVERLOAD 29, long
		// C# OVERLOAD 0, long
		// long timeModified()
		// VBA timeModified
		// (Source: ModelEntity)
		public long timeModified(){
			return ((VelteLix.ModelEntity)r).timeModified();
		}
		// JNI OVERLOAD 10, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of version property.
		// JNI OVERLOAD 30, string
		// C# OVERLOAD 0, string
		// String version()
		// VBA version
		// (Source: ModelEntity)
		public string get_version(){
			return ((VelteLix.ModelEntity)r).version();
		}
		// JNI OVERLOAD 31, void
		// C# OVERLOAD 0, void
		// void version(String version)
		// VBA version(_string)
		// (Source: ModelEntity)
		public ModelEntity version(string version){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, null
		// This special method is needed for AbstractCollection constructors
		// in order to keep the emulated _global_this references separate
		// when mixing instances in the same array.
		public override string ToString(){
			// The text comes from the wrapped object, so two wrappers of the same object print the
			// same.
			return r.ToString();
		}
		// JNI OVERLOAD 0, int
		// C# OVERLOAD 0, int
		// Make a _global_this reference dependent hash based on implementation object r.
		public override int GetHashCode(){
			// The hash comes from the wrapped object so that it agrees with Equals. Two wrappers
			// of one object land in the same hash bucket.
			return r.GetHashCode();
		}
		// JNI OVERLOAD 0, bool
		// C# OVERLOAD 0, bool
		// Override Object equals() to shallow compare emulated JS objects
		// Dont sweat the stupid cast, it's because we don't know the correct type
		public override bool Equals(object obj){
			// Only another MeshSelectionImpl can be equal. A SelectionImpl or ModelEntityImpl
			// wrapping the very same object still compares false.
			MeshSelectionImpl other = obj as MeshSelectionImpl;
			if(other == null) return false;
			// Equality is delegated to the wrapped objects, so fresh wrappers returned by separate
			// calls compare equal when they wrap equal objects.
			return r.Equals(other.r);
		}
		// JNI OVERLOAD 5, PrimitiveModelEntity
		// C# OVERLOAD 0, PrimitiveModelEntity
		// PrimitiveModelEntity getContainer()
		// VBA getContainer
		// (Source: PrimitiveModelEntity)
		public PrimitiveModelEntity getContainer(){
			// The cast throws InvalidCastException if the wrapped object is not a
			// PrimitiveModelEntity. The container is wrapped as PrimitiveModelEntityImpl.
			VelteLix.PrimitiveModelEntity wr = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity nr = new PrimitiveModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 6, String
		// C# OVERLOAD 0, String
		// String getDisplayString()
		// VBA getDisplayString
		// (Source: PrimitiveModelEntity)
		public string getDisplayString(){
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
