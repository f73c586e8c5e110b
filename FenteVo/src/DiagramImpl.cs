/*
 * Wraps a VelteLix.Diagram so it can be used through the COM-visible Diagram interface, forwarding
 * every call to the wrapped object. Each member casts the wrapped object to the VelteLix interface
 * that declares the call, such as PropFeature, ModelEntity, SelectionEntity or
 * PrimitiveModelEntity, and invokes it. Any returned VelteLix object is wrapped in a new matching
 * Impl wrapper before going back to the caller. Members that take optional object arguments choose
 * the underlying overload from the runtime types of those arguments and throw ArgumentException
 * when no pattern matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
	/// <summary>
	/// With ClassInterfaceType.None, no class interface is generated, so COM clients reach this
	/// object only through the interfaces it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class DiagramImpl : Diagram
	{
		/// <summary>
		/// The wrapped diagram that every member forwards to; it is set once in the constructor and
		/// never replaced.
		/// </summary>
		private VelteLix.Diagram r;

		/// <summary>
		/// The constructor is internal, so only code in this assembly can create wrappers. It
		/// stores r without a null check, so a null r makes every member throw
		/// NullReferenceException.
		/// </summary>
		internal DiagramImpl (VelteLix.Diagram r)
		{
			this.r = r;
		}		


		/// <summary>
		/// Each call builds a fresh DiagramFeatureImpl, so two calls never return the same wrapper
		/// instance even when the underlying feature is the same.
		/// </summary>
		public DiagramFeature create(string tag, string oper)
		{
			VelteLix.DiagramFeature res = r.create(tag, oper);
			DiagramFeature res2 = new DiagramFeatureImpl(res);
			return res2;
		}

		public DiagramFeatureList feature()
		{
			VelteLix.DiagramFeatureList res = r.feature();
			DiagramFeatureList res2 = new DiagramFeatureListImpl(res);
			return res2;
		}

		/// <summary>
		/// The get_ prefix separates this tag lookup from the parameterless feature() list
		/// accessor; both forward to overloads of r.feature.
		/// </summary>
		public DiagramFeature get_feature(string tag)
		{
			VelteLix.DiagramFeature res = r.feature(tag);
			DiagramFeature res2 = new DiagramFeatureImpl(res);
			return res2;
		}

		public View view()
		{
			VelteLix.View res = r.view();
			View res2 = new ViewImpl(res);
			return res2;
		}

		// PropFeature

		public string[]  getAllowedPropertyValues(string name)
		{
			// The PropFeature members below cast r on every call. If the wrapped diagram does not
			// implement VelteLix.PropFeature, the call throws InvalidCastException instead of
			// returning a value.
			return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
		}

		public bool  getBoolean(string name)
		{
			return ((VelteLix.PropFeature)r).getBoolean(name);
		}

		public bool[]  getBooleanArray(string name)
		{
			return ((VelteLix.PropFeature)r).getBooleanArray(name);
		}

		public bool[,]  getBooleanMatrix(string name)
		{
			// The result passes through ConvertUtils.ja2a, which turns it into the rectangular [,]
			// array this interface declares. The double, int and string matrix getters follow the
			// same pattern.
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
		}

		public double  getDouble(string name)
		{
			return ((VelteLix.PropFeature)r).getDouble(name);
		}

		public double[]  getDoubleArray(string name)
		{
			return ((VelteLix.PropFeature)r).getDoubleArray(name);
		}

		public double[,]  getDoubleMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
		}

		public int  getEntryKeyIndex(string name, string key)
		{
			return ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
		}

		public string[]  getEntryKeys(string name)
		{
			return ((VelteLix.PropFeature)r).getEntryKeys(name);
		}

		public int  getInt(string name)
		{
			return ((VelteLix.PropFeature)r).getInt(name);
		}

		public int[]  getIntArray(string name)
		{
			return ((VelteLix.PropFeature)r).getIntArray(name);
		}

		public int[,]  getIntMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
		}

		/// <summary>
		/// Dispatches on the runtime types of up to three arguments; an argument the caller omits
		/// arrives as System.Reflection.Missing. Only four shapes are accepted: (string), (string,
		/// string), (string, int) and (string, int, int). Any other combination, including a null
		/// o1 or a Missing o2 followed by a present o3, throws ArgumentException.
		/// </summary>
		public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// The single-string form requires both later arguments to be Missing. A null o2
			// matches no branch and throws, so it is not treated as an omitted argument.
			if(o1 is String && o2 is Missing && o3 is Missing)
			{
				return ((VelteLix.PropFeature)r).getString((String)o1);
			}
			else if(o1 is String && o2 is String && o3 is Missing)
			{
				return ((VelteLix.PropFeature)r).getString((String)o1, (String)o2);
			}
			else if(o1 is String && (o2 is int || o2 is short) && o3 is Missing)
			{
				// A boxed short is accepted as well as int and widened with Convert.ToInt32. For
				// example, getString("n", (short)3) calls getString("n", 3); a long or byte
				// matches no branch and throws.
				return ((VelteLix.PropFeature)r).getString((String)o1, Convert.ToInt32(o2));
			}
			else if(o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short))
			{
				return ((VelteLix.PropFeature)r).getString((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
			}
			else
				throw new ArgumentException("Invalid argument type for function: Diagram.getString");
		}

		public string[]  getStringArray(string name)
		{
			return ((VelteLix.PropFeature)r).getStringArray(name);
		}

		public string[,]  getStringMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
		}

		public string  getType()
		{
			return ((VelteLix.PropFeature)r).getType();
		}

		public string  getValueType(string name)
		{
			return ((VelteLix.PropFeature)r).getValueType(name);
		}

		public bool  hasProperty(string name)
		{
			return ((VelteLix.PropFeature)r).hasProperty(name);
		}

		public bool  hasSelection()
		{
			return ((VelteLix.PropFeature)r).hasSelection();
		}

		/// <summary>
		/// The result is wrapped as a PropFeatureImpl rather than a DiagramImpl, so a chained call
		/// on it can use only the PropFeature members.
		/// </summary>
		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
		{
			VelteLix.PropFeature res = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
			PropFeature res2 = new PropFeatureImpl(res);
			return res2;
		}

		public string[]  properties()
		{
			return ((VelteLix.PropFeature)r).properties();
		}

		public PropFeature remove(string name, int index)
		{
			VelteLix.PropFeature res = ((VelteLix.PropFeature)r).remove(name, index);
			PropFeature res2 = new PropFeatureImpl(res);
			return res2;
		}

		public LocalSelection selection()
		{
			// This casts to SelectionEntity, whereas get_selection casts to PropFeature and uses
			// the overload that takes a name.
			VelteLix.LocalSelection res = ((VelteLix.SelectionEntity)r).selection();
			LocalSelection res2 = new LocalSelectionImpl(res);
			return res2;
		}

		public AbstractSelection get_selection(string name)
		{
			VelteLix.AbstractSelection res = ((VelteLix.PropFeature)r).selection(name);
			AbstractSelection res2 = new AbstractSelectionImpl(res);
			return res2;
		}


		/// <summary>
		/// Chooses the overload of set from the runtime type of o2. It accepts string, bool, double
		/// and int or short, each as a scalar, a one-dimensional array or a two-dimensional array.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2)
		{
			// Each branch tests an exact boxed type, so a float or long value for o2 matches
			// nothing and throws ArgumentException. Two-dimensional arrays pass through
			// ConvertUtils.a2ja before the call. For example, set("p", new double[,]{{1,2}}) goes
			// to the double[,] branch, and a2ja converts the array before set is called.
			if(o1 is String && o2 is String)
			{
				((VelteLix.PropFeature)r).set((String)o1, (String)o2);
			}
			else if(o1 is String && o2 is String[])
			{
				((VelteLix.PropFeature)r).set((String)o1, (String[])o2);
			}
			else if(o1 is String && o2 is String[,])
			{
				((VelteLix.PropFeature)r).set((String)o1, ConvertUtils.a2ja((String[,])o2));
			}
			else if(o1 is String && o2 is bool)
			{
				((VelteLix.PropFeature)r).set((String)o1, (bool)o2);
			}			
			else if(o1 is String && o2 is bool[])
			{
				((VelteLix.PropFeature)r).set((String)o1, (bool[])o2);
			}
			else if(o1 is String && o2 is bool[,])
			{
				((VelteLix.PropFeature)r).set((String)o1, ConvertUtils.a2ja((bool[,])o2));
			}
			else if(o1 is String && o2 is double)
			{
				((VelteLix.PropFeature)r).set((String)o1, (double)o2);
			}			
			else if(o1 is String && o2 is double[])
			{
				((VelteLix.PropFeature)r).set((String)o1, (double[])o2);
			}
			else if(o1 is String && o2 is double[,])
			{
				((VelteLix.PropFeature)r).set((String)o1, ConvertUtils.a2ja((double[,])o2));
			}
			else if(o1 is String && (o2 is int || o2 is short))
			{
				((VelteLix.PropFeature)r).set((String)o1, Convert.ToInt32(o2));
			}			
			else if(o1 is String && o2 is int[])
			{
				((VelteLix.PropFeature)r).set((String)o1, (int[])o2);
			}
			else if(o1 is String && o2 is int[,])
			{
				((VelteLix.PropFeature)r).set((String)o1, ConvertUtils.a2ja((int[,])o2));
			}
			else
				throw new ArgumentException("Invalid argument type for function: Diagram.set");
		}

		/// <summary>
		/// Needs three present arguments, two strings and a value that is a string, bool, double,
		/// int or short. Any omitted argument is Missing, so it fails every test and the call
		/// throws.
		/// </summary>
		public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if(o1 is String && o2 is String && o3 is String)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setEntry((String)o1, (String)o2, (String)o3);
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is String && o3 is bool)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setEntry((String)o1, (String)o2, (bool)o3);
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is String && o3 is double)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setEntry((String)o1, (String)o2, (double)o3);
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is String && (o3 is int || o3 is short))
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setEntry((String)o1, (String)o2, Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else
				throw new ArgumentException("Invalid argument type for function: Diagram.setEntry");
		}

		/// <summary>
		/// Three-argument forms take (name, value, index) and require o4 to be Missing.
		/// Four-argument forms take (name, scalar value, index, index) and accept only scalar
		/// values.
		/// </summary>
		public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			// Trace: setIndex("p", "x", (short)2) matches this branch with o4 Missing, and
			// Convert.ToInt32 turns the short into 2. Array values exist only in the
			// three-argument forms, so setIndex("p", new int[]{1}, 0, 1) throws.
			if(o1 is String && o2 is String && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (String)o2, Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is String[] && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (String[])o2, Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is bool && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (bool)o2, Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is bool[] && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (bool[])o2, Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is double && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (double)o2, Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is double[] && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (double[])o2, Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is int[] && (o3 is int || o3 is short) && o4 is Missing)
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (int[])o2, Convert.ToInt32(o3));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is String && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				// The four-argument forms carry two int indices, each of which may be passed as an
				// int or a short.
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (String)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else if(o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature res = ((VelteLix.PropFeature)r).setIndex((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature res2 = new PropFeatureImpl(res);
				return res2;
			}
			else
				throw new ArgumentException("Invalid argument type for function: Diagram.setIndex");
		}


		// ModelEntity

		public ModelEntity active(bool flag)
		{
			// The ModelEntity members below cast r on every call. The setters return a new
			// ModelEntityImpl over the result, so a chained call continues on the ModelEntity
			// interface instead of this Diagram wrapper.
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		/// <summary>
		/// Reads use the get_ name and call the parameterless overload, while the same name without
		/// the prefix takes a value and calls the setting overload. The comments, label, model,
		/// name, tag and version pairs follow this pattern.
		/// </summary>
		public string get_author()
		{
			return ((VelteLix.ModelEntity)r).author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string get_comments()
		{
			return ((VelteLix.ModelEntity)r).comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string dateCreated()
		{
			return ((VelteLix.ModelEntity)r).dateCreated();
		}

		public string dateModified()
		{
			return ((VelteLix.ModelEntity)r).dateModified();
		}

		public string docMarker([Optional] object o1)
		{
			// An omitted argument arrives as Missing and selects the parameterless overload. A
			// null o1 is neither Missing nor String, so it throws ArgumentException.
			if(o1 is Missing)
			{
                return ((VelteLix.ModelEntity)r).docMarker();

			}
			else if(o1 is String)
			{
                return ((VelteLix.ModelEntity)r).docMarker((String)o1);

			}
			else
				throw new ArgumentException("Invalid argument type for function: Diagram.docMarker");
		}

		public string help([Optional] object o1)
		{
			if(o1 is Missing)
			{
                return ((VelteLix.ModelEntity)r).help();

			}
			else if(o1 is String)
			{
                return ((VelteLix.ModelEntity)r).help((String)o1);

			}
			else
				throw new ArgumentException("Invalid argument type for function: Diagram.help");
		}

		public string icon()
		{
			return ((VelteLix.ModelEntity)r).icon();
		}

		public bool isActive()
		{
			return ((VelteLix.ModelEntity)r).isActive();
		}

		public string get_label()
		{
			return ((VelteLix.ModelEntity)r).label();
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string lastModifiedBy()
		{
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}

		public string get_model()
		{
			return ((VelteLix.ModelEntity)r).model();
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string get_name()
		{
			return ((VelteLix.ModelEntity)r).name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string scope()
		{
			return ((VelteLix.ModelEntity)r).scope();
		}

		public string get_tag()
		{
			return ((VelteLix.ModelEntity)r).tag();
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		/// <summary>
		/// Returns the underlying long unchanged, unlike dateCreated, which returns a string.
		/// </summary>
		public long timeCreated()
		{
			return ((VelteLix.ModelEntity)r).timeCreated();
		}

		public long timeModified()
		{
			return ((VelteLix.ModelEntity)r).timeModified();
		}

		public string get_version()
		{
			return ((VelteLix.ModelEntity)r).version();
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		/// <summary>
		/// ToString, GetHashCode and Equals all defer to the wrapped object, so the wrapper's
		/// identity is the identity of r.
		/// </summary>
		public override string ToString ()
		{
			return r.ToString ();
		}

		/// <summary>
		/// Delegating to r keeps hash codes consistent with Equals, so two wrappers over equal
		/// diagrams hash alike in dictionaries.
		/// </summary>
		public override int GetHashCode ()
		{
			return r.GetHashCode ();
		}

		public override bool Equals (object obj)
		{
			// Every call that returns a wrapper builds a new one, so two wrappers over the same
			// diagram are distinct references. This comparison of the wrapped objects is what
			// makes them compare equal.
			var o = obj as DiagramImpl;
			// A null argument, or an object that is not a DiagramImpl such as an ElementImpl, is
			// never equal, even if it wraps the same underlying object.
			if(o == null) return false;
			return r.Equals(o.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			// The container comes back as a PrimitiveModelEntityImpl, which exposes only the
			// PrimitiveModelEntity members, not the full Diagram interface.
			VelteLix.PrimitiveModelEntity res = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity res2 = new PrimitiveModelEntityImpl(res);
			return res2;
		}

		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
