/*
 * Exposes a VelteLix.BEMFeatureList to COM callers through the FenteVo BEMFeatureList interface by
 * holding one wrapped object and forwarding each call to it. Depending on the method, the wrapped
 * object is first cast to ModelEntityList<PropFeature>, ModelEntity or PrimitiveModelEntity, so it
 * must implement each of these or the cast throws InvalidCastException. VelteLix entity results
 * are wrapped in new FenteVo wrapper objects on each call, while strings, numbers and arrays pass
 * through unchanged. Methods taking optional object arguments pick a VelteLix overload from the
 * runtime types the caller supplied.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;
using Util;

namespace FenteVo
{
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
	/// the object only through the interfaces it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class BEMFeatureListImpl : BEMFeatureList {
		/// <summary>
		/// Wrapped VelteLix list; set once by the constructor, which does not check it for null,
		/// and read by every member.
		/// </summary>
		private VelteLix.BEMFeatureList r;
		internal BEMFeatureListImpl (VelteLix.BEMFeatureList r) { this.r = r; }
		/// <summary>
		/// Calls create directly on the list without a cast and wraps the new VelteLix.BEMFeature
		/// as a BEMFeatureImpl; unlike the copy and lookup methods, the result is typed as
		/// BEMFeature rather than PropFeature.
		/// </summary>
		public BEMFeature create(string tag, string type) {
			VelteLix.BEMFeature result = r.create(tag, type);
			BEMFeature result_0 = new BEMFeatureImpl(result);
			return result_0;
		}
		public void clear() {
			((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
		}
		/// <summary>
		/// Dispatches on how many strings were given: an omitted argument arrives as
		/// System.Reflection.Missing, so copy("a","b") takes the two-argument overload and
		/// copy("a","b","c") the three-argument one. Any other mix, such as a null or non-string
		/// argument or an omitted second argument, throws ArgumentException before the list is
		/// touched.
		/// </summary>
		public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string)o2);
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is string && o3 is string) {
				VelteLix.PropFeature result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string)o2, (string)o3);
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: BEMFeatureList.copy");
			}
		}
		public PropFeature copyTo(string newTag, string tag, string insertAfter) {
			VelteLix.PropFeature result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
			PropFeature result_0 = new PropFeatureImpl(result);
			return result_0;
		}
		public PropFeature duplicate(string newTag, string tag) {
			VelteLix.PropFeature result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
			PropFeature result_0 = new PropFeatureImpl(result);
			return result_0;
		}
		public PropFeature duplicateTo(string newTag, string tag, string insertAfter) {
			VelteLix.PropFeature result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
			PropFeature result_0 = new PropFeatureImpl(result);
			return result_0;
		}
		/// <summary>
		/// Wraps the found entry as a PropFeatureImpl, so the caller sees it through the
		/// PropFeature interface, not BEMFeature.
		/// </summary>
		public PropFeature get(string tag) {
			VelteLix.PropFeature result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
			PropFeature result_0 = new PropFeatureImpl(result);
			return result_0;
		}
		public int index(string tag) {
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
		}
		public void remove(string tag) {
			((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
		}
		public int size() {
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
		}
		public string[] tags() {
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
		}
		public string uniquetag(string tag) {
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
		}
		/// <summary>
		/// Setter-style calls like this one return a ModelEntityImpl around the wrapped call's
		/// result, so a chained call continues on the ModelEntity interface rather than
		/// BEMFeatureList.
		/// </summary>
		public ModelEntity active(bool flag) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		/// <summary>
		/// Members with the get_ prefix read a value through the no-argument VelteLix overload; the
		/// same name without the prefix sets it through the one-argument overload and returns a
		/// ModelEntity wrapper.
		/// </summary>
		public string get_author() {
			return ((VelteLix.ModelEntity)r).author();
		}
		public ModelEntity author(string name) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string get_comments() {
			return ((VelteLix.ModelEntity)r).comments();
		}
		public ModelEntity comments(string comment) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string dateCreated() {
			return ((VelteLix.ModelEntity)r).dateCreated();
		}
		public string dateModified() {
			return ((VelteLix.ModelEntity)r).dateModified();
		}
		/// <summary>
		/// With the argument omitted (System.Reflection.Missing), the no-argument docMarker is
		/// called; a string selects the one-argument overload; null or any other type throws
		/// ArgumentException. help below dispatches the same way.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				return ((VelteLix.ModelEntity)r).docMarker();
			} else if (o1 is string) {
				return ((VelteLix.ModelEntity)r).docMarker((string)o1);
			} else {
				throw new System.ArgumentException("Invalid argument type for function: BEMFeatureList.docMarker");
			}
		}
		public string help([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				return ((VelteLix.ModelEntity)r).help();
			} else if (o1 is string) {
				return ((VelteLix.ModelEntity)r).help((string)o1);
			} else {
				throw new System.ArgumentException("Invalid argument type for function: BEMFeatureList.help");
			}
		}
		public string icon() {
			return ((VelteLix.ModelEntity)r).icon();
		}
		public bool isActive() {
			return ((VelteLix.ModelEntity)r).isActive();
		}
		public string get_label() {
			return ((VelteLix.ModelEntity)r).label();
		}
		public ModelEntity label(string label) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string lastModifiedBy() {
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}
		public string get_model() {
			return ((VelteLix.ModelEntity)r).model();
		}
		public ModelEntity model(string modelTag) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string get_name() {
			return ((VelteLix.ModelEntity)r).name();
		}
		public ModelEntity name(string arg0) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public ModelEntity resetAuthor(string name) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string scope() {
			return ((VelteLix.ModelEntity)r).scope();
		}
		public string get_tag() {
			return ((VelteLix.ModelEntity)r).tag();
		}
		public ModelEntity tag(string tag) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public long timeCreated() {
			return ((VelteLix.ModelEntity)r).timeCreated();
		}
		public long timeModified() {
			return ((VelteLix.ModelEntity)r).timeModified();
		}
		public string get_version() {
			return ((VelteLix.ModelEntity)r).version();
		}
		public ModelEntity version(string version) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		/// <summary>
		/// ToString, GetHashCode and Equals all defer to the wrapped object, so two wrappers around
		/// the same or equal VelteLix lists hash and compare alike.
		/// </summary>
		public override string ToString() {
			return ((object)r).ToString();
		}
		public override int GetHashCode() {
			return ((object)r).GetHashCode();
		}
		public override bool Equals(object obj) {
			// Only another BEMFeatureListImpl can be equal; null or any object that is not a
			// BEMFeatureListImpl yields false.
			BEMFeatureListImpl that = obj as BEMFeatureListImpl;
			if (that == null)
				return false;
			return ((object)r).Equals((object)that.r);
		}
		/// <summary>
		/// Casts to PrimitiveModelEntity and wraps the container in a new PrimitiveModelEntityImpl;
		/// getDisplayString uses the same cast.
		/// </summary>
		public PrimitiveModelEntity getContainer() {
			VelteLix.PrimitiveModelEntity result = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity result_0 = new PrimitiveModelEntityImpl(result);
			return result_0;
		}
		public string getDisplayString() {
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
