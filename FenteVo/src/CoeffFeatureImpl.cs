/*
 * Exposes a VelteLix.CoeffFeature to COM clients, forwarding each member to the wrapped instance
 * r. Typed property reads pass straight through, except two-dimensional results, which go through
 * ConvertUtils.ja2a to become the rectangular arrays the interface declares. Writes arrive through
 * set and setIndex as up to four untyped, optional arguments. Each of these methods tests the
 * runtime types in turn, widens COM integers, converts two-dimensional arrays and calls the typed
 * overload of the same shape. Combinations with no matching overload throw ArgumentException, and
 * library objects come back wrapped in new Impl instances.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;
using System.Reflection;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper for a VelteLix.CoeffFeature. It converts late-bound COM arguments into
	/// the typed overloads of the wrapped API.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CoeffFeatureImpl: CoeffFeature
	{
		/// <summary>
		/// The wrapped feature that every member reads or writes, set once by the internal
		/// constructor.
		/// </summary>
		private VelteLix.CoeffFeature r;

		internal CoeffFeatureImpl(VelteLix.CoeffFeature r)
		{
			this.r = r;
		}

		public string[] getAllowedPropertyValues(string name)
		{
			return r.getAllowedPropertyValues(name);
		}

		public bool getBoolean(string name)
		{
			return r.getBoolean(name);
		}

		/// <summary>
		/// The wrapped result goes through ConvertUtils.ja2a so the COM side receives a string[,].
		/// getDoubleMatrix and getStringMatrix do the same.
		/// </summary>
		public string[,] getDblStringArray(string name)
		{
			return ConvertUtils.ja2a(r.getDblStringArray(name));
		}

		/// <summary>
		/// One-dimensional arrays are returned as r gives them, with no conversion step.
		/// </summary>
		public double[] getDoubleArray(string name)
		{
			return r.getDoubleArray(name);
		}

		public double[,] getDoubleMatrix(string name)
		{
			return ConvertUtils.ja2a(r.getDoubleMatrix(name));
		}

		public string getString(string name)
		{
			return r.getString(name);
		}

		public string[] getStringArray(string name)
		{
			return r.getStringArray(name);
		}

		public string[,] getStringMatrix(string name)
		{
			return ConvertUtils.ja2a(r.getStringMatrix(name));
		}

		public string getValueType(string name)
		{
			return r.getValueType(name);
		}

		public bool hasProperty(string name)
		{
			return r.hasProperty(name);
		}

		public string[] properties()
		{
			return r.properties();
		}

		/// <summary>
		/// A string calls r.selection(string) and an omitted argument calls r.selection(). The two
		/// tests cannot both hold, so their order does not matter, and null or any other type
		/// throws.
		/// </summary>
		public LocalSelection selection([Optional] Object o1)
		{
			if (o1 is string)
			{
				VelteLix.LocalSelection __result = r.selection((string)o1);
				LocalSelection __result2 = new LocalSelectionImpl(__result);
				return __result2;
			}
			if (o1 is Missing)
			{
				VelteLix.LocalSelection __result = r.selection();
				LocalSelection __result2 = new LocalSelectionImpl(__result);
				return __result2;
			}
			throw new ArgumentException("Invalid argument type for function: CoeffFeature.selection");
		}

		/// <summary>
		/// Every branch requires a string in o1, and each branch tests a distinct tuple of argument
		/// types, so at most one can match. Omitted trailing arguments arrive as Missing, and those
		/// checks are what separate set(name, 3) from set(name, 3, "x").
		/// </summary>
		public void set([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
		{
			if (o1 is string && o2 is string && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, (string)o2);
				return;
			}
			if (o1 is string && o2 is string[] && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, (string[])o2);
				return;
			}
			// A rectangular string[,] from COM is converted with ConvertUtils.a2ja before the
			// call; the double[,] and int[,] branches do the same.
			if (o1 is string && o2 is string[,] && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, ConvertUtils.a2ja((string[,])o2));
				return;
			}
			if (o1 is string && o2 is bool && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, (bool)o2);
				return;
			}
			// Only a boxed double takes this branch. A client that sends 5 as an integer reaches
			// the int branch below instead, and a float, long or decimal value matches nothing and
			// throws.
			if (o1 is string && o2 is double && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, (double)o2);
				return;
			}
			if (o1 is string && o2 is double[] && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, (double[])o2);
				return;
			}
			if (o1 is string && o2 is double[,] && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, ConvertUtils.a2ja((double[,])o2));
				return;
			}
			// Both int and short are accepted because COM clients can send 16-bit integers. Either
			// is widened with Convert.ToInt32, so a short 7 becomes int 7 and calls r.set(name,
			// 7).
			if (o1 is string && (o2 is int || o2 is short) && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, System.Convert.ToInt32(o2));
				return;
			}
			if (o1 is string && o2 is int[] && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, (int[])o2);
				return;
			}
			if (o1 is string && o2 is int[,] && o3 is Missing && o4 is Missing)
			{
				r.set((string)o1, ConvertUtils.a2ja((int[,])o2));
				return;
			}
			// In the three-argument forms, the integer in o2 is followed by a string, string[],
			// double, double[], integer or int[] in o3. Each shape maps to the overload with the
			// same parameters.
			if (o1 is string && (o2 is int || o2 is short) && o3 is string && o4 is Missing)
			{
				r.set((string)o1, System.Convert.ToInt32(o2), (string)o3);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short) && o3 is string[] && o4 is Missing)
			{
				r.set((string)o1, System.Convert.ToInt32(o2), (string[])o3);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short) && o3 is double && o4 is Missing)
			{
				r.set((string)o1, System.Convert.ToInt32(o2), (double)o3);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short) && o3 is double[] && o4 is Missing)
			{
				r.set((string)o1, System.Convert.ToInt32(o2), (double[])o3);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is Missing)
			{
				r.set((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				return;
			}
			if (o1 is string && (o2 is int || o2 is short) && o3 is int[] && o4 is Missing)
			{
				r.set((string)o1, System.Convert.ToInt32(o2), (int[])o3);
				return;
			}
			// The four-argument forms need integers in o2 and o3, and accept a string, double or
			// integer in o4. For example, set("k", 1, 2, 0.5) calls r.set("k", 1, 2, 0.5).
			if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is string)
			{
				r.set((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string)o4);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is double)
			{
				r.set((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (double)o4);
				return;
			}
			if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				r.set((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				return;
			}
			// Reached for null arguments, a non-string o1, a value after an omitted argument, or
			// any shape not listed above, such as a bool followed by a third argument.
			throw new ArgumentException("Invalid argument type for function: CoeffFeature.set");
		}

		/// <summary>
		/// Every form needs a string in o1 and an int or short in o3; o2 selects the value
		/// overload, and o4, when given, must also be an integer. For example, setIndex("p", 2.5,
		/// 3) calls r.setIndex("p", 2.5, 3). The returned ParameterEntity is wrapped in a new
		/// ParameterEntityImpl, and two-dimensional arrays have no branch here, so they throw.
		/// </summary>
		public ParameterEntity setIndex([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
		{
			if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			// Both integers are widened separately, so setIndex("p", (short)4, 1) calls
			// r.setIndex("p", 4, 1).
			if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			// With a fourth argument, only a string, double or integer value in o2 is accepted. A
			// string[], bool, double[] or int[] value followed by a fourth argument throws.
			if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.ParameterEntity __result = r.setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				ParameterEntity __result2 = new ParameterEntityImpl(__result);
				return __result2;
			}
			throw new ArgumentException("Invalid argument type for function: CoeffFeature.setIndex");
		}

		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity __result = r.active(flag);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity __result = r.author(name);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity __result = r.comments(comment);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public string dateCreated()
		{
			return r.dateCreated();
		}

		public string dateModified()
		{
			return r.dateModified();
		}

		public string docMarker([Optional] Object o1)
		{
			if (o1 is Missing)
			{
				return r.docMarker();
			}
			if (o1 is string)
			{
				return r.docMarker((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: CoeffFeature.docMarker");
		}

		public string help([Optional] Object o1)
		{
			if (o1 is Missing)
			{
				return r.help();
			}
			if (o1 is string)
			{
				return r.help((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: CoeffFeature.help");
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
			VelteLix.ModelEntity __result = r.label(label);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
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
			VelteLix.ModelEntity __result = r.model(modelTag);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity __result = r.name(arg0);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity __result = r.resetAuthor(name);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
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
			VelteLix.ModelEntity __result = r.tag(tag);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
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
			VelteLix.ModelEntity __result = r.version(version);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public override String ToString()
		{
			return r.ToString();
		}

		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Equality and GetHashCode defer to r, so wrappers around equal features compare equal
		/// even though each is a separate object.
		/// </summary>
		public override bool Equals(object obj)
		{
			CoeffFeatureImpl __castObj = obj as CoeffFeatureImpl;
			if (__castObj == null) return false;

			return r.Equals(__castObj.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity __result = r.getContainer();
			PrimitiveModelEntity __result2 = new PrimitiveModelEntityImpl(__result);
			return __result2;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}

		/// <summary>
		/// hasParam and param forward to the wrapped feature with no conversion of name or result.
		/// </summary>
		public bool hasParam(string pname)
		{
			return r.hasParam(pname);
		}

		public string[] param()
		{
			return r.param();
		}
	}
}
