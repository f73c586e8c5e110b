/*
 * Wraps a VelteLix.ConstrFeature for COM callers and forwards each member to the wrapped feature.
 * When a result is a VelteLix object, it comes back inside a new FenteVo Impl wrapper.
 * Two-dimensional arrays are converted through ConvertUtils between the rectangular arrays this
 * interface uses and jagged arrays. set and setIndex take up to four loosely typed optional
 * arguments and choose an overload from their runtime types. Equality and hashing follow the
 * wrapped feature, so separate wrappers around the same feature compare equal.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using PrimitiveArray = System.Array;

namespace FenteVo
{
	/// <summary>
	/// With ClassInterfaceType.None, COM clients reach this class only through the ConstrFeature
	/// interface it implements, not through a generated class interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ConstrFeatureImpl : ConstrFeature
	{
		/// <summary>
		/// The wrapped feature that every member forwards to. It is assigned once by the
		/// constructor and never replaced. Nothing here checks it for null, so a wrapper built
		/// around null throws NullReferenceException from any member.
		/// </summary>
		private VelteLix.ConstrFeature r;

		/// <summary>
		/// Internal, so only code in this assembly can create the wrapper; ConstrFeatureListImpl
		/// and ConstrImpl build these from the features they get back.
		/// </summary>
		internal ConstrFeatureImpl(VelteLix.ConstrFeature r)
		{
			this.r = r;
		}
		
		/// <summary>
		/// Each call builds a fresh XDLocalSelectionImpl around r's result, so two calls give two
		/// distinct wrapper objects.
		/// </summary>
		public XDLocalSelection selection()
		{
			VelteLix.XDLocalSelection retVal = r.selection();
			XDLocalSelection retVal2 = new XDLocalSelectionImpl(retVal);
			return retVal2;
		}
		/// <summary>
		/// The get_ prefix keeps this named lookup apart from the no-argument selection() above;
		/// both forward to r.selection, and this one passes the name.
		/// </summary>
		public XDLocalSelection get_selection(string name)
		{
			VelteLix.XDLocalSelection retVal = r.selection(name);
			XDLocalSelection retVal2 = new XDLocalSelectionImpl(retVal);
			return retVal2;
		}
		public string[] getAllowedPropertyValues(string name)
		{
			string[] retVal = r.getAllowedPropertyValues(name);
			return retVal;
		}
		public bool getBoolean(string name)
		{
			bool retVal = r.getBoolean(name);
			return retVal;
		}
		public string[,] getDblStringArray(string name)
		{
			// ConvertUtils.ja2a turns r's value into the rectangular string[,] this method
			// returns. set goes the other way with a2ja, and getDoubleMatrix and getStringMatrix
			// follow the same path.
			var retVal1 = r.getDblStringArray(name);
			var retVal2 = ConvertUtils.ja2a(retVal1);
			return retVal2;
		}
		public double[] getDoubleArray(string name)
		{
			double[] retVal = r.getDoubleArray(name);
			return retVal;
		}
		public double[,] getDoubleMatrix(string name)
		{
			var retVal1 = r.getDoubleMatrix(name);
			var retVal2 = ConvertUtils.ja2a(retVal1);
			return retVal2;
		}
		public string getString(string name)
		{
			string retVal = r.getString(name);
			return retVal;
		}
		public string[] getStringArray(string name)
		{
			string[] retVal = r.getStringArray(name);
			return retVal;
		}
		public string[,] getStringMatrix(string name)
		{
			var retVal1 = r.getStringMatrix(name);
			var retVal2 = ConvertUtils.ja2a(retVal1);
			return retVal2;
		}
		public string getValueType(string name)
		{
			string retVal = r.getValueType(name);
			return retVal;
		}
		public bool hasProperty(string name)
		{
			bool retVal = r.hasProperty(name);
			return retVal;
		}
		public string[] properties()
		{
			string[] retVal = r.properties();
			return retVal;
		}
		/// <summary>
		/// Chooses a VelteLix set overload from the runtime types of the arguments, testing the
		/// patterns from top to bottom and taking the first match. An omitted optional argument
		/// arrives as Missing, which is how the argument count is told apart. Wherever an integer
		/// is expected, int and short are both accepted and widened with Convert.ToInt32. long,
		/// float, byte or any other type falls through to the ArgumentException at the end.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			if (o1 is string && o2 is string && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (string) o2;
				r.set(_o1, _o2);
				return;
			}
			if (o1 is string && o2 is string[] && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (string[]) o2;
				r.set(_o1, _o2);
				return;
			}
			// The caller's rectangular string[,] is converted by a2ja and cast to a jagged
			// String[][] before forwarding; the double[,] and int[,] branches below do the same.
			if (o1 is string && o2 is string[,] && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2a = (string[,]) o2;
				var _o2 = (String[][]) ConvertUtils.a2ja(_o2a);
				r.set(_o1, _o2);
				return;
			}
			if (o1 is string && o2 is bool && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (bool) o2;
				r.set(_o1, _o2);
				return;
			}
			if (o1 is string && o2 is double && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (double) o2;
				r.set(_o1, _o2);
				return;
			}
			if (o1 is string && o2 is double[] && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (double[]) o2;
				r.set(_o1, _o2);
				return;
			}
			if (o1 is string && o2 is double[,] && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2a = (double[,]) o2;
				var _o2 = (Double[][]) ConvertUtils.a2ja(_o2a);
				r.set(_o1, _o2);
				return;
			}
			// Example: set("n", (short)3) fails every earlier test, matches here, and forwards
			// r.set("n", 3) with an int.
			if (o1 is string && (o2 is int || o2 is short)  && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				r.set(_o1, _o2);
				return;
			}
			if (o1 is string && o2 is int[] && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (int[]) o2;
				r.set(_o1, _o2);
				return;
			}
			if (o1 is string && o2 is int[,] && o3 is Missing && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2a = (int[,]) o2;
				var _o2 = (Int32[][]) ConvertUtils.a2ja(_o2a);
				r.set(_o1, _o2);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short)  && o3 is string && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = (string) o3;
				r.set(_o1, _o2, _o3);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short)  && o3 is string[] && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = (string[]) o3;
				r.set(_o1, _o2, _o3);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short)  && o3 is double && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = (double) o3;
				r.set(_o1, _o2, _o3);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short)  && o3 is double[] && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = (double[]) o3;
				r.set(_o1, _o2, _o3);
				return;
			}
			// Example: set("a", 2, 5) lands here as r.set("a", 2, 5). set("a", 2, 5L) matches no
			// branch, because long is not accepted, and throws.
			if (o1 is string && (o2 is int || o2 is short)  && (o3 is int || o3 is short)  && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = Convert.ToInt32(o3);
				r.set(_o1, _o2, _o3);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short)  && o3 is int[] && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = (int[]) o3;
				r.set(_o1, _o2, _o3);
				return;
			}
			// Four-argument forms take a name, two integers, and a string, double or integer value
			// in o4.
			if (o1 is string && (o2 is int || o2 is short)  && (o3 is int || o3 is short)  && o4 is string ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = Convert.ToInt32(o3);
				var _o4 = (string) o4;
				r.set(_o1, _o2, _o3, _o4);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short)  && (o3 is int || o3 is short)  && o4 is double ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = Convert.ToInt32(o3);
				var _o4 = (double) o4;
				r.set(_o1, _o2, _o3, _o4);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short)  && (o3 is int || o3 is short)  && (o4 is int || o4 is short) ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = Convert.ToInt32(o3);
				var _o4 = Convert.ToInt32(o4);
				r.set(_o1, _o2, _o3, _o4);
				return;
			}
			// Reached by any combination not listed above, including any null argument, since null
			// fails every is test.
			throw new ArgumentException("Invalid argument type for function: ConstrFeature.set");
		}
		/// <summary>
		/// Uses the same dispatch scheme as set, but the integer position goes in o3, plus o4 for
		/// the four-argument forms. Each match returns r.setIndex's result wrapped in a new
		/// ParameterEntityImpl.
		/// </summary>
		public ParameterEntity setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			if (o1 is string && o2 is string && (o3 is int || o3 is short)  && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (string) o2;
				var _o3 = Convert.ToInt32(o3);
				var retVal = r.setIndex(_o1, _o2, _o3);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			if (o1 is string && o2 is string[] && (o3 is int || o3 is short)  && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (string[]) o2;
				var _o3 = Convert.ToInt32(o3);
				var retVal = r.setIndex(_o1, _o2, _o3);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			if (o1 is string && o2 is bool && (o3 is int || o3 is short)  && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (bool) o2;
				var _o3 = Convert.ToInt32(o3);
				var retVal = r.setIndex(_o1, _o2, _o3);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			if (o1 is string && o2 is double && (o3 is int || o3 is short)  && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (double) o2;
				var _o3 = Convert.ToInt32(o3);
				var retVal = r.setIndex(_o1, _o2, _o3);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			if (o1 is string && o2 is double[] && (o3 is int || o3 is short)  && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (double[]) o2;
				var _o3 = Convert.ToInt32(o3);
				var retVal = r.setIndex(_o1, _o2, _o3);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			// Example: setIndex("p", 7, (short)0) passes the int value test first and becomes
			// r.setIndex("p", 7, 0).
			if (o1 is string && (o2 is int || o2 is short)  && (o3 is int || o3 is short)  && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = Convert.ToInt32(o3);
				var retVal = r.setIndex(_o1, _o2, _o3);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			if (o1 is string && o2 is int[] && (o3 is int || o3 is short)  && o4 is Missing ) {
				var _o1 = (string) o1;
				var _o2 = (int[]) o2;
				var _o3 = Convert.ToInt32(o3);
				var retVal = r.setIndex(_o1, _o2, _o3);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			// Four-argument forms take integers in both o3 and o4 and accept only a string, double
			// or integer value, so a bool or an array with two positions throws.
			if (o1 is string && o2 is string && (o3 is int || o3 is short)  && (o4 is int || o4 is short) ) {
				var _o1 = (string) o1;
				var _o2 = (string) o2;
				var _o3 = Convert.ToInt32(o3);
				var _o4 = Convert.ToInt32(o4);
				var retVal = r.setIndex(_o1, _o2, _o3, _o4);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			if (o1 is string && o2 is double && (o3 is int || o3 is short)  && (o4 is int || o4 is short) ) {
				var _o1 = (string) o1;
				var _o2 = (double) o2;
				var _o3 = Convert.ToInt32(o3);
				var _o4 = Convert.ToInt32(o4);
				var retVal = r.setIndex(_o1, _o2, _o3, _o4);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			if (o1 is string && (o2 is int || o2 is short)  && (o3 is int || o3 is short)  && (o4 is int || o4 is short) ) {
				var _o1 = (string) o1;
				var _o2 = Convert.ToInt32(o2);
				var _o3 = Convert.ToInt32(o3);
				var _o4 = Convert.ToInt32(o4);
				var retVal = r.setIndex(_o1, _o2, _o3, _o4);
				var _retVal = new ParameterEntityImpl(retVal);
				return _retVal;

			}
			throw new ArgumentException("Invalid argument type for function: ConstrFeature.setIndex");
		}
		/// <summary>
		/// Setters such as this one forward to r and return a new ModelEntityImpl around r's
		/// result, not this wrapper.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity retVal = r.active(flag);
			ModelEntity retVal2 = new ModelEntityImpl(retVal);
			return retVal2;
		}
		/// <summary>
		/// Each getter in a get/set pair has a get_ prefix so it can sit beside the one-argument
		/// overload of the same name; it forwards to the no-argument form on r.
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
		/// An omitted argument calls the no-argument docMarker and a string calls the string
		/// overload. Anything else, null included, throws ArgumentException; help below dispatches
		/// the same way.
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
			throw new ArgumentException("Invalid argument type for function: ConstrFeature.docMarker");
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
			throw new ArgumentException("Invalid argument type for function: ConstrFeature.help");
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
		/// ToString, GetHashCode and Equals all defer to r, so identity follows the wrapped feature
		/// rather than this wrapper object.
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
		/// Returns false for null or for anything that is not a ConstrFeatureImpl; otherwise it
		/// compares the two wrapped features with their own Equals.
		/// </summary>
		public override bool Equals(Object obj)
		{
			ConstrFeatureImpl objc = obj as ConstrFeatureImpl;
			if (objc == null) return false;
			return r.Equals(objc.r);
		}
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
		public bool hasParam(string pname)
		{
			bool retVal = r.hasParam(pname);
			return retVal;
		}
		public string[] param()
		{
			string[] retVal = r.param();
			return retVal;
		}

	}
}
