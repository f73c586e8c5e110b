/*
 * Wraps a VelteLix.Constr for COM callers, forwarding each member to the wrapped object and
 * returning VelteLix results inside new FenteVo wrappers. Features come back as ConstrFeatureImpl
 * and the feature list as ConstrFeatureListImpl. The global and shape setters return a new
 * ConstrImpl around r's result rather than this wrapper.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using PrimitiveArray = System.Array;

namespace FenteVo
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ConstrImpl : Constr
	{
		/// <summary>
		/// The wrapped object every member forwards to, assigned once in the constructor.
		/// </summary>
		private VelteLix.Constr r;

		internal ConstrImpl(VelteLix.Constr r)
		{
			this.r = r;
		}
		
		public ConstrFeature create(string tag)
		{
			VelteLix.ConstrFeature retVal = r.create(tag);
			ConstrFeature retVal2 = new ConstrFeatureImpl(retVal);
			return retVal2;
		}
		/// <summary>
		/// The no-argument form returns the whole list wrapped in a new ConstrFeatureListImpl;
		/// get_feature below looks up a single feature by tag instead.
		/// </summary>
		public ConstrFeatureList feature()
		{
			VelteLix.ConstrFeatureList retVal = r.feature();
			ConstrFeatureList retVal2 = new ConstrFeatureListImpl(retVal);
			return retVal2;
		}
		public ConstrFeature get_feature(string tag)
		{
			VelteLix.ConstrFeature retVal = r.feature(tag);
			ConstrFeature retVal2 = new ConstrFeatureImpl(retVal);
			return retVal2;
		}
		/// <summary>
		/// get_global and global form a getter and setter over the same int; the setter returns a
		/// new ConstrImpl around what r.global(nglobal) returns.
		/// </summary>
		public int get_global()
		{
			int retVal = r.global();
			return retVal;
		}
		public Constr global(int nglobal)
		{
			VelteLix.Constr retVal = r.global(nglobal);
			Constr retVal2 = new ConstrImpl(retVal);
			return retVal2;
		}
		public string[] get_shape()
		{
			string[] retVal = r.shape();
			return retVal;
		}
		/// <summary>
		/// shtags is passed by ref, but this method only hands the array to r.shape and never
		/// reassigns the caller's reference.
		/// </summary>
		public Constr shape(ref string[] shtags)
		{
			VelteLix.Constr retVal = r.shape(shtags);
			Constr retVal2 = new ConstrImpl(retVal);
			return retVal2;
		}
		/// <summary>
		/// Entity setters such as active forward to r and return a new ModelEntityImpl around its
		/// result.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity retVal = r.active(flag);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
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
		/// An omitted argument arrives as Missing and selects the no-argument overload, and a
		/// string selects the string overload. Any other value, null included, throws
		/// ArgumentException.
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
			throw new ArgumentException("Invalid argument type for function: Constr.docMarker");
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
			throw new ArgumentException("Invalid argument type for function: Constr.help");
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
		public override string ToString()
		{
			return r.ToString();
		}
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}
		/// <summary>
		/// Returns false for null or anything that is not a ConstrImpl; otherwise equality is that
		/// of the wrapped objects, matching GetHashCode.
		/// </summary>
		public override bool Equals(Object obj)
		{
			ConstrImpl objc = obj as ConstrImpl;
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
