/*
 * Wraps a VelteLix.Ode held in r for COM clients, forwarding each member and rewrapping returned
 * objects. The Ode-specific setters (descr, ode, state, type, valueType, weak) return a new
 * OdeImpl around r's result, so chained calls stay on the Ode interface, while the shared entity
 * setters return ModelEntity. The state and weak setters accept either a whole string array or an
 * index plus one string, and choose the VelteLix overload by runtime type.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace FenteVo {
  /// <summary>
  /// COM clients see these members only through the Ode interface, since ClassInterfaceType.None
  /// stops a class interface from being generated.
  /// </summary>
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [ComVisibleAttribute(true)]
  public class OdeImpl : Ode {
	/// <summary>
	/// The wrapped equation object; every member, including Equals and GetHashCode, reads it.
	/// </summary>
	VelteLix.Ode r;
	internal OdeImpl(VelteLix.Ode r) {
	  this.r=r;
	}
	/// <summary>
	/// get_descr and get_ode take the state name as a key and return r's text for it, while descr
	/// and ode with a second argument set that text.
	/// </summary>
	public string get_descr(string state) {
	  return r.descr(state);
	}
	public Ode descr(string state, string descr) {
	  VelteLix.Ode res1 = r.descr(state	, descr);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	public string get_ode(string state) {
	  return r.ode(state);
	}
	public Ode ode(string state, string equation) {
	  VelteLix.Ode res1 = r.ode(state	, equation);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	public string[] get_state() {
	  return r.state();
	}
	/// <summary>
	/// A string[] with o2 omitted replaces the whole list via r.state(string[]). This branch is
	/// tested first, so an array never reaches the indexed call below.
	/// </summary>
	public Ode state([Optional]object o1, [Optional]object o2) {
	  if(o1 is string[] && o2 is Missing) {
	    VelteLix.Ode res1 = r.state((string[])o1);
	    Ode res2 = new OdeImpl(res1);
	    return res2;
	  }
	  if(o1 is int || o1 is short && o2 is string) {
	    // Convert.ToInt32 widens a short index to the int that r.state expects, e.g. (short)2
	    // becomes 2, and leaves an int unchanged.
	    VelteLix.Ode res1 = r.state(Convert.ToInt32(o1), (string)o2);
	    Ode res2 = new OdeImpl(res1);
	    return res2;
	  }
	  // Reached for other argument shapes, such as null, or a string[] passed together with a
	  // second argument.
	  throw new ArgumentException("Invalid argument type for function: Ode.state");
	}
	public string get_type() {
	  return r.type();
	}
	public Ode type(string type) {
	  VelteLix.Ode res1 = r.type(type);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	public string get_valueType() {
	  return r.valueType();
	}
	public Ode valueType(string valueType) {
	  VelteLix.Ode res1 = r.valueType(valueType);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	public string[] get_weak() {
	  return r.weak();
	}
	/// <summary>
	/// weak mirrors state: an array replaces the list, an index with a string goes through
	/// Convert.ToInt32 to r.weak(int, string), and other shapes throw.
	/// </summary>
	public Ode weak([Optional]object o1, [Optional]object o2) {
	  if(o1 is string[] && o2 is Missing) {
	    VelteLix.Ode res1 = r.weak((string[])o1);
	    Ode res2 = new OdeImpl(res1);
	    return res2;
	  }
	  if(o1 is int || o1 is short && o2 is string) {
	    VelteLix.Ode res1 = r.weak(Convert.ToInt32(o1), (string)o2);
	    Ode res2 = new OdeImpl(res1);
	    return res2;
	  }
	  throw new ArgumentException("Invalid argument type for function: Ode.weak");
	}
	public ModelEntity active(bool flag) {
	  VelteLix.ModelEntity res1 = r.active(flag);
	  ModelEntity res2 = new ModelEntityImpl(res1);
	  return res2;
	}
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
	/// An omitted argument arrives as Missing and calls the no-argument overload; an explicit null
	/// matches neither test and throws.
	/// </summary>
	public string docMarker([Optional]object o1) {
	  if(o1 is Missing) {
	    return r.docMarker();
	  }
	  if(o1 is string) {
	    return r.docMarker((string)o1);
	  }
	  throw new ArgumentException("Invalid argument type for function: Ode.docMarker");
	}
	public string help([Optional]object o1) {
	  if(o1 is Missing) {
	    return r.help();
	  }
	  if(o1 is string) {
	    return r.help((string)o1);
	  }
	  throw new ArgumentException("Invalid argument type for function: Ode.help");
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
	public override string ToString() {
	  return r.ToString();
	}
	public override int GetHashCode() {
	  return r.GetHashCode();
	}
	/// <summary>
	/// Equality is decided by r.Equals, so two OdeImpl wrappers around the same VelteLix object
	/// compare equal even though each setter call builds a new wrapper.
	/// </summary>
	public override bool Equals(Object obj) {
	  OdeImpl obj2= obj as OdeImpl;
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
  }
}
