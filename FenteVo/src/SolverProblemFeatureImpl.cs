/*
 * Wraps a VelteLix.SolverProblemFeature so COM clients can use it through the SolverProblemFeature
 * interface; with ClassInterfaceType.None no class interface is generated, so COM clients see only
 * the interfaces the class implements. Each member forwards to the wrapped instance. Any VelteLix
 * object that comes back is put in a new matching Impl wrapper before it is returned. Members that
 * take [Optional] object arguments pick the wrapped overload from the runtime types of their
 * arguments, with System.Reflection.Missing marking an omitted argument. Rectangular arrays are
 * passed through ConvertUtils in both directions.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class SolverProblemFeatureImpl : SolverProblemFeature
	{
		/// <summary>
		/// The wrapped instance. It is set only by the constructor, every member forwards to it,
		/// and Equals and GetHashCode are defined in terms of it.
		/// </summary>
		private VelteLix.SolverProblemFeature r;

		/// <summary>
		/// Internal, so only code in this assembly creates wrappers. There is no null check, so a
		/// null argument shows up later as a NullReferenceException on the first forwarded call.
		/// </summary>
		internal SolverProblemFeatureImpl(VelteLix.SolverProblemFeature r)
		{
			this.r = r;
		}

		/// <summary>
		/// The arrays are ref to fit the COM signature. This method never reassigns them, so the
		/// caller's variables still point at the same arrays afterwards.
		/// </summary>
		public void addSparseMatrixVal(String mName, ref int[] row, ref int[] col, ref double[] val)
		{
			r.addSparseMatrixVal(mName, row, col, val);
		}

		public void addSparseMatrixValImag(String mName, ref int[] row, ref int[] col, ref double[] val)
		{
			r.addSparseMatrixValImag(mName, row, col, val);
		}

		/// <summary>
		/// Each call builds a new SolverFeatureImpl around whatever the wrapped call returns, so
		/// two calls give two distinct wrapper objects.
		/// </summary>
		public SolverFeature clearXmesh()
		{
			VelteLix.SolverFeature inst = r.clearXmesh();
			SolverFeatureImpl v = new SolverFeatureImpl(inst);
			return v;
		}

		/// <summary>
		/// The tag and operation name are passed through unchanged; checks on them are left to the
		/// wrapped create.
		/// </summary>
		public SolverFeature create(String tag, String oper)
		{
			VelteLix.SolverFeature inst = r.create(tag, oper);
			SolverFeatureImpl v = new SolverFeatureImpl(inst);
			return v;
		}

		public void createSparseMatrix(String mName, int M, int N, int Nnz, bool isReal)
		{
			r.createSparseMatrix(mName, M, N, Nnz, isReal);
		}

		public void createVector(String mName, int M, bool isReal)
		{
			r.createVector(mName, M, isReal);
		}

		/// <summary>
		/// The list that comes back is wrapped the same way as single features.
		/// </summary>
		public SolverFeatureList feature()
		{
			VelteLix.SolverFeatureList inst = r.feature();
			SolverFeatureListImpl v = new SolverFeatureListImpl(inst);
			return v;
		}

		/// <summary>
		/// COM interfaces cannot overload by parameter list, so the wrapped feature(tag) overload
		/// is exposed under a separate name from the parameterless feature().
		/// </summary>
		public SolverFeature get_feature(String tag)
		{
			VelteLix.SolverFeature inst = r.feature(tag);
			SolverFeatureImpl v = new SolverFeatureImpl(inst);
			return v;
		}

		/// <summary>
		/// getM, getN and getNnz report the sizes that were given when the named matrix was
		/// created.
		/// </summary>
		public int getM(String mName)
		{
			return r.getM(mName);
		}

		public int getN(String mName)
		{
			return r.getN(mName);
		}

		public int getNnz(String mName)
		{
			return r.getNnz(mName);
		}

		public int[] getSparseMatrixCol(String mName)
		{
			return r.getSparseMatrixCol(mName);
		}

		/// <summary>
		/// start and stop are passed through as given; what range they cover, and what happens when
		/// it is out of bounds, is up to the wrapped call.
		/// </summary>
		public int[] getSparseMatrixColBlock(String mName, int start, int stop)
		{
			return r.getSparseMatrixColBlock(mName, start, stop);
		}

		public int[] getSparseMatrixRow(String mName)
		{
			return r.getSparseMatrixRow(mName);
		}

		public int[] getSparseMatrixRowBlock(String mName, int start, int stop)
		{
			return r.getSparseMatrixRowBlock(mName, start, stop);
		}

		public double[] getSparseMatrixVal(String mName)
		{
			return r.getSparseMatrixVal(mName);
		}

		public double[] getSparseMatrixValBlock(String mName, int start, int stop)
		{
			return r.getSparseMatrixValBlock(mName, start, stop);
		}

		/// <summary>
		/// The Imag getters read the imaginary part kept apart from the real values; isReal reports
		/// which kind the named object is.
		/// </summary>
		public double[] getSparseMatrixValImag(String mName)
		{
			return r.getSparseMatrixValImag(mName);
		}

		public double[] getSparseMatrixValImagBlock(String mName, int start, int stop)
		{
			return r.getSparseMatrixValImagBlock(mName, start, stop);
		}

		public double[] getVector(String mName)
		{
			return r.getVector(mName);
		}

		public double[] getVectorBlock(String mName, int start, int stop)
		{
			return r.getVectorBlock(mName, start, stop);
		}

		public double[] getVectorImag(String mName)
		{
			return r.getVectorImag(mName);
		}

		public double[] getVectorImagBlock(String mName, int start, int stop)
		{
			return r.getVectorImagBlock(mName, start, stop);
		}

		/// <summary>
		/// hasError, hasProblem and hasWarning only report what the wrapped object says and do not
		/// change any state.
		/// </summary>
		public bool hasError()
		{
			return r.hasError();
		}

		public bool hasProblem()
		{
			return r.hasProblem();
		}

		public bool hasWarning()
		{
			return r.hasWarning();
		}

		public bool isReal(String mName)
		{
			return r.isReal(mName);
		}

		/// <summary>
		/// problem() returns the whole list, wrapped.
		/// </summary>
		public SolverProblemFeatureList problem()
		{
			VelteLix.SolverProblemFeatureList inst = r.problem();
			SolverProblemFeatureListImpl v = new SolverProblemFeatureListImpl(inst);
			return v;
		}

		/// <summary>
		/// This is the overload of the wrapped problem method that takes a name. Its result is
		/// wrapped in this same class, so calls can be chained to nested problem features.
		/// </summary>
		public SolverProblemFeature get_problem(String fname)
		{
			VelteLix.SolverProblemFeature inst = r.problem(fname);
			SolverProblemFeatureImpl v = new SolverProblemFeatureImpl(inst);
			return v;
		}

		public void setVector(String mName, ref double[] val)
		{
			r.setVector(mName, val);
		}

		/// <summary>
		/// start is passed through unchanged. The wrapped call decides where in the vector the
		/// values land.
		/// </summary>
		public void setVectorBlock(String mName, ref double[] val, int start)
		{
			r.setVectorBlock(mName, val, start);
		}

		public void setVectorImag(String mName, ref double[] val)
		{
			r.setVectorImag(mName, val);
		}

		public void setVectorImagBlock(String mName, ref double[] val, int start)
		{
			r.setVectorImagBlock(mName, val, start);
		}

		/// <summary>
		/// Chooses the overload from the argument. An omitted argument arrives as Missing and calls
		/// the parameterless form, and a string is used as the tag. Anything else throws
		/// ArgumentException, including null, because null is neither Missing nor a string.
		/// </summary>
		public XmeshInfo xmeshInfo([Optional] object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				VelteLix.XmeshInfo inst = r.xmeshInfo();
				XmeshInfoImpl v = new XmeshInfoImpl(inst);
				return v;
			}

			else if (o1 is string)
			{
				VelteLix.XmeshInfo inst = r.xmeshInfo((string)o1);
				XmeshInfoImpl v = new XmeshInfoImpl(inst);
				return v;
			}

			else
			 throw new System.ArgumentException("Invalid argument type for function: SolverProblemFeature.xmeshInfo");
		}

		public string[] getAllowedPropertyValues(String name)
		{
			return r.getAllowedPropertyValues(name);
		}

		public bool getBoolean(String name)
		{
			return r.getBoolean(name);
		}

		public bool[] getBooleanArray(String name)
		{
			return r.getBooleanArray(name);
		}

		/// <summary>
		/// The wrapped getter's result goes through ConvertUtils.ja2a to become the rectangular
		/// bool[,] this method returns. The double, int and string matrix getters do the same.
		/// </summary>
		public bool[,] getBooleanMatrix(String name)
		{
			return ConvertUtils.ja2a(r.getBooleanMatrix(name));
		}

		public double getDouble(String name)
		{
			return r.getDouble(name);
		}

		public double[] getDoubleArray(String name)
		{
			return r.getDoubleArray(name);
		}

		public double[,] getDoubleMatrix(String name)
		{
			return ConvertUtils.ja2a(r.getDoubleMatrix(name));
		}

		/// <summary>
		/// The name and key are passed through unchanged; the index comes from the wrapped call.
		/// </summary>
		public int getEntryKeyIndex(String name, String key)
		{
			return r.getEntryKeyIndex(name, key);
		}

		public String[] getEntryKeys(String name)
		{
			return r.getEntryKeys(name);
		}

		public int getInt(String name)
		{
			return r.getInt(name);
		}

		public int[] getIntArray(String name)
		{
			return r.getIntArray(name);
		}

		public int[,] getIntMatrix(String name)
		{
			return ConvertUtils.ja2a(r.getIntMatrix(name));
		}

		/// <summary>
		/// Four call shapes are accepted: (name), (name, string), (name, index) and (name, index,
		/// index). Indices may be int or short, since a COM client may send a 16-bit integer, and
		/// Convert.ToInt32 widens them; for example ("p", (short)2) ends up as getString("p", 2). A
		/// string second argument together with a third argument, or a long or double index,
		/// matches no branch and throws.
		/// </summary>
		public String getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
			{
				return r.getString((string)o1);
			}

			else if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
			{
				return r.getString((string)o1, (string)o2);
			}

			else if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing)
			{
				return r.getString((string)o1, System.Convert.ToInt32(o2));
			}

			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
			{
				return r.getString((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
			}

			else
			 throw new System.ArgumentException("Invalid argument type for function: SolverProblemFeature.getString");
		}

		public string[] getStringArray(String name)
		{
			return r.getStringArray(name);
		}

		/// <summary>
		/// The result is converted to string[,] through ConvertUtils.ja2a.
		/// </summary>
		public string[,] getStringMatrix(String name)
		{
			return ConvertUtils.ja2a(r.getStringMatrix(name));
		}

		public string getType()
		{
			return r.getType();
		}

		public string getValueType(String name)
		{
			return r.getValueType(name);
		}

		public bool hasProperty(String name)
		{
			return r.hasProperty(name);
		}

		public bool hasSelection()
		{
			return r.hasSelection();
		}

		/// <summary>
		/// The indices are passed through as given; the wrapped call returns the feature as a
		/// PropFeature, which gets a new wrapper.
		/// </summary>
		public PropFeature move(String name, int firstIndex, int lastIndex, int newPosition)
		{
			VelteLix.PropFeature inst = r.move(name, firstIndex, lastIndex, newPosition);
			PropFeatureImpl v = new PropFeatureImpl(inst);
			return v;
		}

		public String[] properties()
		{
			return r.properties();
		}

		public PropFeature remove(String name, int index)
		{
			VelteLix.PropFeature inst = r.remove(name, index);
			PropFeatureImpl v = new PropFeatureImpl(inst);
			return v;
		}

		public LocalSelection selection()
		{
			VelteLix.LocalSelection inst = r.selection();
			LocalSelectionImpl v = new LocalSelectionImpl(inst);
			return v;
		}

		/// <summary>
		/// This overload takes a name and returns the more general AbstractSelection, whereas
		/// selection() with no arguments returns a LocalSelection.
		/// </summary>
		public AbstractSelection get_selection(String name)
		{
			VelteLix.AbstractSelection inst = r.selection(name);
			AbstractSelectionImpl v = new AbstractSelectionImpl(inst);
			return v;
		}

		/// <summary>
		/// Branches are tried in order, and the runtime type of o2 decides which wrapped set
		/// overload is called. Only string, bool, double, int or short values, and their one- and
		/// two-dimensional arrays, are accepted. A float, a long, a null value or an omitted
		/// argument matches nothing and throws ArgumentException.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2)
		{
			if (o1 is string && o2 is string)
			{
				r.set((string)o1, (string)o2);
				return;
			}

			else if (o1 is string && o2 is string[])
			{
				r.set((string)o1, (string[])o2);
				return;
			}

			else if (o1 is string && o2 is string[,])
			{
				// Rectangular arrays go through ConvertUtils.a2ja to get the form the wrapped set
				// overload takes. The bool, double and int matrix branches do the same.
				r.set((string)o1, ConvertUtils.a2ja((string[,])o2));
				return;
			}

			else if (o1 is string && o2 is bool)
			{
				r.set((string)o1, (bool)o2);
				return;
			}

			else if (o1 is string && o2 is bool[])
			{
				r.set((string)o1, (bool[])o2);
				return;
			}

			else if (o1 is string && o2 is bool[,])
			{
				r.set((string)o1, ConvertUtils.a2ja((bool[,])o2));
				return;
			}

			else if (o1 is string && o2 is double)
			{
				// Only a boxed double matches here; a boxed float would fall through to the
				// exception.
				r.set((string)o1, (double)o2);
				return;
			}

			else if (o1 is string && o2 is double[])
			{
				r.set((string)o1, (double[])o2);
				return;
			}

			else if (o1 is string && o2 is double[,])
			{
				r.set((string)o1, ConvertUtils.a2ja((double[,])o2));
				return;
			}

			else if (o1 is string && (o2 is int || o2 is short))
			{
				// A short is widened with Convert.ToInt32, so (name, (short)5) sets the same value
				// as (name, 5).
				r.set((string)o1, System.Convert.ToInt32(o2));
				return;
			}

			else if (o1 is string && o2 is int[])
			{
				r.set((string)o1, (int[])o2);
				return;
			}

			else if (o1 is string && o2 is int[,])
			{
				r.set((string)o1, ConvertUtils.a2ja((int[,])o2));
				return;
			}

			else
			 throw new System.ArgumentException("Invalid argument type for function: SolverProblemFeature.set");
		}

		/// <summary>
		/// The first two arguments must be strings. The type of the third picks the overload, with
		/// short widened to int. The wrapped call's result is returned as a new PropFeatureImpl.
		/// </summary>
		public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is string && o3 is string)
			{
				VelteLix.PropFeature inst = r.setEntry((string)o1, (string)o2, (string)o3);
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is string && o3 is bool)
			{
				VelteLix.PropFeature inst = r.setEntry((string)o1, (string)o2, (bool)o3);
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is string && o3 is double)
			{
				VelteLix.PropFeature inst = r.setEntry((string)o1, (string)o2, (double)o3);
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is string && (o3 is int || o3 is short))
			{
				VelteLix.PropFeature inst = r.setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else
			 throw new System.ArgumentException("Invalid argument type for function: SolverProblemFeature.setEntry");
		}

		/// <summary>
		/// The forms with three arguments need o4 to be Missing, and they accept string, bool,
		/// double, int and their one-dimensional arrays. The forms with four arguments accept only
		/// single string, bool, double or int values with two indices, so an array passed with two
		/// indices throws. For example ("p", 1.5, 2) calls setIndex(name, double, 2).
		/// </summary>
		public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (bool[])o2, System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature inst = r.setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeatureImpl v = new PropFeatureImpl(inst);
				return v;
			}

			else
			 throw new System.ArgumentException("Invalid argument type for function: SolverProblemFeature.setIndex");
		}

		/// <summary>
		/// The result is a new ModelEntityImpl around what the wrapped call returns, not this
		/// wrapper. The other setters that return a ModelEntity work the same way.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity inst = r.active(flag);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}

		/// <summary>
		/// Each get_ method pairs with a method of the same base name that takes an argument: the
		/// get_ form reads the value, and the form with the argument passes it to the wrapped
		/// object and wraps what comes back.
		/// </summary>
		public String get_author()
		{
			return r.author();
		}

		public ModelEntity author(String name)
		{
			VelteLix.ModelEntity inst = r.author(name);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}

		public String get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(String comment)
		{
			VelteLix.ModelEntity inst = r.comments(comment);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}

		public String dateCreated()
		{
			return r.dateCreated();
		}

		public String dateModified()
		{
			return r.dateModified();
		}

		/// <summary>
		/// Same dispatch as xmeshInfo: an omitted argument calls the parameterless form, a string
		/// calls the one-argument form, and anything else, null included, throws.
		/// </summary>
		public String docMarker([Optional] object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.docMarker();
			}

			else if (o1 is string)
			{
				return r.docMarker((string)o1);
			}

			else
			 throw new System.ArgumentException("Invalid argument type for function: SolverProblemFeature.docMarker");
		}

		/// <summary>
		/// Same Missing-or-string dispatch as docMarker, with the same ArgumentException for any
		/// other argument.
		/// </summary>
		public String help([Optional] object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.help();
			}

			else if (o1 is string)
			{
				return r.help((string)o1);
			}

			else
			 throw new System.ArgumentException("Invalid argument type for function: SolverProblemFeature.help");
		}

		public String icon()
		{
			return r.icon();
		}

		public bool isActive()
		{
			return r.isActive();
		}

		public String get_label()
		{
			return r.label();
		}

		public ModelEntity label(String label)
		{
			VelteLix.ModelEntity inst = r.label(label);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}

		public String lastModifiedBy()
		{
			return r.lastModifiedBy();
		}

		public String get_model()
		{
			return r.model();
		}

		public ModelEntity model(String modelTag)
		{
			VelteLix.ModelEntity inst = r.model(modelTag);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}

		public String get_name()
		{
			return r.name();
		}

		public ModelEntity name(String arg0)
		{
			VelteLix.ModelEntity inst = r.name(arg0);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}

		/// <summary>
		/// The name is passed through unchanged, and the result is wrapped as a ModelEntity.
		/// </summary>
		public ModelEntity resetAuthor(String name)
		{
			VelteLix.ModelEntity inst = r.resetAuthor(name);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}

		public String scope()
		{
			return r.scope();
		}

		public String get_tag()
		{
			return r.tag();
		}

		public ModelEntity tag(String tag)
		{
			VelteLix.ModelEntity inst = r.tag(tag);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}

		/// <summary>
		/// timeCreated and timeModified return the wrapped object's long values as they are.
		/// </summary>
		public long timeCreated()
		{
			return r.timeCreated();
		}

		public long timeModified()
		{
			return r.timeModified();
		}

		public String get_version()
		{
			return r.version();
		}

		public ModelEntity version(String version)
		{
			VelteLix.ModelEntity inst = r.version(version);
			ModelEntityImpl v = new ModelEntityImpl(inst);
			return v;
		}


		public override string ToString()
		{
			return r.ToString();
		}

		/// <summary>
		/// Taken from the wrapped object so that two wrappers that are equal under Equals also give
		/// the same hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Two wrappers made by separate calls around equal wrapped objects compare equal. A null
		/// argument, or any object that is not a SolverProblemFeatureImpl, gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			SolverProblemFeatureImpl o = obj as SolverProblemFeatureImpl;
			if( o == null)
				return false;

			return r.Equals(o.r);
		}

		/// <summary>
		/// The container comes back as a new PrimitiveModelEntityImpl.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity inst = r.getContainer();
			PrimitiveModelEntityImpl v = new PrimitiveModelEntityImpl(inst);
			return v;
		}

		public String getDisplayString()
		{
			return r.getDisplayString();
		}

	}
}
