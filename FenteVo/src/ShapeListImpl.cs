/*
 * Exposes a VelteLix.ShapeList to COM callers through the ShapeList interface by holding it in r
 * and forwarding each call. Only create is called on the ShapeList type itself. The list
 * operations cast r to VelteLix.ModelEntityList<VelteLix.Shape>, and the metadata methods cast it
 * to VelteLix.ModelEntity or VelteLix.PrimitiveModelEntity. Shapes that come back are wrapped in
 * new ShapeImpl objects, metadata setters return ModelEntityImpl wrappers, and ints, strings and
 * arrays pass through unchanged. Methods with optional arguments choose an overload by testing the
 * argument types at run time.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
	/// <summary>
	/// COM-wrapper
	/// </summary>
	[ComVisible(true)]
		[ClassInterface(ClassInterfaceType.None)]
	public class ShapeListImpl : ShapeList {
		/// <summary>
		/// The wrapped list, set only by the constructor, so a wrapper always refers to the list it
		/// was built for. Every member dereferences it, so it must not be null.
		/// </summary>
		private VelteLix.ShapeList r;
		internal ShapeListImpl(VelteLix.ShapeList r) {
			this.r = r;
		}

		/// <summary>
		/// The new shape's tag and frame tag go straight to r.create, and the returned shape is
		/// wrapped as a ShapeImpl.
		/// </summary>
		public Shape create(string tag, string frameTag)
		{
			VelteLix.Shape ret = r.create(tag, frameTag);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		/// <summary>
		/// Remove all model entities of this list.
		/// </summary>
		public void clear()
		{
			((VelteLix.ModelEntityList<VelteLix.Shape>)r).clear();

		}
		/// <summary>
		/// Picks the copy overload from the runtime types of the arguments. Two strings with the
		/// third argument omitted (System.Reflection.Missing) call the two-argument copy, and three
		/// strings call the three-argument one. For example, copy("a", "b") takes the first branch.
		/// copy("a") has o2 as Missing, fails both tests and throws ArgumentException, and so does
		/// any call with a null or non-string argument.
		/// </summary>
		public Shape copy([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			if ( o1 is string && o2 is string && o3 is System.Reflection.Missing ) {
			VelteLix.Shape ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).copy((string) o1, (string) o2);
			Shape ret2 = new ShapeImpl(ret);
          	return ret2;
			}
			if ( o1 is string && o2 is string && o3 is string ) {
			VelteLix.Shape ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).copy((string) o1, (string) o2, (string) o3);
			Shape ret2 = new ShapeImpl(ret);
          	return ret2;
			}
          throw new System.ArgumentException("Invalid argument type for function: ShapeList.copy");
		}
		/// <summary>
		/// copyTo, duplicate and duplicateTo pass their strings through in the same order. The
		/// insertAfter tag is not checked in this wrapper.
		/// </summary>
		public Shape copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.Shape ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).copyTo(newTag, tag, insertAfter);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		public Shape duplicate(string newTag, string tag)
		{
			VelteLix.Shape ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).duplicate(newTag, tag);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		public Shape duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.Shape ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).duplicateTo(newTag, tag, insertAfter);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		/// <summary>
		/// Each call wraps the found shape in a fresh ShapeImpl, so two get calls for the same tag
		/// return different wrapper objects that are still Equal.
		/// </summary>
		public Shape get(string tag)
		{
			VelteLix.Shape ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).get(tag);
			Shape ret2 = new ShapeImpl(ret);
			return ret2;

		}
		/// <summary>
		/// Returns the index of a model entity in this list.
		/// </summary>
		/// <param name="tag">Tag of the wanted model entity.</param>
		/// <returns>The index of the wanted model entity.</returns>
		public int index(string tag)
		{
			// The int comes straight from the underlying list; this wrapper does no bounds or
			// not-found handling.
			int ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).index(tag);
			int ret2 = ret;
			return ret2;

		}
		/// <summary>
		/// Only the tag is passed on. ShapeImpl wrappers handed out earlier keep their own
		/// reference to the shape, because nothing here clears them.
		/// </summary>
		public void remove(string tag)
		{
			((VelteLix.ModelEntityList<VelteLix.Shape>)r).remove(tag);

		}
		/// <summary>
		/// Returns the number of model entities of this list.
		/// </summary>
		/// <returns>The number of model entities of this list.</returns>
		public int size()
		{
			int ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).size();
			int ret2 = ret;
			return ret2;

		}
		/// <summary>
		/// Returns the tags of the model entities of this list.
		/// </summary>
		/// <returns>The tags of the model entities of this list.</returns>
		public string[] tags()
		{
			string[] ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).tags();
			string[] ret2 = ret;
			return ret2;

		}
		/// <summary>
		/// Returns an unique (currently unused) tag, based on a given tag.
		/// </summary>
		/// <param name="tag">The base tag.</param>
		/// <returns>An unique (currently unused) tag.</returns>
		public string uniquetag(string tag)
		{
			string ret = ((VelteLix.ModelEntityList<VelteLix.Shape>)r).uniquetag(tag);
			string ret2 = ret;
			return ret2;

		}
		#region PrimitiveModelEntity members
		/// <summary>
		/// Allows to toggle the active state of this model entity list
		/// </summary>
		/// <param name="flag">The new active state flag.</param>
		/// <returns>This model entity list.</returns>
		public ModelEntity active(bool flag)
		{
			// Called on a list, the setters in this region return a ModelEntityImpl, not a
			// ShapeListImpl, so a caller that chains calls loses the list interface.
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the author of this model entity list.
		/// </summary>
		/// <returns>The author of this model entity list.</returns>
		public string get_author()
		{
			string ret = ((VelteLix.ModelEntity)r).author();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string get_comments()
		{
			string ret = ((VelteLix.ModelEntity)r).comments();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string dateCreated()
		{
			string ret = ((VelteLix.ModelEntity)r).dateCreated();
			string ret2 = ret;
			return ret2;
		}
		public string dateModified()
		{
			string ret = ((VelteLix.ModelEntity)r).dateModified();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// An omitted argument arrives as System.Reflection.Missing and calls docMarker(); a string
		/// calls docMarker(string). Null or any other type matches neither test and raises
		/// ArgumentException naming ShapeList.docMarker.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if ( o1 is System.Reflection.Missing ) {
			string ret = ((VelteLix.ModelEntity)r).docMarker();
			string ret2 = ret;
          	return ret2;
			}
			if ( o1 is string ) {
			string ret = ((VelteLix.ModelEntity)r).docMarker((string) o1);
			string ret2 = ret;
          	return ret2;
			}
          throw new System.ArgumentException("Invalid argument type for function: ShapeList.docMarker");
		}
		/// <summary>
		/// Same dispatch as docMarker, applied to the two help overloads.
		/// </summary>
		public string help([Optional] object o1) {
			if ( o1 is System.Reflection.Missing ) {
			string ret = ((VelteLix.ModelEntity)r).help();
			string ret2 = ret;
          	return ret2;
			}
			if ( o1 is string ) {
			string ret = ((VelteLix.ModelEntity)r).help((string) o1);
			string ret2 = ret;
          	return ret2;
			}
          throw new System.ArgumentException("Invalid argument type for function: ShapeList.help");
		}
		public string icon()
		{
			string ret = ((VelteLix.ModelEntity)r).icon();
			string ret2 = ret;
			return ret2;
		}
		public bool isActive()
		{
			bool ret = ((VelteLix.ModelEntity)r).isActive();
			bool ret2 = ret;
			return ret2;
		}
		public string get_label()
		{
			string ret = ((VelteLix.ModelEntity)r).label();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string lastModifiedBy()
		{
			string ret = ((VelteLix.ModelEntity)r).lastModifiedBy();
			string ret2 = ret;
			return ret2;
		}
		public string get_model()
		{
			string ret = ((VelteLix.ModelEntity)r).model();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string get_name()
		{
			string ret = ((VelteLix.ModelEntity)r).name();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public string scope()
		{
			string ret = ((VelteLix.ModelEntity)r).scope();
			string ret2 = ret;
			return ret2;
		}
		public string get_tag()
		{
			string ret = ((VelteLix.ModelEntity)r).tag();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public long timeCreated()
		{
			long ret = ((VelteLix.ModelEntity)r).timeCreated();
			long ret2 = ret;
			return ret2;
		}
		public long timeModified()
		{
			long ret = ((VelteLix.ModelEntity)r).timeModified();
			long ret2 = ret;
			return ret2;
		}
		public string get_version()
		{
			string ret = ((VelteLix.ModelEntity)r).version();
			string ret2 = ret;
			return ret2;
		}
		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		#endregion

		#region Equals & hashcode
		/// <summary>
		/// ToString and GetHashCode come from the wrapped list, so the wrapper prints and hashes
		/// like it.
		/// </summary>
		public override string ToString()
		{
			return ((Object)r).ToString();
		}
		public override int GetHashCode()
		{
			return ((Object)r).GetHashCode();
		}
		/// <summary>
		/// Equal only to another ShapeListImpl whose wrapped list is equal by r's Equals; null or
		/// any other type gives false. This keeps Equals consistent with GetHashCode, which also
		/// uses r.
		/// </summary>
		public override bool Equals(Object obj)
		{
			ShapeListImpl wrapper = obj as ShapeListImpl;
      if (wrapper == null)
				return false;
			return ((Object)r).Equals(wrapper.r);
		}
		#endregion
		/// <summary>
		/// Returns the model entity that contains this entity, i.e. the parent in
		/// the model tree.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			// Casts r to VelteLix.PrimitiveModelEntity and wraps the parent as a
			// PrimitiveModelEntityImpl, whatever its concrete type.
			VelteLix.PrimitiveModelEntity ret = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity ret2 = new PrimitiveModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the display string of this object.
		/// </summary>
		public string getDisplayString()
		{
			string ret = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
			string ret2 = ret;
			return ret2;
		}
	}
}
