/*
 * Exposes one VelteLix.ResultParam to COM clients by holding a reference to it and forwarding each
 * call. Methods with [Optional] object parameters check the runtime type of each argument, treat
 * Missing as an omitted argument, and call the matching VelteLix overload; any other combination
 * throws ArgumentException. Entity results come back inside newly created FenteVo wrappers on
 * every call, while strings, numbers and arrays pass through unchanged. Equality and hashing
 * follow the wrapped object, not the wrapper instance.
 */
namespace FenteVo
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;


	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ResultParamImpl : ResultParam
	{
		/// <summary>
		/// The wrapped object, assigned only by the constructor and read by every member.
		/// </summary>
		private VelteLix.ResultParam r;

		/// <summary>
		/// No null check is made, so a null argument surfaces later as a NullReferenceException
		/// from the first member called.
		/// </summary>
		internal ResultParamImpl(VelteLix.ResultParam r)
		{
			this.r = r;
		}

		/// <summary>
		/// One string selects the single-argument overload and two strings the two-argument one. A
		/// null or non-string o1, or an o2 that is neither string nor Missing, such as a number,
		/// falls through to the exception.
		/// </summary>
		public double evaluate([Optional] object o1, [Optional] object o2)
		{
			if (o1 is string && o2 is Missing) {
				return r.evaluate((string)o1);
			}
			if (o1 is string && o2 is string) {
				return r.evaluate((string)o1, (string)o2);
			}

			throw new System.ArgumentException("Invalid argument type for function: ResultParam.evaluate");
		}

		public double[] evaluateComplex([Optional] object o1, [Optional] object o2)
		{
			if (o1 is string && o2 is Missing) {
				return r.evaluateComplex((string)o1);
			}
			if (o1 is string && o2 is string) {
				return r.evaluateComplex((string)o1, (string)o2);
			}

			throw new System.ArgumentException("Invalid argument type for function: ResultParam.evaluateComplex");
		}

		public string evaluateUnit(string name)
		{
			return r.evaluateUnit(name);
		}

		/// <summary>
		/// Five argument shapes are accepted, told apart only by exact runtime types, so no call
		/// can match two branches. The char forms need a boxed char: loadFile("f.txt", ",") passes
		/// a string with o3 Missing, which fails the char test of the second branch and the
		/// o3-is-string test of the third, so it throws.
		/// </summary>
		public void loadFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			if (o1 is string && o2 is Missing && o3 is Missing && o4 is Missing) {
				r.loadFile((string)o1);
				return;
			}
			if (o1 is string && o2 is char && o3 is Missing && o4 is Missing) {
				r.loadFile((string)o1, (char)o2);
				return;
			}
			if (o1 is string && o2 is string && o3 is string && o4 is Missing) {
				r.loadFile((string)o1, (string)o2, (string)o3);
				return;
			}
			if (o1 is string && o2 is char && o3 is bool && o4 is Missing) {
				r.loadFile((string)o1, (char)o2, (bool)o3);
				return;
			}
			if (o1 is string && o2 is string && o3 is string && o4 is bool) {
				r.loadFile((string)o1, (string)o2, (string)o3, (bool)o4);
				return;
			}

			throw new System.ArgumentException("Invalid argument type for function: ResultParam.loadFile");
		}

		/// <summary>
		/// The string-triple forms need two or three trailing bools: saveFile("a", "b", "c", true)
		/// leaves o5 Missing, matches no branch and throws.
		/// </summary>
		public void saveFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4, [Optional] object o5, [Optional] object o6)
		{
			if (o1 is string && o2 is Missing && o3 is Missing && o4 is Missing && o5 is Missing && o6 is Missing) {
				r.saveFile((string)o1);
				return;
			}
			if (o1 is string && o2 is char && o3 is Missing && o4 is Missing && o5 is Missing && o6 is Missing) {
				r.saveFile((string)o1, (char)o2);
				return;
			}
			if (o1 is string && o2 is char && o3 is bool && o4 is Missing && o5 is Missing && o6 is Missing) {
				r.saveFile((string)o1, (char)o2, (bool)o3);
				return;
			}
			if (o1 is string && o2 is string && o3 is string && o4 is bool && o5 is bool && o6 is Missing) {
				r.saveFile((string)o1, (string)o2, (string)o3, (bool)o4, (bool)o5);
				return;
			}
			if (o1 is string && o2 is string && o3 is string && o4 is bool && o5 is bool && o6 is bool) {
				r.saveFile((string)o1, (string)o2, (string)o3, (bool)o4, (bool)o5, (bool)o6);
				return;
			}

			throw new System.ArgumentException("Invalid argument type for function: ResultParam.saveFile");
		}

		/// <summary>
		/// The ExpressionBase returned by the VelteLix call is wrapped in a new ExpressionBaseImpl
		/// rather than returning this wrapper; descr, remove and rename do the same.
		/// </summary>
		public ExpressionBase clear()
		{
			VelteLix.ExpressionBase a0 = r.clear();
			ExpressionBase t0 = new ExpressionBaseImpl(a0);
			return t0;
		}

		/// <summary>
		/// Reading uses get_descr with only the variable name and returns a string, while descr
		/// with two arguments returns a wrapped ExpressionBase.
		/// </summary>
		public string get_descr(string var)
		{
			return r.descr(var);
		}

		public ExpressionBase descr(string var, string descr)
		{
			VelteLix.ExpressionBase a0 = r.descr(var, descr);
			ExpressionBase t0 = new ExpressionBaseImpl(a0);
			return t0;
		}

		public string get(string var)
		{
			return r.get(var);
		}

		public ExpressionBase remove(string var)
		{
			VelteLix.ExpressionBase a0 = r.remove(var);
			ExpressionBase t0 = new ExpressionBaseImpl(a0);
			return t0;
		}

		public ExpressionBase rename(string oldName, string newName)
		{
			VelteLix.ExpressionBase a0 = r.rename(oldName, newName);
			ExpressionBase t0 = new ExpressionBaseImpl(a0);
			return t0;
		}

		/// <summary>
		/// The value is matched as string or double, with an optional trailing string. Only a boxed
		/// double counts as numeric: set("x", 5) boxes an int, fails both double tests and throws,
		/// so integer values must arrive as 5.0.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is string && o3 is Missing) {
				r.set((string)o1, (string)o2);
				return;
			}
			if (o1 is string && o2 is double && o3 is Missing) {
				r.set((string)o1, (double)o2);
				return;
			}
			if (o1 is string && o2 is string && o3 is string) {
				r.set((string)o1, (string)o2, (string)o3);
				return;
			}
			if (o1 is string && o2 is double && o3 is string) {
				r.set((string)o1, (double)o2, (string)o3);
				return;
			}

			throw new System.ArgumentException("Invalid argument type for function: ResultParam.set");
		}

		public string[] varnames()
		{
			return r.varnames();
		}

		/// <summary>
		/// Each ModelEntity-returning method here wraps the result in a new ModelEntityImpl, while
		/// the matching get_ method returns the plain string.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity a0 = r.active(flag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity a0 = r.author(name);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity a0 = r.comments(comment);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string dateCreated()
		{
			return r.dateCreated();
		}

		public string dateModified()
		{
			return r.dateModified();
		}

		/// <summary>
		/// An omitted argument calls the parameterless overload; a null o1 is neither Missing nor
		/// string and throws.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.docMarker();
			}
			if (o1 is string) {
				return r.docMarker((string)o1);
			}

			throw new System.ArgumentException("Invalid argument type for function: ResultParam.docMarker");
		}

		public string help([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.help();
			}
			if (o1 is string) {
				return r.help((string)o1);
			}

			throw new System.ArgumentException("Invalid argument type for function: ResultParam.help");
		}

		public string icon()
		{
			return r.icon();
		}

		public bool isActive()
		{
			return r.isActive();
		}

		public string get_label()
		{
			return r.label();
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity a0 = r.label(label);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string lastModifiedBy()
		{
			return r.lastModifiedBy();
		}

		public string get_model()
		{
			return r.model();
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity a0 = r.model(modelTag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity a0 = r.name(arg0);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity a0 = r.resetAuthor(name);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string scope()
		{
			return r.scope();
		}

		public string get_tag()
		{
			return r.tag();
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity a0 = r.tag(tag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public long timeCreated()
		{
			return r.timeCreated();
		}

		public long timeModified()
		{
			return r.timeModified();
		}

		public string get_version()
		{
			return r.version();
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity a0 = r.version(version);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public override string ToString()
		{
			return r.ToString();
		}

		/// <summary>
		/// Delegating keeps hashing consistent with Equals, so two wrappers around one VelteLix
		/// object, made by separate calls, hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		public override bool Equals(System.Object obj)
		{
			// Only another ResultParamImpl can compare equal; null or any other type returns
			// false, even a different wrapper holding the same underlying object.
			ResultParamImpl r2 = obj as ResultParamImpl;
			if (r2 == null) {
				return false;
			}
			return r.Equals(r2.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity a0 = r.getContainer();
			PrimitiveModelEntity t0 = new PrimitiveModelEntityImpl(a0);
			return t0;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}
	}
}
