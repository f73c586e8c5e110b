/*
 * Presents a VelteLix.OdeList, held in r, to COM clients as an OdeList, forwarding each member to
 * it. Entries that are created, copied, duplicated or looked up come back as new OdeImpl wrappers,
 * while list operations that return plain values (index, size, tags, uniquetag) pass r's results
 * through unchanged. The copy, docMarker and help members dispatch on the runtime types of their
 * [Optional] object arguments and throw ArgumentException for anything they do not recognise.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace FenteVo {
  /// <summary>
  /// Because ClassInterfaceType.None suppresses the generated class interface, COM binds only to
  /// the OdeList interface.
  /// </summary>
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [ComVisibleAttribute(true)]
  public class OdeListImpl : OdeList {
	/// <summary>
	/// The wrapped list; it is set in the constructor and never replaced.
	/// </summary>
	VelteLix.OdeList r;
	/// <summary>
	/// Internal, so only this assembly can wrap a VelteLix.OdeList; the reference is stored without
	/// checks.
	/// </summary>
	internal OdeListImpl(VelteLix.OdeList r) {
	  this.r=r;
	}
	/// <summary>
	/// Unlike NumericalFeatureList.create, which also takes an operation, an Ode entry is created
	/// from its tag alone.
	/// </summary>
	public Ode create(string tag) {
	  VelteLix.Ode res1 = r.create(tag);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	public void clear() {
	  r.clear();
	}
	/// <summary>
	/// Two strings with o3 omitted call r.copy(string, string), and three strings call
	/// r.copy(string, string, string). Testing o3 for Missing first keeps the two-string branch
	/// from swallowing a three-string call.
	/// </summary>
	public Ode copy([Optional]object o1, [Optional]object o2, [Optional]object o3) {
	  if(o1 is string && o2 is string && o3 is Missing) {
	    VelteLix.Ode res1 = r.copy((string)o1, (string)o2);
	    Ode res2 = new OdeImpl(res1);
	    return res2;
	  }
	  if(o1 is string && o2 is string && o3 is string) {
	    VelteLix.Ode res1 = r.copy((string)o1, (string)o2, (string)o3);
	    Ode res2 = new OdeImpl(res1);
	    return res2;
	  }
	  // A null or non-string argument in any position ends here, for example copy("a", 5).
	  throw new ArgumentException("Invalid argument type for function: OdeList.copy");
	}
	/// <summary>
	/// copyTo and duplicateTo take insertAfter as a separate string, which is passed unchanged to r
	/// along with the new and source tags.
	/// </summary>
	public Ode copyTo(string newTag	, string tag	, string insertAfter) {
	  VelteLix.Ode res1 = r.copyTo(newTag	, tag	, insertAfter);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	public Ode duplicate(string newTag	, string tag) {
	  VelteLix.Ode res1 = r.duplicate(newTag	, tag);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	public Ode duplicateTo(string newTag	, string tag	, string insertAfter) {
	  VelteLix.Ode res1 = r.duplicateTo(newTag	, tag	, insertAfter);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	public Ode get(string tag) {
	  VelteLix.Ode res1 = r.get(tag);
	  Ode res2 = new OdeImpl(res1);
	  return res2;
	}
	/// <summary>
	/// The int comes straight from r.index; what it returns for an unknown tag is up to r.
	/// </summary>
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
	/// docMarker and help share one dispatch: Missing picks the no-argument overload, and a string
	/// picks the one-argument overload.
	/// </summary>
	public string docMarker([Optional]object o1) {
	  if(o1 is Missing) {
	    return r.docMarker();
	  }
	  if(o1 is string) {
	    return r.docMarker((string)o1);
	  }
	  throw new ArgumentException("Invalid argument type for function: OdeList.docMarker");
	}
	public string help([Optional]object o1) {
	  if(o1 is Missing) {
	    return r.help();
	  }
	  if(o1 is string) {
	    return r.help((string)o1);
	  }
	  throw new ArgumentException("Invalid argument type for function: OdeList.help");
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
	/// The as cast makes null or any non-OdeListImpl argument return false before r is touched;
	/// otherwise r.Equals decides.
	/// </summary>
	public override bool Equals(Object obj) {
	  OdeListImpl obj2= obj as OdeListImpl;
	  if (obj2 == null) {
				return false;
			}
	  return r.Equals(obj2.r);
	}
	/// <summary>
	/// The container is wrapped as a PrimitiveModelEntity, so navigating upward leaves the OdeList
	/// interface.
	/// </summary>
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
