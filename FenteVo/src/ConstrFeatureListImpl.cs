/*
 * Wraps a VelteLix.ConstrFeatureList for COM callers and forwards each member to the wrapped list.
 * Methods that return a feature (create, copy, copyTo, duplicate, duplicateTo and get) wrap it in
 * a new ConstrFeatureImpl, and the entity setters wrap their result in a new ModelEntityImpl.
 * copy, docMarker and help choose an overload from the runtime types of optional arguments and
 * throw ArgumentException when none fits. Equality and hashing follow the wrapped list.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using PrimitiveArray = System.Array;

namespace FenteVo
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ConstrFeatureListImpl : ConstrFeatureList
	{
		/// <summary>
		/// The wrapped list, assigned once in the constructor and used by every member.
		/// </summary>
		private VelteLix.ConstrFeatureList r;

		internal ConstrFeatureListImpl(VelteLix.ConstrFeatureList r)
		{
			this.r = r;
		}
		
		/// <summary>
		/// Each call returns a new ConstrFeatureImpl, so two wrappers for the same feature are
		/// distinct objects that still compare equal through Equals when the wrapped features do.
		/// </summary>
		public ConstrFeature create(string tag)
		{
			VelteLix.ConstrFeature retVal = r.create(tag);
			ConstrFeature retVal2 = new ConstrFeatureImpl(retVal);
			return retVal2;
		}
		public void clear()
		{
			r.clear();
		}
		/// <summary>
		/// Two strings forward to the two-argument copy and three strings to the three-argument
		/// copy; an omitted o3 arrives as Missing. A null, a non-string, or an omitted o1 or o2
		/// matches neither branch and throws.
		/// </summary>
		public ConstrFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is string && o3 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (string) o2;
				var retVal = r.copy(_o1, _o2);
				var _retVal = new ConstrFeatureImpl(retVal);
				return _retVal;

			}
			if (o1 is string && o2 is string && o3 is string ) {
				var _o1 = (string) o1;
				var _o2 = (string) o2;
				var _o3 = (string) o3;
				var retVal = r.copy(_o1, _o2, _o3);
				var _retVal = new ConstrFeatureImpl(retVal);
				return _retVal;

			}
			throw new ArgumentException("Invalid argument type for function: ConstrFeatureList.copy");
		}
		public ConstrFeature copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.ConstrFeature retVal = r.copyTo(newTag, tag, insertAfter);
			ConstrFeature retVal2 = new ConstrFeatureImpl(retVal);
			return retVal2;
		}
		public ConstrFeature duplicate(string newTag, string tag)
		{
			VelteLix.ConstrFeature retVal = r.duplicate(newTag, tag);
			ConstrFeature retVal2 = new ConstrFeatureImpl(retVal);
			return retVal2;
		}
		public ConstrFeature duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.ConstrFeature retVal = r.duplicateTo(newTag, tag, insertAfter);
			ConstrFeature retVal2 = new ConstrFeatureImpl(retVal);
			return retVal2;
		}
		/// <summary>
		/// r's result is wrapped without a null check here, so a null from r.get becomes a wrapper
		/// around null rather than a null return.
		/// </summary>
		public ConstrFeature get(string tag)
		{
			VelteLix.ConstrFeature retVal = r.get(tag);
			ConstrFeature retVal2 = new ConstrFeatureImpl(retVal);
			return retVal2;
		}
		public int index(string tag)
		{
			int retVal = r.index(tag);
			return retVal;
		}
		public void remove(string tag)
		{
			r.remove(tag);
		}
		public int size()
		{
			int retVal = r.size();
			return retVal;
		}
		public string[] tags()
		{
			string[] retVal = r.tags();
			return retVal;
		}
		public string uniquetag(string tag)
		{
			string retVal = r.uniquetag(tag);
			return retVal;
		}
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity retVal = r.active(flag);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		/// <summary>
		/// Getters in a get/set pair carry a get_ prefix; the matching setter returns a new
		/// ModelEntityImpl around r's result.
		/// </summary>
		public string get_author()
		{
			string retVal = r.author();
			return retVal;
		}
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity retVal = r.author(name);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		public string get_comments()
		{
			string retVal = r.comments();
			return retVal;
		}
		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity retVal = r.comments(comment);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		public string dateCreated()
		{
			string retVal = r.dateCreated();
			return retVal;
		}
		public string dateModified()
		{
			string retVal = r.dateModified();
			return retVal;
		}
		/// <summary>
		/// Missing selects the no-argument docMarker and a string selects the string overload; any
		/// other value, null included, throws.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if (o1 is Missing ) {
				var retVal = r.docMarker();
				return retVal;

			}
			if (o1 is string ) {
				var _o1 = (string) o1;
				var retVal = r.docMarker(_o1);
				return retVal;

			}
			throw new ArgumentException("Invalid argument type for function: ConstrFeatureList.docMarker");
		}
		public string help([Optional] object o1)
		{
			if (o1 is Missing ) {
				var retVal = r.help();
				return retVal;

			}
			if (o1 is string ) {
				var _o1 = (string) o1;
				var retVal = r.help(_o1);
				return retVal;

			}
			throw new ArgumentException("Invalid argument type for function: ConstrFeatureList.help");
		}
		public string icon()
		{
			string retVal = r.icon();
			return retVal;
		}
		public bool isActive()
		{
			bool retVal = r.isActive();
			return retVal;
		}
		public string get_label()
		{
			string retVal = r.label();
			return retVal;
		}
		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity retVal = r.label(label);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		public string lastModifiedBy()
		{
			string retVal = r.lastModifiedBy();
			return retVal;
		}
		public string get_model()
		{
			string retVal = r.model();
			return retVal;
		}
		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity retVal = r.model(modelTag);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		public string get_name()
		{
			string retVal = r.name();
			return retVal;
		}
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity retVal = r.name(arg0);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity retVal = r.resetAuthor(name);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		public string scope()
		{
			string retVal = r.scope();
			return retVal;
		}
		public string get_tag()
		{
			string retVal = r.tag();
			return retVal;
		}
		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity retVal = r.tag(tag);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		public long timeCreated()
		{
			long retVal = r.timeCreated();
			return retVal;
		}
		public long timeModified()
		{
			long retVal = r.timeModified();
			return retVal;
		}
		public string get_version()
		{
			string retVal = r.version();
			return retVal;
		}
		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity retVal = r.version(version);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		/// <summary>
		/// ToString and GetHashCode defer to the wrapped list, consistent with Equals below.
		/// </summary>
		public override string ToString()
		{
			return r.ToString();
		}
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}
		/// <summary>
		/// Only another ConstrFeatureListImpl can be equal, and the comparison is then delegated to
		/// the two wrapped lists.
		/// </summary>
		public override bool Equals(Object obj)
		{
			ConstrFeatureListImpl objc = obj as ConstrFeatureListImpl;
			if (objc == null) return false;
			return r.Equals(objc.r);
		}
		/// <summary>
		/// Each call wraps the container in a new PrimitiveModelEntityImpl.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity retVal = r.getContainer();
			PrimitiveModelEntity retVal2 = new PrimitiveModelEntityImpl(retVal);
			return retVal2;
		}
		public string getDisplayString()
		{
			string retVal = r.getDisplayString();
			return retVal;
		}

	}
}
