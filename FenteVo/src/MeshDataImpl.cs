/*
 * Exposes a VelteLix.MeshData to COM callers by forwarding each member to the wrapped instance r.
 * Inherited operations reach the same object by casting it to VelteLix.PropFeature,
 * SelectionEntity, ModelEntity or PrimitiveModelEntity. Members that take [Optional] object
 * arguments choose the wrapped overload from the runtime types of those arguments. They treat
 * System.Reflection.Missing as an omitted argument, accept int or short for integers, and throw
 * ArgumentException when no shape matches. Two-dimensional arrays pass inbound through
 * ConvertUtils.a2ja and outbound through ja2a, returned VelteLix objects are wrapped in new *Impl
 * instances, and Equals and GetHashCode follow the wrapped object.
 */
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class MeshDataImpl : MeshData
	{
		/// <summary>
		/// Assigned once by the constructor and never replaced. Every member below calls through
		/// it, and Equals and GetHashCode use it as the wrapper's identity.
		/// </summary>
		private VelteLix.MeshData r;
		/// <summary>
		/// Internal, so code outside this assembly cannot build a wrapper; the setters below use it
		/// to wrap the objects the wrapped calls return.
		/// </summary>
		internal MeshDataImpl(VelteLix.MeshData r)
		{
			this.r = r;
		}
	
	
		public void clearData()
		{
			r.clearData();
		}

		public void createMesh()
		{
			r.createMesh();
		}

		/// <summary>
		/// Two call shapes are accepted: the type string alone, or the type string with two
		/// integers. Supplying o2 without o3 matches neither shape and throws. Example:
		/// getElem("x", (short)1, 5) widens both numbers to Int32 and calls the three-argument
		/// overload.
		/// </summary>
		public int[,] getElem(
			[Optional]
			object o1,
			[Optional]
			object o2,
			[Optional]
			object o3)
		{
			// An omitted optional object parameter arrives as System.Reflection.Missing, so this
			// test means only the type string was given.
			if(o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
				return ConvertUtils.ja2a(r.getElem((string)o1));
			// Both int and short are accepted because COM clients may pass 16-bit integers, and
			// Convert.ToInt32 widens either one. A long or double fails both tests and falls
			// through to the exception.
			if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
				return ConvertUtils.ja2a(r.getElem((string)o1,System.Convert.ToInt32(o2),System.Convert.ToInt32(o3)));
			// A null argument also ends here, because null satisfies none of the is tests above.
			throw new System.ArgumentException("Invalid argument type for function: MeshData.getElem");
		}

		/// <summary>
		/// Dispatches exactly like getElem, but the one-dimensional int[] result is returned
		/// without array conversion.
		/// </summary>
		public int[] getElemEntity(
			[Optional]
			object o1,
			[Optional]
			object o2,
			[Optional]
			object o3)
		{
			if(o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
				return r.getElemEntity((string)o1);
			if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
				return r.getElemEntity((string)o1,System.Convert.ToInt32(o2),System.Convert.ToInt32(o3));
			throw new System.ArgumentException("Invalid argument type for function: MeshData.getElemEntity");
		}

		public int getNumElem(string type)
		{
			return r.getNumElem(type);
		}

		public int getNumVertex()
		{
			return r.getNumVertex();
		}

		public string[] getTypes()
		{
			return r.getTypes();
		}

		/// <summary>
		/// With o1 omitted, the no-argument overload returns the whole vertex matrix. Otherwise
		/// both arguments must be int or short and are widened before the two-argument call.
		/// </summary>
		public double[,] getVertex(
			[Optional]
			object o1,
			[Optional]
			object o2)
		{
			if(o1 is System.Reflection.Missing)
				return ConvertUtils.ja2a(r.getVertex());
			if((o1 is int || o1 is short) && (o2 is int || o2 is short))
				return ConvertUtils.ja2a(r.getVertex(System.Convert.ToInt32(o1),System.Convert.ToInt32(o2)));
			throw new System.ArgumentException("Invalid argument type for function: MeshData.getVertex");
		}

		/// <summary>
		/// Returns a new MeshDataImpl around whatever the wrapped setElem returns, not this
		/// instance. If the wrapped call returns the same object, the new wrapper still compares
		/// equal to this one through Equals.
		/// </summary>
		public MeshData setElem(
			[Optional]
			object o1,
			[Optional]
			object o2,
			[Optional]
			object o3)
		{
			// The matrix must be a rectangular int[,]; a jagged int[][] fails this test and ends
			// in ArgumentException. The matrix goes through ConvertUtils.a2ja before the call.
			if(o1 is string && o2 is int[,] && o3 is System.Reflection.Missing)
			{
				VelteLix.MeshData result = r.setElem((string)o1,ConvertUtils.a2ja((int[,])o2));
				MeshData comResult = new MeshDataImpl(result);
				return comResult;
			}
			// In the second form, an int or short sits between the type string and the matrix, and
			// the matrix moves to o3.
			if(o1 is string && (o2 is int || o2 is short) && o3 is int[,])
			{
				VelteLix.MeshData result = r.setElem((string)o1,System.Convert.ToInt32(o2),ConvertUtils.a2ja((int[,])o3));
				MeshData comResult = new MeshDataImpl(result);
				return comResult;
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshData.setElem");
		}

		/// <summary>
		/// Same two shapes as setElem, but the one-dimensional int[] is passed on unchanged, with
		/// no a2ja step.
		/// </summary>
		public MeshData setElemEntity(
			[Optional]
			object o1,
			[Optional]
			object o2,
			[Optional]
			object o3)
		{
			if(o1 is string && o2 is int[] && o3 is System.Reflection.Missing)
			{
				VelteLix.MeshData result = r.setElemEntity((string)o1,(int[])o2);
				MeshData comResult = new MeshDataImpl(result);
				return comResult;
			}
			if(o1 is string && (o2 is int || o2 is short) && o3 is int[])
			{
				VelteLix.MeshData result = r.setElemEntity((string)o1,System.Convert.ToInt32(o2),(int[])o3);
				MeshData comResult = new MeshDataImpl(result);
				return comResult;
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshData.setElemEntity");
		}

		/// <summary>
		/// Only a double[,] is accepted as vertex data; an int[,] or float[,] matrix is rejected
		/// rather than converted.
		/// </summary>
		public MeshData setVertex(
			[Optional]
			object o1,
			[Optional]
			object o2)
		{
			if(o1 is double[,] && o2 is System.Reflection.Missing)
			{
				VelteLix.MeshData result = r.setVertex(ConvertUtils.a2ja((double[,])o1));
				MeshData comResult = new MeshDataImpl(result);
				return comResult;
			}
			// The integer comes first here and the matrix second, the reverse of the
			// single-argument form's position.
			if((o1 is int || o1 is short) && o2 is double[,])
			{
				VelteLix.MeshData result = r.setVertex(System.Convert.ToInt32(o1),ConvertUtils.a2ja((double[,])o2));
				MeshData comResult = new MeshDataImpl(result);
				return comResult;
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshData.setVertex");
		}

		/// <summary>
		/// An omitted argument selects the no-argument transfer, and a string selects the named
		/// overload. Any other value, including null, throws.
		/// </summary>
		public void transferMesh(
			[Optional]
			object o1)
		{
			if(o1 is System.Reflection.Missing)
			{
				r.transferMesh();
				return;
			}
			if(o1 is string)
			{
				r.transferMesh((string)o1);
				return;
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshData.transferMesh");
		}

		/// <summary>
		/// The PropFeature members from here on cast r on each call. If the wrapped object does not
		/// implement VelteLix.PropFeature, the cast throws InvalidCastException.
		/// </summary>
		public string[] getAllowedPropertyValues(string name)
		{
			return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
		}

		public bool getBoolean(string name)
		{
			return ((VelteLix.PropFeature)r).getBoolean(name);
		}

		public bool[] getBooleanArray(string name)
		{
			return ((VelteLix.PropFeature)r).getBooleanArray(name);
		}

		/// <summary>
		/// Matrix getters pass the wrapped result through ConvertUtils.ja2a so the caller receives
		/// a rectangular bool[,]; the one-dimensional getters return their arrays directly.
		/// </summary>
		public bool[,] getBooleanMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
		}

		public double getDouble(string name)
		{
			return ((VelteLix.PropFeature)r).getDouble(name);
		}

		public double[] getDoubleArray(string name)
		{
			return ((VelteLix.PropFeature)r).getDoubleArray(name);
		}

		public double[,] getDoubleMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
		}

		public int getEntryKeyIndex(string name,string key)
		{
			return ((VelteLix.PropFeature)r).getEntryKeyIndex(name,key);
		}

		public string[] getEntryKeys(string name)
		{
			return ((VelteLix.PropFeature)r).getEntryKeys(name);
		}

		public int getInt(string name)
		{
			return ((VelteLix.PropFeature)r).getInt(name);
		}

		public int[] getIntArray(string name)
		{
			return ((VelteLix.PropFeature)r).getIntArray(name);
		}

		public int[,] getIntMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
		}

		/// <summary>
		/// Four shapes are accepted: name; name and string; name and integer; and name with two
		/// integers. Their type tests never overlap. Example: getString("n", 2) takes the third
		/// branch, while getString("n", 2, 3) takes the fourth.
		/// </summary>
		public string getString(
			[Optional]
			object o1,
			[Optional]
			object o2,
			[Optional]
			object o3)
		{
			if(o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
				return ((VelteLix.PropFeature)r).getString((string)o1);
			if(o1 is string && o2 is string && o3 is System.Reflection.Missing)
				return ((VelteLix.PropFeature)r).getString((string)o1,(string)o2);
			if(o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing)
				return ((VelteLix.PropFeature)r).getString((string)o1,System.Convert.ToInt32(o2));
			if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
				return ((VelteLix.PropFeature)r).getString((string)o1,System.Convert.ToInt32(o2),System.Convert.ToInt32(o3));
			throw new System.ArgumentException("Invalid argument type for function: MeshData.getString");
		}

		public string[] getStringArray(string name)
		{
			return ((VelteLix.PropFeature)r).getStringArray(name);
		}

		public string[,] getStringMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
		}

		public string getType()
		{
			return ((VelteLix.PropFeature)r).getType();
		}

		public string getValueType(string name)
		{
			return ((VelteLix.PropFeature)r).getValueType(name);
		}

		public bool hasProperty(string name)
		{
			return ((VelteLix.PropFeature)r).hasProperty(name);
		}

		public bool hasSelection()
		{
			return ((VelteLix.PropFeature)r).hasSelection();
		}

		/// <summary>
		/// The result is wrapped as a PropFeatureImpl, so the caller gets the PropFeature interface
		/// rather than a MeshData wrapper.
		/// </summary>
		public PropFeature move(string name,int firstIndex,int lastIndex,int newPosition)
		{
			VelteLix.PropFeature result = ((VelteLix.PropFeature)r).move(name,firstIndex,lastIndex,newPosition);
			PropFeature comResult = new PropFeatureImpl(result);
			return comResult;
		}

		public string[] properties()
		{
			return ((VelteLix.PropFeature)r).properties();
		}

		public PropFeature remove(string name,int index)
		{
			VelteLix.PropFeature result = ((VelteLix.PropFeature)r).remove(name,index);
			PropFeature comResult = new PropFeatureImpl(result);
			return comResult;
		}

		/// <summary>
		/// Unlike the other members, this one casts r to VelteLix.SelectionEntity and wraps the
		/// LocalSelection it returns.
		/// </summary>
		public LocalSelection selection()
		{
			VelteLix.LocalSelection result = ((VelteLix.SelectionEntity)r).selection();
			LocalSelection comResult = new LocalSelectionImpl(result);
			return comResult;
		}

		/// <summary>
		/// Looks up a named selection through PropFeature.selection(name), which is distinct from
		/// the argument-free selection() above.
		/// </summary>
		public AbstractSelection get_selection(string name)
		{
			VelteLix.AbstractSelection result = ((VelteLix.PropFeature)r).selection(name);
			AbstractSelection comResult = new AbstractSelectionImpl(result);
			return comResult;
		}

		/// <summary>
		/// The value's runtime type picks the overload. A boxed value matches only its exact type,
		/// so a boxed 3 skips the double test and reaches the int branch, while 3.0 takes the
		/// double branch. A long, float or jagged array throws. Matrices go through a2ja;
		/// one-dimensional arrays are passed unchanged.
		/// </summary>
		public void set(
			[Optional]
			object o1,
			[Optional]
			object o2)
		{
			if(o1 is string && o2 is string)
			{
				((VelteLix.PropFeature)r).set((string)o1,(string)o2);
				return;
			}
			if(o1 is string && o2 is string[])
			{
				((VelteLix.PropFeature)r).set((string)o1,(string[])o2);
				return;
			}
			if(o1 is string && o2 is string[,])
			{
				((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((string[,])o2));
				return;
			}
			if(o1 is string && o2 is bool)
			{
				((VelteLix.PropFeature)r).set((string)o1,(bool)o2);
				return;
			}
			if(o1 is string && o2 is bool[])
			{
				((VelteLix.PropFeature)r).set((string)o1,(bool[])o2);
				return;
			}
			if(o1 is string && o2 is bool[,])
			{
				((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((bool[,])o2));
				return;
			}
			if(o1 is string && o2 is double)
			{
				((VelteLix.PropFeature)r).set((string)o1,(double)o2);
				return;
			}
			if(o1 is string && o2 is double[])
			{
				((VelteLix.PropFeature)r).set((string)o1,(double[])o2);
				return;
			}
			if(o1 is string && o2 is double[,])
			{
				((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((double[,])o2));
				return;
			}
			if(o1 is string && (o2 is int || o2 is short))
			{
				((VelteLix.PropFeature)r).set((string)o1,System.Convert.ToInt32(o2));
				return;
			}
			if(o1 is string && o2 is int[])
			{
				((VelteLix.PropFeature)r).set((string)o1,(int[])o2);
				return;
			}
			if(o1 is string && o2 is int[,])
			{
				((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((int[,])o2));
				return;
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshData.set");
		}

		/// <summary>
		/// The first two arguments must be strings, and the type of o3 picks the overload. An int
		/// or short value is widened to Int32, and any other type throws.
		/// </summary>
		public PropFeature setEntry(
			[Optional]
			object o1,
			[Optional]
			object o2,
			[Optional]
			object o3)
		{
			if(o1 is string && o2 is string && o3 is string)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setEntry((string)o1,(string)o2,(string)o3);
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is string && o3 is bool)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setEntry((string)o1,(string)o2,(bool)o3);
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is string && o3 is double)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setEntry((string)o1,(string)o2,(double)o3);
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is string && (o3 is int || o3 is short))
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setEntry((string)o1,(string)o2,System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshData.setEntry");
		}

		/// <summary>
		/// The first eight shapes require o4 to be omitted and take a value plus one integer. The
		/// last four take a value plus two integers, and exist only for string, bool, double and
		/// integer values. Example: setIndex("p", 1.5, 2) calls the double overload with 2;
		/// setIndex("p", "v", 0, 1) calls the four-argument string overload.
		/// </summary>
		public PropFeature setIndex(
			[Optional]
			object o1,
			[Optional]
			object o2,
			[Optional]
			object o3,
			[Optional]
			object o4)
		{
			if(o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(string)o2,System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(string[])o2,System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(bool)o2,System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(bool[])o2,System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(double)o2,System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(double[])o2,System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			// When all three trailing arguments are integers and o4 is present, this branch is
			// skipped and the last branch handles the call instead.
			if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,System.Convert.ToInt32(o2),System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(int[])o2,System.Convert.ToInt32(o3));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(string)o2,System.Convert.ToInt32(o3),System.Convert.ToInt32(o4));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(bool)o2,System.Convert.ToInt32(o3),System.Convert.ToInt32(o4));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,(double)o2,System.Convert.ToInt32(o3),System.Convert.ToInt32(o4));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			if(o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1,System.Convert.ToInt32(o2),System.Convert.ToInt32(o3),System.Convert.ToInt32(o4));
				PropFeature comResult = new PropFeatureImpl(result);
				return comResult;
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshData.setIndex");
		}

		/// <summary>
		/// The ModelEntity members from here on cast r on each call, and each setter wraps its
		/// result in a new ModelEntityImpl.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
		}

		/// <summary>
		/// Reads the value through the no-argument author(). The author(string) overload below sets
		/// it and returns a wrapper. The other get_ members pair with their setters the same way.
		/// </summary>
		public string get_author()
		{
			return ((VelteLix.ModelEntity)r).author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
		}

		public string get_comments()
		{
			return ((VelteLix.ModelEntity)r).comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
		}

		public string dateCreated()
		{
			return ((VelteLix.ModelEntity)r).dateCreated();
		}

		public string dateModified()
		{
			return ((VelteLix.ModelEntity)r).dateModified();
		}

		/// <summary>
		/// An omitted argument calls the no-argument docMarker, and a string calls the one-argument
		/// overload; any other value throws.
		/// </summary>
		public string docMarker(
			[Optional]
			object o1)
		{
			if(o1 is System.Reflection.Missing)
				return ((VelteLix.ModelEntity)r).docMarker();
			if(o1 is string)
				return ((VelteLix.ModelEntity)r).docMarker((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshData.docMarker");
		}

		/// <summary>
		/// Dispatches the same way as docMarker: an omitted argument or a string, and anything else
		/// throws ArgumentException.
		/// </summary>
		public string help(
			[Optional]
			object o1)
		{
			if(o1 is System.Reflection.Missing)
				return ((VelteLix.ModelEntity)r).help();
			if(o1 is string)
				return ((VelteLix.ModelEntity)r).help((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshData.help");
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
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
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
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
		}

		public string get_name()
		{
			return ((VelteLix.ModelEntity)r).name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
		}

		/// <summary>
		/// Like the other setters, this returns a new ModelEntityImpl around the wrapped result
		/// rather than this MeshDataImpl.
		/// </summary>
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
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
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
		}

		/// <summary>
		/// Returns the wrapped long unchanged; the units are whatever the wrapped timeCreated()
		/// uses.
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
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity comResult = new ModelEntityImpl(result);
			return comResult;
		}

		/// <summary>
		/// Delegates to the wrapped object so that the text a caller sees matches the underlying
		/// entity.
		/// </summary>
		public override string ToString()
		{
			return ((object)r).ToString();
		}

		/// <summary>
		/// Consistent with Equals, since two wrappers around the same r produce the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return ((object)r).GetHashCode();
		}

		/// <summary>
		/// Only another MeshDataImpl can compare equal. A null or a different wrapper type around
		/// the same object returns false, and otherwise the wrapped objects decide equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			var cw = obj as FenteVo.MeshDataImpl;
			if(cw == null)
				return false;
			else
				return ((object)r).Equals(cw.r);
		}

		/// <summary>
		/// Casts r to VelteLix.PrimitiveModelEntity and wraps the container it returns in a
		/// PrimitiveModelEntityImpl.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity result = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity comResult = new PrimitiveModelEntityImpl(result);
			return comResult;
		}

		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
