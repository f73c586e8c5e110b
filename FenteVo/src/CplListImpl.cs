/*
 * Exposes a VelteLix.CplList to COM callers. Each call is forwarded to the wrapped instance r, and
 * any VelteLix object that comes back is wrapped in the matching FenteVo Impl class, while
 * strings, ints, longs, bools and string arrays pass through unchanged. Methods with [Optional]
 * Object parameters stand in for overloads: they test the runtime types of the arguments, where an
 * omitted argument arrives as System.Reflection.Missing, and then pick the matching VelteLix
 * overload or throw ArgumentException. Equality and hashing follow the wrapped object.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
	/// <summary>
	/// ClassInterfaceType.None makes COM clients see only the members of the CplList interface,
	/// with no generated class interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class CplListImpl : CplList
	{
		/// <summary>
		/// The wrapped VelteLix list, which every member reads or changes; the wrapper keeps no
		/// state of its own.
		/// </summary>
		private VelteLix.CplList r;
		/// <summary>
		/// Internal, so only code in this assembly can wrap a VelteLix list.
		/// </summary>
		internal CplListImpl(VelteLix.CplList r) {
			this.r=r;
		}
		
		/// <summary>
		/// The overload is chosen from the argument types. create("a","b") leaves o3 as Missing and
		/// calls the two-string form, and create("a","b","c") calls the three-string form. A null,
		/// a number or a single string matches neither test and raises ArgumentException, because
		/// null is never a String under the is operator.
		/// </summary>
		public Cpl create([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if((o1 is String)&&(o2 is String)&&(o3 is Missing)) {
				VelteLix.Cpl ret=r.create((String)o1,(String)o2);
				var ret2 = new CplImpl(ret);
				return ret2;
			} else if((o1 is String)&&(o2 is String)&&(o3 is String)) {
				VelteLix.Cpl ret=r.create((String)o1,(String)o2,(String)o3);
				var ret2 = new CplImpl(ret);
				return ret2;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CplList.create");
			}
		}
		public void clear()
		{
			r.clear();
		}
		/// <summary>
		/// Dispatches the same way as create but yields a PropFeatureImpl. With two strings o3 must
		/// be Missing, so passing an explicit null as the third argument throws instead of falling
		/// back to the two-argument copy.
		/// </summary>
		public PropFeature copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if((o1 is String)&&(o2 is String)&&(o3 is Missing)) {
				VelteLix.PropFeature ret=r.copy((String)o1,(String)o2);
				var ret2 = new PropFeatureImpl(ret);
				return ret2;
			} else if((o1 is String)&&(o2 is String)&&(o3 is String)) {
				VelteLix.PropFeature ret=r.copy((String)o1,(String)o2,(String)o3);
				var ret2 = new PropFeatureImpl(ret);
				return ret2;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CplList.copy");
			}
		}
		public PropFeature copyTo(String newTag, String tag, String insertAfter)
		{
			VelteLix.PropFeature ret=r.copyTo(newTag,tag,insertAfter);
			var ret2 = new PropFeatureImpl(ret);
			return ret2;
		}
		public PropFeature duplicate(String newTag, String tag)
		{
			VelteLix.PropFeature ret=r.duplicate(newTag,tag);
			var ret2 = new PropFeatureImpl(ret);
			return ret2;
		}
		public PropFeature duplicateTo(String newTag, String tag, String insertAfter)
		{
			VelteLix.PropFeature ret=r.duplicateTo(newTag,tag,insertAfter);
			var ret2 = new PropFeatureImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Each call builds a fresh PropFeatureImpl around what r.get returns, and no wrapper is
		/// cached.
		/// </summary>
		public PropFeature get(String tag)
		{
			VelteLix.PropFeature ret=r.get(tag);
			var ret2 = new PropFeatureImpl(ret);
			return ret2;
		}
		public int index(String tag)
		{
			int ret=r.index(tag);
			return ret;
		}
		public void remove(String tag)
		{
			r.remove(tag);
		}
		public int size()
		{
			int ret=r.size();
			return ret;
		}
		public String[] tags()
		{
			String[] ret=r.tags();
			return ret;
		}
		public String uniquetag(String tag)
		{
			String ret=r.uniquetag(tag);
			return ret;
		}
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity ret=r.active(flag);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// The get_ name is the read side of author, while author(String) writes and returns the
		/// entity wrapped as a ModelEntityImpl. The same read and write pair holds for comments,
		/// label, model, name, tag and version.
		/// </summary>
		public String get_author()
		{
			String ret=r.author();
			return ret;
		}
		public ModelEntity author(String name)
		{
			VelteLix.ModelEntity ret=r.author(name);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String get_comments()
		{
			String ret=r.comments();
			return ret;
		}
		public ModelEntity comments(String comment)
		{
			VelteLix.ModelEntity ret=r.comments(comment);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String dateCreated()
		{
			String ret=r.dateCreated();
			return ret;
		}
		public String dateModified()
		{
			String ret=r.dateModified();
			return ret;
		}
		/// <summary>
		/// With no argument o1 is Missing and the no-argument docMarker runs, and a string selects
		/// the one-argument form. Anything else, null included, throws.
		/// </summary>
		public String docMarker([Optional] Object o1)
		{
			if(o1 is Missing) {
				String ret=r.docMarker();
				return ret;
			} else if(o1 is String) {
				String ret=r.docMarker((String)o1);
			    return ret;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CplList.docMarker");
			}
		}
		public String help([Optional] Object o1)
		{
			if(o1 is Missing) {
				String ret=r.help();
				return ret;
			} else if(o1 is String) {
				String ret=r.help((String)o1);
			    return ret;
			} else {
			    throw new System.ArgumentException("Invalid argument type for function: CplList.help");
			}
		}
		public String icon()
		{
			String ret=r.icon();
			return ret;
		}
		public bool isActive()
		{
			bool ret=r.isActive();
			return ret;
		}
		public String get_label()
		{
			String ret=r.label();
			return ret;
		}
		public ModelEntity label(String label)
		{
			VelteLix.ModelEntity ret=r.label(label);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String lastModifiedBy()
		{
			String ret=r.lastModifiedBy();
			return ret;
		}
		public String get_model()
		{
			String ret=r.model();
			return ret;
		}
		public ModelEntity model(String modelTag)
		{
			VelteLix.ModelEntity ret=r.model(modelTag);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String get_name()
		{
			String ret=r.name();
			return ret;
		}
		public ModelEntity name(String arg0)
		{
			VelteLix.ModelEntity ret=r.name(arg0);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public ModelEntity resetAuthor(String name)
		{
			VelteLix.ModelEntity ret=r.resetAuthor(name);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public String scope()
		{
			String ret=r.scope();
			return ret;
		}
		public String get_tag()
		{
			String ret=r.tag();
			return ret;
		}
		public ModelEntity tag(String tag)
		{
			VelteLix.ModelEntity ret=r.tag(tag);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public long timeCreated()
		{
			long ret=r.timeCreated();
			return ret;
		}
		public long timeModified()
		{
			long ret=r.timeModified();
			return ret;
		}
		public String get_version()
		{
			String ret=r.version();
			return ret;
		}
		public ModelEntity version(String version)
		{
			VelteLix.ModelEntity ret=r.version(version);
			var ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		public override string ToString()
		{
			return r.ToString();
		}
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}
		/// <summary>
		/// Returns false for null or for any object that is not a CplListImpl, and otherwise defers
		/// to the wrapped lists' Equals, which keeps it consistent with GetHashCode.
		/// </summary>
		public override bool Equals(Object obj) {
			CplListImpl temp = obj as CplListImpl;
			if (temp == null)
				return false;
			return r.Equals(temp.r);
		}
		
		
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity ret=r.getContainer();
			var ret2 = new PrimitiveModelEntityImpl(ret);
			return ret2;
		}
		public String getDisplayString()
		{
			String ret=r.getDisplayString();
			return ret;
		}
		public void move(String tag, int newPosition)
		{
			r.move(tag,newPosition);
		}
		
	}
}
