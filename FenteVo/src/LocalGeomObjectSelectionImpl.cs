/*
 * Wraps a VelteLix.LocalGeomObjectSelection for COM callers. Selection editing is exposed through
 * methods with optional object parameters, each of which picks a VelteLix overload by testing the
 * run-time types of its arguments in order. Selection calls go through casts to
 * VelteLix.GeomObjectSelection, geometry queries through VelteLix.AbstractSelection, and metadata
 * through ModelEntity and PrimitiveModelEntity. Every branch that returns a selection wraps the
 * result in a new GeomObjectSelectionImpl, so chained calls continue through the general
 * GeomObjectSelection interface rather than this local one. An argument a COM caller leaves out
 * arrives as System.Reflection.Missing, which is how shorter overloads are told apart from longer
 * ones. Inputs matching no branch throw ArgumentException.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo {
/// <summary>
/// ClassInterfaceType.None exposes only the LocalGeomObjectSelection interface members to COM, not
/// a generated class interface.
/// </summary>
[ComVisible(true), ClassInterfaceAttribute(ClassInterfaceType.None)]
public class LocalGeomObjectSelectionImpl : LocalGeomObjectSelection {
	
	/// <summary>
	/// The wrapped VelteLix selection. It is cast per call to GeomObjectSelection,
	/// AbstractSelection, ModelEntity or PrimitiveModelEntity depending on which member is
	/// forwarded.
	/// </summary>
	VelteLix.LocalGeomObjectSelection r;
	
	/// <summary>
	/// Internal, so only FenteVo code wraps a VelteLix selection. The reference is stored as given.
	/// </summary>
	internal LocalGeomObjectSelectionImpl(VelteLix.LocalGeomObjectSelection r) {
		this.r = r;
	}
	
	/// <summary>
	/// Branches are tested in order and the first match wins. A string array alone, with o2 and o3
	/// Missing, adds whole objects. A string with an int[] adds entities of one object. A string
	/// array with an int[,] adds per-object entities. Because the types are checked at run time, a
	/// COM caller passing a variant of the wrong element type falls through to the
	/// ArgumentException.
	/// </summary>
	public GeomObjectSelection add([Optional] object o1, [Optional] object o2, [Optional] object o3)
	{
		if (o1 is string[] && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).add((string[])o1)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string && o2 is int[] && o3 is System.Reflection.Missing) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).add((string)o1, (int[])o2)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string[] && o2 is int[,] && o3 is System.Reflection.Missing) {
			// The rectangular int[,] that COM marshals is passed through ConvertUtils.a2ja before
			// the call, instead of being handed to the VelteLix add overload directly.
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).add((string[])o1, ConvertUtils.a2ja((int[,])o2))  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string && o2 is int || o2 is short && o3 is int[]) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).add((string)o1, System.Convert.ToInt32(o2), (int[])o3)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.add");
		}
	}
	
	/// <summary>
	/// Accepts either one string or a string array. There is no Missing branch, so calling it with
	/// no argument, or with null, throws ArgumentException.
	/// </summary>
	public GeomObjectSelection all([Optional] object o1)
	{
		if (o1 is string) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).all((string)o1)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string[]) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).all((string[])o1)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.all");
		}
	}
	
	/// <summary>
	/// Dispatches like all: a string or a string array reaches the matching VelteLix clear
	/// overload, and anything else throws.
	/// </summary>
	public GeomObjectSelection clear([Optional] object o1)
	{
		if (o1 is string) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).clear((string)o1)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string[]) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).clear((string[])o1)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.clear");
		}
	}
	
	public int[] entities([Optional] object o1, [Optional] object o2)
	{
		if (o1 is string && o2 is int || o2 is short) {
			return ((VelteLix.GeomObjectSelection)r).entities((string)o1, System.Convert.ToInt32(o2));
		} else if (o1 is int || o1 is short && o2 is System.Reflection.Missing) {
			return ((VelteLix.AbstractSelection)r).entities(System.Convert.ToInt32(o1));
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.entities");
		}
	}
	
	/// <summary>
	/// With no argument, the parameterless init() is called. An int or short is widened with
	/// Convert.ToInt32, so a COM short such as 2 reaches init(2) as an int. Null or any other type
	/// throws.
	/// </summary>
	public GeomObjectSelection init([Optional] object o1)
	{
		if (o1 is System.Reflection.Missing) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).init()  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is int || o1 is short) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).init(System.Convert.ToInt32(o1))  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.init");
		}
	}
	
	/// <summary>
	/// Getter half of the named pair. It returns the VelteLix string unchanged.
	/// </summary>
	public string get_named() {
		return ((VelteLix.GeomObjectSelection)r).named();
	}
	
	/// <summary>
	/// Setter half of the named pair. It returns a new GeomObjectSelectionImpl around VelteLix's
	/// result rather than this local wrapper.
	/// </summary>
	public GeomObjectSelection named(string selTag)
	{
		VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).named(selTag)  ;
		GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
		return temp2  ;
	}
	
	/// <summary>
	/// Returns the string array from VelteLix with no conversion in this wrapper.
	/// </summary>
	public string[] objects()
	{
		return ((VelteLix.GeomObjectSelection)r).objects();
	}
	
	/// <summary>
	/// Mirrors add branch for branch with the same type tests and the same ConvertUtils.a2ja
	/// conversion for int[,]. The result is wrapped in a new GeomObjectSelectionImpl.
	/// </summary>
	public GeomObjectSelection remove([Optional] object o1, [Optional] object o2, [Optional] object o3)
	{
		if (o1 is string[] && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).remove((string[])o1)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string && o2 is int[] && o3 is System.Reflection.Missing) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).remove((string)o1, (int[])o2)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string[] && o2 is int[,] && o3 is System.Reflection.Missing) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).remove((string[])o1, ConvertUtils.a2ja((int[,])o2))  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string && o2 is int || o2 is short && o3 is int[]) {
			VelteLix.GeomObjectSelection temp1 = ((VelteLix.GeomObjectSelection)r).remove((string)o1, System.Convert.ToInt32(o2), (int[])o3)  ;
			GeomObjectSelection temp2 = new GeomObjectSelectionImpl(temp1)  ;
			return temp2  ;
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.remove");
		}
	}
	
	/// <summary>
	/// Returns nothing, unlike add and remove. Among its branches, a string array with both later
	/// arguments Missing sets whole objects. A string with an int[] sets entities of one object. A
	/// string array with an int[,] is converted through ConvertUtils.a2ja first. Branches are tried
	/// in the order written.
	/// </summary>
	public void set([Optional] object o1, [Optional] object o2, [Optional] object o3)
	{
		if (o1 is string[] && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
			((VelteLix.GeomObjectSelection)r).set((string[])o1);
		} else if ((o1 is string && o2 is int && !(o3 is int[])) || (o2 is short && o3 is System.Reflection.Missing)) {
			((VelteLix.GeomObjectSelection)r).set((string)o1, System.Convert.ToInt32(o2));
		} else if (o1 is string && o2 is int[] && o3 is System.Reflection.Missing) {
			((VelteLix.GeomObjectSelection)r).set((string)o1, (int[])o2);
		} else if (o1 is string[] && o2 is int[,] && o3 is System.Reflection.Missing) {
			((VelteLix.GeomObjectSelection)r).set((string[])o1, ConvertUtils.a2ja((int[,])o2));
		} else if (o1 is string && o2 is int || o2 is short && o3 is int[]) {
			((VelteLix.GeomObjectSelection)r).set((string)o1, System.Convert.ToInt32(o2), (int[])o3);
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.set");
		}
	}
	
	/// <summary>
	/// dimension, geom, interiorEntities and the is- queries are forwarded through
	/// AbstractSelection rather than GeomObjectSelection.
	/// </summary>
	public int[] dimension()
	{
		return ((VelteLix.AbstractSelection)r).dimension();
	}
	
	public string geom()
	{
		return ((VelteLix.AbstractSelection)r).geom();
	}
	
	/// <summary>
	/// dim is passed straight through. No range check is made in this wrapper.
	/// </summary>
	public int[] interiorEntities(int dim)
	{
		return ((VelteLix.AbstractSelection)r).interiorEntities(dim);
	}
	
	public bool isGeom()
	{
		return ((VelteLix.AbstractSelection)r).isGeom();
	}
	
	public bool isGlobal()
	{
		return ((VelteLix.AbstractSelection)r).isGlobal();
	}
	
	public bool isInheriting()
	{
		return ((VelteLix.AbstractSelection)r).isInheriting();
	}
	
	/// <summary>
	/// Metadata setters from here on return a new ModelEntityImpl, so a chained call only sees the
	/// ModelEntity interface.
	/// </summary>
	public ModelEntity active(bool flag)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).active(flag)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string get_author() {
		return ((VelteLix.ModelEntity)r).author();
	}
	
	public ModelEntity author(string name)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).author(name)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string get_comments() {
		return ((VelteLix.ModelEntity)r).comments();
	}
	
	public ModelEntity comments(string comment)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).comments(comment)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string dateCreated()
	{
		return ((VelteLix.ModelEntity)r).dateCreated();
	}
	
	public string dateModified()
	{
		return ((VelteLix.ModelEntity)r).dateModified();
	}
	
	/// <summary>
	/// Missing selects the parameterless docMarker, and a string selects the one-argument form.
	/// Null or other types throw ArgumentException naming LocalGeomObjectSelection.docMarker.
	/// </summary>
	public string docMarker([Optional] object o1)
	{
		if (o1 is System.Reflection.Missing) {
			return ((VelteLix.ModelEntity)r).docMarker();
		} else if (o1 is string) {
			return ((VelteLix.ModelEntity)r).docMarker((string)o1);
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.docMarker");
		}
	}
	
	/// <summary>
	/// Same Missing-or-string dispatch as docMarker, forwarding to the two help overloads.
	/// </summary>
	public string help([Optional] object o1)
	{
		if (o1 is System.Reflection.Missing) {
			return ((VelteLix.ModelEntity)r).help();
		} else if (o1 is string) {
			return ((VelteLix.ModelEntity)r).help((string)o1);
		} else {
			throw new System.ArgumentException("Invalid argument type for function: LocalGeomObjectSelection.help");
		}
	}
	
	public string icon()
	{
		return ((VelteLix.ModelEntity)r).icon();
	}
	
	public bool isActive()
	{
		return ((VelteLix.ModelEntity)r).isActive();
	}
	
	public string get_label() {
		return ((VelteLix.ModelEntity)r).label();
	}
	
	public ModelEntity label(string label)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).label(label)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string lastModifiedBy()
	{
		return ((VelteLix.ModelEntity)r).lastModifiedBy();
	}
	
	public string get_model() {
		return ((VelteLix.ModelEntity)r).model();
	}
	
	public ModelEntity model(string modelTag)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).model(modelTag)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string get_name() {
		return ((VelteLix.ModelEntity)r).name();
	}
	
	public ModelEntity name(string arg0)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).name(arg0)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public ModelEntity resetAuthor(string name)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).resetAuthor(name)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string scope()
	{
		return ((VelteLix.ModelEntity)r).scope();
	}
	
	public string get_tag() {
		return ((VelteLix.ModelEntity)r).tag();
	}
	
	public ModelEntity tag(string tag)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).tag(tag)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public long timeCreated()
	{
		return ((VelteLix.ModelEntity)r).timeCreated();
	}
	
	public long timeModified()
	{
		return ((VelteLix.ModelEntity)r).timeModified();
	}
	
	public string get_version() {
		return ((VelteLix.ModelEntity)r).version();
	}
	
	public ModelEntity version(string version)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).version(version)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public override string ToString() {
		return r.ToString();
	}
	
	public override int GetHashCode() {
		return r.GetHashCode();
	}
	
	/// <summary>
	/// Wrappers compare equal when their wrapped selections are equal. This keeps Equals consistent
	/// with GetHashCode, which also uses the wrapped object.
	/// </summary>
	public override bool Equals(object obj) {
		LocalGeomObjectSelectionImpl target = obj as LocalGeomObjectSelectionImpl;
		if (target == null) {
			return false;
		}
		return r.Equals(target.r);
	}

		/// <summary>
		/// Reaches the selection as a PrimitiveModelEntity and wraps its container in a new
		/// PrimitiveModelEntityImpl.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity temp1 = ((VelteLix.PrimitiveModelEntity)r).getContainer()  ;
			PrimitiveModelEntity temp2 = new PrimitiveModelEntityImpl(temp1)  ;
			return temp2  ;
		}

		/// <summary>
		/// Forwards through the same PrimitiveModelEntity cast and returns VelteLix's string
		/// unchanged.
		/// </summary>
		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}

}
}
