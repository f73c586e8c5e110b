/*
 * Adapts a VelteLix.NumericalFeatureList for COM callers: the wrapped instance sits in r, and the
 * members forward to it. Whenever VelteLix hands back an object, the result is wrapped in a
 * freshly built FenteVo wrapper (NumericalFeatureImpl, PropFeatureImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl), so only FenteVo interfaces cross the COM boundary. Members with
 * [Optional] object parameters choose the VelteLix overload from the runtime types they receive,
 * and an omitted argument arrives as Missing. The class keeps no state besides r, and only code in
 * this assembly can construct it.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace FenteVo {
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [ComVisibleAttribute(true)]
  public class NumericalFeatureListImpl : NumericalFeatureList {
	VelteLix.NumericalFeatureList r;
	/// <summary>
	/// Stores the reference without a null check, so with a null r most later calls throw
	/// NullReferenceException once they reach r.
	/// </summary>
	internal NumericalFeatureListImpl(VelteLix.NumericalFeatureList r) {
	  this.r=r;
	}
	/// <summary>
	/// Unlike get, copy and duplicate, which wrap their results as PropFeature, create wraps the
	/// new entry as a NumericalFeature.
	/// </summary>
	public NumericalFeature create(string tag	, string oper) {
	  VelteLix.NumericalFeature res1 = r.create(tag	, oper);
	  NumericalFeature res2 = new NumericalFeatureImpl(res1);
	  return res2;
	}
	public void run() {
	  r.run();
	}
	public void clear() {
	  r.clear();
	}
	/// <summary>
	/// Picks the VelteLix overload from the argument types. copy("a", "b") leaves o3 as Missing and
	/// calls r.copy("a", "b"), while copy("a", "b", "c") calls the three-string overload. The
	/// Missing test matters: without it the first branch would also match "c", and the three-string
	/// overload would never be reached.
	/// </summary>
	public PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3) {
	  if(o1 is string && o2 is string && o3 is Missing) {
	    VelteLix.PropFeature res1 = r.copy((string)o1, (string)o2);
	    PropFeature res2 = new PropFeatureImpl(res1);
	    return res2;
	  }
	  if(o1 is string && o2 is string && o3 is string) {
	    VelteLix.PropFeature res1 = r.copy((string)o1, (string)o2, (string)o3);
	    PropFeature res2 = new PropFeatureImpl(res1);
	    return res2;
	  }
	  // Any other combination lands here, including an explicit null, since null is neither a
	  // string nor Missing.
	  throw new ArgumentException("Invalid argument type for function: NumericalFeatureList.copy");
	}
	public PropFeature copyTo(string newTag	, string tag	, string insertAfter) {
	  VelteLix.PropFeature res1 = r.copyTo(newTag	, tag	, insertAfter);
	  PropFeature res2 = new PropFeatureImpl(res1);
	  return res2;
	}
	public PropFeature duplicate(string newTag	, string tag) {
	  VelteLix.PropFeature res1 = r.duplicate(newTag	, tag);
	  PropFeature res2 = new PropFeatureImpl(res1);
	  return res2;
	}
	public PropFeature duplicateTo(string newTag	, string tag	, string insertAfter) {
	  VelteLix.PropFeature res1 = r.duplicateTo(newTag	, tag	, insertAfter);
	  PropFeature res2 = new PropFeatureImpl(res1);
	  return res2;
	}
	/// <summary>
	/// Each call creates a new wrapper, so two get("x") results are distinct objects; compare them
	/// with Equals, which looks at the wrapped VelteLix objects.
	/// </summary>
	public PropFeature get(string tag) {
	  VelteLix.PropFeature res1 = r.get(tag);
	  PropFeature res2 = new PropFeatureImpl(res1);
	  return res2;
	}
	public int index(string tag) {
	  return r.index(tag);
	}
	public void remove(string tag) {
	  r.remove(tag);
	}
	public int size() {
	  return r.size();
	}
	public string[] tags() {
	  return r.tags();
	}
	public string uniquetag(string tag) {
	  return r.uniquetag(tag);
	}
	/// <summary>
	/// The setters return whatever r returns, rewrapped as a ModelEntity, so a chained call
	/// continues on the ModelEntity interface rather than on this list.
	/// </summary>
	public ModelEntity active(bool flag) {
	  VelteLix.ModelEntity res1 = r.active(flag);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	/// <summary>
	/// The no-argument getters carry a get_ prefix and so do not share a name with the setter
	/// overloads, which take a value and return a ModelEntity.
	/// </summary>
	public string get_author() {
	  return r.author();
	}
	public ModelEntity author(string name) {
	  VelteLix.ModelEntity res1 = r.author(name);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	public string get_comments() {
	  return r.comments();
	}
	public ModelEntity comments(string comment) {
	  VelteLix.ModelEntity res1 = r.comments(comment);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	public string dateCreated() {
	  return r.dateCreated();
	}
	public string dateModified() {
	  return r.dateModified();
	}
	/// <summary>
	/// Missing selects r.docMarker() and a string selects r.docMarker(string); help below follows
	/// the same rule.
	/// </summary>
	public string docMarker([Optional]object o1) {
	  if(o1 is Missing) {
	    return r.docMarker();
	  }
	  if(o1 is string) {
	    return r.docMarker((string)o1);
	  }
	  throw new ArgumentException("Invalid argument type for function: NumericalFeatureList.docMarker");
	}
	public string help([Optional]object o1) {
	  if(o1 is Missing) {
	    return r.help();
	  }
	  if(o1 is string) {
	    return r.help((string)o1);
	  }
	  throw new ArgumentException("Invalid argument type for function: NumericalFeatureList.help");
	}
	public string icon() {
	  return r.icon();
	}
	public bool isActive() {
	  return r.isActive();
	}
	public string get_label() {
	  return r.label();
	}
	public ModelEntity label(string label) {
	  VelteLix.ModelEntity res1 = r.label(label);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	public string lastModifiedBy() {
	  return r.lastModifiedBy();
	}
	public string get_model() {
	  return r.model();
	}
	public ModelEntity model(string modelTag) {
	  VelteLix.ModelEntity res1 = r.model(modelTag);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	public string get_name() {
	  return r.name();
	}
	public ModelEntity name(string arg0) {
	  VelteLix.ModelEntity res1 = r.name(arg0);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	public ModelEntity resetAuthor(string name) {
	  VelteLix.ModelEntity res1 = r.resetAuthor(name);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	public string scope() {
	  return r.scope();
	}
	public string get_tag() {
	  return r.tag();
	}
	public ModelEntity tag(string tag) {
	  VelteLix.ModelEntity res1 = r.tag(tag);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	public long timeCreated() {
	  return r.timeCreated();
	}
	public long timeModified() {
	  return r.timeModified();
	}
	public string get_version() {
	  return r.version();
	}
	public ModelEntity version(string version) {
	  VelteLix.ModelEntity res1 = r.version(version);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
	/// <summary>
	/// ToString, GetHashCode and Equals all defer to r, so hashing stays consistent with equality
	/// as long as r's own pair is consistent.
	/// </summary>
	public override string ToString() {
	  return r.ToString();
	}
	public override int GetHashCode() {
	  return r.GetHashCode();
	}
	/// <summary>
	/// Null or an object of another type fails the as cast and gives false before r is touched.
	/// </summary>
	public override bool Equals(Object obj) {
	  NumericalFeatureListImpl obj2= obj as NumericalFeatureListImpl;
	  if (obj2 == null) {
				return false;
			}
	  return r.Equals(obj2.r);
	}
	public PrimitiveModelEntity getContainer() {
	  VelteLix.PrimitiveModelEntity res1 = r.getContainer();
	  PrimitiveModelEntity res2 = new PrimitiveModelEntityImpl(res1);
	  return res2;
	}
	public string getDisplayString() {
	  return r.getDisplayString();
	}
	public void move(string tag, int newPosition) {
	  r.move(tag, newPosition);
	}
  }
}
