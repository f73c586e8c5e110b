/*
 * Exposes a VelteLix solver feature to COM clients by forwarding every call to the wrapped object
 * held in r. The covered calls include sparse matrices, vectors, child features, problems, mesh
 * info, typed properties and entity metadata. Whenever the underlying call returns another
 * VelteLix entity, the result is wrapped in a fresh Impl object before it is returned, so COM
 * callers only ever hold wrapper types. Each group of members casts r at call time to the VelteLix
 * interface it needs: PropFeature, SelectionEntity, ModelEntity or PrimitiveModelEntity. Methods
 * with [Optional] object parameters choose the underlying overload from the runtime types of their
 * arguments and throw ArgumentException when no combination matches.
 */
using VelteLix;
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
    /// <summary>
    /// COM-visible wrapper that forwards each call to the wrapped VelteLix solver feature.
    /// ClassInterfaceType.None means clients reach it only through the SolverFeature interface, so
    /// members must stay in step with that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class SolverFeatureImpl : SolverFeature
    {
        /// <summary>
        /// The wrapped feature. It is assigned only in the constructor and read by every member,
        /// and the constructor does not check it for null, so a null value fails at the first
        /// forwarded call.
        /// </summary>
        private VelteLix.SolverFeature r;

        /// <summary>
        /// Internal, so only code in this assembly can create wrappers; COM clients obtain
        /// instances only as return values, for example from SolverFeatureListImpl.create or from
        /// clearXmesh and get_feature here.
        /// </summary>
        internal SolverFeatureImpl(VelteLix.SolverFeature r)
        {
          this.r = r;
        }

    /// <summary>
    /// The arrays are declared ref but passed on by value, and this method never assigns the
    /// parameters, so the caller's variables still refer to the same arrays on return.
    /// </summary>
    public void addSparseMatrixVal(string mName, ref int[] row, ref int[] col, ref double[] val)
    {
      r.addSparseMatrixVal(mName, row, col, val);
    }

    /// <summary>
    /// Same forwarding as addSparseMatrixVal but to the imaginary-value counterpart; the ref arrays
    /// are again passed on by value.
    /// </summary>
    public void addSparseMatrixValImag(string mName, ref int[] row, ref int[] col, ref double[] val)
    {
      r.addSparseMatrixValImag(mName, row, col, val);
    }

    /// <summary>
    /// A new wrapper is built on every call, even if the underlying call returns the same object it
    /// was called on; Equals compares the wrapped objects, so such a result still equals this
    /// wrapper.
    /// </summary>
    public SolverFeature clearXmesh()
    {
      VelteLix.SolverFeature __result = (VelteLix.SolverFeature) r.clearXmesh();
      SolverFeature __result2 = new SolverFeatureImpl(__result);
      return __result2;
    }

    /// <summary>
    /// Both strings go to the underlying create unchanged; no check of tag or oper happens here, so
    /// any rejection comes from the wrapped feature.
    /// </summary>
    public SolverFeature create(string tag, string oper)
    {
      VelteLix.SolverFeature __result = (VelteLix.SolverFeature) r.create(tag, oper);
      SolverFeature __result2 = new SolverFeatureImpl(__result);
      return __result2;
    }

    /// <summary>
    /// M, N, Nnz and isReal are passed through unchecked; any limits on sizes or on a repeated
    /// mName are enforced, if at all, by the wrapped feature.
    /// </summary>
    public void createSparseMatrix(string mName, int M, int N, int Nnz, bool isReal)
    {
      r.createSparseMatrix(mName, M, N, Nnz, isReal);
    }

    public void createVector(string mName, int M, bool isReal)
    {
      r.createVector(mName, M, isReal);
    }

    /// <summary>
    /// Returns the child feature list wrapped as SolverFeatureListImpl, so list operations such as
    /// create, get and move go through that wrapper.
    /// </summary>
    public SolverFeatureList feature()
    {
      VelteLix.SolverFeatureList __result = (VelteLix.SolverFeatureList) r.feature();
      SolverFeatureList __result2 = new SolverFeatureListImpl(__result);
      return __result2;
    }

    /// <summary>
    /// Exposes the tagged overload of feature under a separate name because the parameterless
    /// feature() above already uses the plain name.
    /// </summary>
    public SolverFeature get_feature(string tag)
    {
      VelteLix.SolverFeature __result = (VelteLix.SolverFeature) r.feature(tag);
      SolverFeature __result2 = new SolverFeatureImpl(__result);
      return __result2;
    }

    /// <summary>
    /// The explicit cast is a no-op here; like getN and getNnz, the value comes straight from the
    /// wrapped feature for the named matrix.
    /// </summary>
    public int getM(string mName)
    {
      return (int) r.getM(mName);
    }

    public int getN(string mName)
    {
      return (int) r.getN(mName);
    }

    public int getNnz(string mName)
    {
      return (int) r.getNnz(mName);
    }

    public int[] getSparseMatrixCol(string mName)
    {
      return (int[]) r.getSparseMatrixCol(mName);
    }

    /// <summary>
    /// start and stop are passed through unchanged; whether stop is inclusive and how out-of-range
    /// values behave is decided by the wrapped feature, not here.
    /// </summary>
    public int[] getSparseMatrixColBlock(string mName, int start, int stop)
    {
      return (int[]) r.getSparseMatrixColBlock(mName, start, stop);
    }

    public int[] getSparseMatrixRow(string mName)
    {
      return (int[]) r.getSparseMatrixRow(mName);
    }

    public int[] getSparseMatrixRowBlock(string mName, int start, int stop)
    {
      return (int[]) r.getSparseMatrixRowBlock(mName, start, stop);
    }

    /// <summary>
    /// Real values only; the imaginary parts of a complex matrix are read separately with
    /// getSparseMatrixValImag or its block form.
    /// </summary>
    public double[] getSparseMatrixVal(string mName)
    {
      return (double[]) r.getSparseMatrixVal(mName);
    }

    public double[] getSparseMatrixValBlock(string mName, int start, int stop)
    {
      return (double[]) r.getSparseMatrixValBlock(mName, start, stop);
    }

    public double[] getSparseMatrixValImag(string mName)
    {
      return (double[]) r.getSparseMatrixValImag(mName);
    }

    public double[] getSparseMatrixValImagBlock(string mName, int start, int stop)
    {
      return (double[]) r.getSparseMatrixValImagBlock(mName, start, stop);
    }

    /// <summary>
    /// Vector reads follow the same pattern as the matrix reads: whole-vector and block forms, each
    /// with a separate imaginary variant.
    /// </summary>
    public double[] getVector(string mName)
    {
      return (double[]) r.getVector(mName);
    }

    public double[] getVectorBlock(string mName, int start, int stop)
    {
      return (double[]) r.getVectorBlock(mName, start, stop);
    }

    public double[] getVectorImag(string mName)
    {
      return (double[]) r.getVectorImag(mName);
    }

    public double[] getVectorImagBlock(string mName, int start, int stop)
    {
      return (double[]) r.getVectorImagBlock(mName, start, stop);
    }

    /// <summary>
    /// hasError, hasProblem and hasWarning return the wrapped feature's flags directly, with no
    /// caching in this wrapper.
    /// </summary>
    public bool hasError()
    {
      return (bool) r.hasError();
    }

    public bool hasProblem()
    {
      return (bool) r.hasProblem();
    }

    public bool hasWarning()
    {
      return (bool) r.hasWarning();
    }

    /// <summary>
    /// Lets a caller decide whether the imaginary getters apply to the named matrix or vector
    /// before calling them.
    /// </summary>
    public bool isReal(string mName)
    {
      return (bool) r.isReal(mName);
    }

    /// <summary>
    /// Returns the problem list wrapped as SolverProblemFeatureListImpl; get_problem below fetches
    /// a single entry by name instead.
    /// </summary>
    public SolverProblemFeatureList problem()
    {
      VelteLix.SolverProblemFeatureList __result = (VelteLix.SolverProblemFeatureList) r.problem();
      SolverProblemFeatureList __result2 = new SolverProblemFeatureListImpl(__result);
      return __result2;
    }

    public SolverProblemFeature get_problem(string fname)
    {
      VelteLix.SolverProblemFeature __result = (VelteLix.SolverProblemFeature) r.problem(fname);
      SolverProblemFeature __result2 = new SolverProblemFeatureImpl(__result);
      return __result2;
    }

    /// <summary>
    /// The array is passed on by value; because the parameter is never reassigned, the caller's
    /// reference is unchanged after the call.
    /// </summary>
    public void setVector(string mName, ref double[] val)
    {
      r.setVector(mName, val);
    }

    /// <summary>
    /// Writes val starting at position start; unlike the block getters there is no stop, so the
    /// length of val determines how far the write reaches.
    /// </summary>
    public void setVectorBlock(string mName, ref double[] val, int start)
    {
      r.setVectorBlock(mName, val, start);
    }

    public void setVectorImag(string mName, ref double[] val)
    {
      r.setVectorImag(mName, val);
    }

    public void setVectorImagBlock(string mName, ref double[] val, int start)
    {
      r.setVectorImagBlock(mName, val, start);
    }

    /// <summary>
    /// The argument is optional so COM callers can omit it; omitted arguments arrive as
    /// System.Reflection.Missing, which selects the parameterless overload.
    /// </summary>
    public XmeshInfo xmeshInfo([Optional]object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        VelteLix.XmeshInfo __result = (VelteLix.XmeshInfo) r.xmeshInfo();
        XmeshInfo __result2 = new XmeshInfoImpl(__result);
        return __result2;
      }
      // Only an actual string selects the one-argument overload. A null argument is neither
      // Missing nor string, so it falls through to the exception.
      if (o1 is string)
      {
        VelteLix.XmeshInfo __result = (VelteLix.XmeshInfo) r.xmeshInfo((System.String)o1);
        XmeshInfo __result2 = new XmeshInfoImpl(__result);
        return __result2;
      }
      // Reached for any other argument type, for example an integer or a null passed explicitly.
      throw new System.ArgumentException("Invalid argument type for function: SolverFeature.xmeshInfo");
    }
  /// <summary>
  /// From here on the same object is cast to VelteLix.PropFeature. The wrapped feature is assumed
  /// to implement it, so an InvalidCastException surfaces if it does not.
  /// </summary>
  public string[] getAllowedPropertyValues(string name)
    {
      return (string[]) ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
    }

    public bool getBoolean(string name)
    {
      return (bool) ((VelteLix.PropFeature)r).getBoolean(name);
    }

    public bool[] getBooleanArray(string name)
    {
      return (bool[]) ((VelteLix.PropFeature)r).getBooleanArray(name);
    }

    /// <summary>
    /// The underlying getter returns a jagged array, and ConvertUtils.ja2a turns it into the
    /// rectangular bool[,] that this interface declares; getDoubleMatrix, getIntMatrix and
    /// getStringMatrix follow the same pattern.
    /// </summary>
    public bool[,] getBooleanMatrix(string name)
    {
      return ConvertUtils.ja2a((bool[][]) ((VelteLix.PropFeature)r).getBooleanMatrix(name));
    }

    public double getDouble(string name)
    {
      return (double) ((VelteLix.PropFeature)r).getDouble(name);
    }

    public double[] getDoubleArray(string name)
    {
      return (double[]) ((VelteLix.PropFeature)r).getDoubleArray(name);
    }

    public double[,] getDoubleMatrix(string name)
    {
      return ConvertUtils.ja2a((double[][]) ((VelteLix.PropFeature)r).getDoubleMatrix(name));
    }

    public int getEntryKeyIndex(string name, string key)
    {
      return (int) ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
    }

    public string[] getEntryKeys(string name)
    {
      return (string[]) ((VelteLix.PropFeature)r).getEntryKeys(name);
    }

    public int getInt(string name)
    {
      return (int) ((VelteLix.PropFeature)r).getInt(name);
    }

    public int[] getIntArray(string name)
    {
      return (int[]) ((VelteLix.PropFeature)r).getIntArray(name);
    }

    public int[,] getIntMatrix(string name)
    {
      return ConvertUtils.ja2a((int[][]) ((VelteLix.PropFeature)r).getIntMatrix(name));
    }

    /// <summary>
    /// Four call shapes are accepted: (name), (name, string), (name, index) and (name, index,
    /// index). Each shape is checked in turn, and every shorter form requires the unused trailing
    /// arguments to be Missing.
    /// </summary>
    public string getString([Optional]object o1, [Optional]object o2, [Optional]object o3)
    {
      if (o1 is System.String && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
      {
        return (string)((VelteLix.PropFeature) r).getString((System.String)o1);
      }
      if (o1 is System.String && o2 is System.String && o3 is System.Reflection.Missing)
      {
        return (string)((VelteLix.PropFeature) r).getString((System.String)o1, (System.String)o2);
      }
      // Both Int32 and Int16 are accepted and widened with Convert.ToInt32, so a 16-bit 3 becomes
      // the int 3. An Int64 or double index matches no branch and throws.
      if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && o3 is System.Reflection.Missing)
      {
        return (string)((VelteLix.PropFeature) r).getString((System.String)o1, System.Convert.ToInt32(o2));
      }
      if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16))
      {
        return (string)((VelteLix.PropFeature) r).getString((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
      }
      // Reached for a null or non-string name, a third argument without an integer second one, or
      // any index type other than Int16 or Int32.
      throw new System.ArgumentException("Invalid argument type for function: SolverFeature.getString");
    }

    public string[] getStringArray(string name)
    {
      return (string[]) ((VelteLix.PropFeature)r).getStringArray(name);
    }

    public string[,] getStringMatrix(string name)
    {
      return ConvertUtils.ja2a((string[][]) ((VelteLix.PropFeature)r).getStringMatrix(name));
    }

    public string getType()
    {
      return (string) ((VelteLix.PropFeature)r).getType();
    }

    public string getValueType(string name)
    {
      return (string) ((VelteLix.PropFeature)r).getValueType(name);
    }

    public bool hasProperty(string name)
    {
      return (bool) ((VelteLix.PropFeature)r).hasProperty(name);
    }

    public bool hasSelection()
    {
      return (bool) ((VelteLix.PropFeature)r).hasSelection();
    }

    /// <summary>
    /// The result is wrapped as PropFeatureImpl rather than SolverFeatureImpl, so chained calls on
    /// it see only the PropFeature interface; remove and the setEntry and setIndex overloads do the
    /// same.
    /// </summary>
    public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
    {
      VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
      PropFeature __result2 = new PropFeatureImpl(__result);
      return __result2;
    }

    public string[] properties()
    {
      return (string[]) ((VelteLix.PropFeature)r).properties();
    }

    public PropFeature remove(string name, int index)
    {
      VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).remove(name, index);
      PropFeature __result2 = new PropFeatureImpl(__result);
      return __result2;
    }

    /// <summary>
    /// Unlike the other property members, this one casts r to SelectionEntity instead of
    /// PropFeature, so it works only when the wrapped object implements that interface.
    /// </summary>
    public LocalSelection selection()
    {
      VelteLix.LocalSelection __result = (VelteLix.LocalSelection) ((VelteLix.SelectionEntity)r).selection();
      LocalSelection __result2 = new LocalSelectionImpl(__result);
      return __result2;
    }

    /// <summary>
    /// The named overload goes through PropFeature and returns the broader AbstractSelection
    /// wrapper, while the parameterless selection() returns a LocalSelection.
    /// </summary>
    public AbstractSelection get_selection(string name)
    {
      VelteLix.AbstractSelection __result = (VelteLix.AbstractSelection) ((VelteLix.PropFeature)r).selection(name);
      AbstractSelection __result2 = new AbstractSelectionImpl(__result);
      return __result2;
    }

    /// <summary>
    /// The value type chooses the overload: string, bool, double or integer, each as a scalar, a
    /// one-dimensional array or a rectangular array. Because the tested types do not overlap, the
    /// order of the checks does not change which branch runs.
    /// </summary>
    public void set([Optional]object o1, [Optional]object o2)
    {
      if (o1 is System.String && o2 is System.String)
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, (System.String)o2);
        return;
      }
      if (o1 is System.String && o2 is System.String[])
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, o2 as System.String[]);
        return;
      }
      // Rectangular arrays from COM are converted with ConvertUtils.a2ja to the jagged form the
      // underlying set takes; a string[2,3] reaches it as jagged input.
      if (o1 is System.String && o2 is System.String[,])
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, ConvertUtils.a2ja((string[,]) o2));
        return;
      }
      if (o1 is System.String && o2 is System.Boolean)
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, (bool)o2);
        return;
      }
      if (o1 is System.String && o2 is System.Boolean[])
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, o2 as System.Boolean[]);
        return;
      }
      if (o1 is System.String && o2 is System.Boolean[,])
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, ConvertUtils.a2ja((bool[,]) o2));
        return;
      }
      if (o1 is System.String && o2 is System.Double)
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, (double)o2);
        return;
      }
      if (o1 is System.String && o2 is System.Double[])
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, o2 as System.Double[]);
        return;
      }
      if (o1 is System.String && o2 is System.Double[,])
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, ConvertUtils.a2ja((double[,]) o2));
        return;
      }
      // A 16-bit integer is widened to int. Int64, Single and other numeric types are not matched,
      // so a float value throws rather than being converted to double.
      if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16))
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, System.Convert.ToInt32(o2));
        return;
      }
      // Only int[] and int[,] are accepted for integer arrays; a short[] matches no branch and
      // ends in the exception.
      if (o1 is System.String && o2 is System.Int32[])
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, o2 as System.Int32[]);
        return;
      }
      if (o1 is System.String && o2 is System.Int32[,])
      {
        ((VelteLix.PropFeature)r).set((System.String)o1, ConvertUtils.a2ja((int[,]) o2));
        return;
      }
      // Also reached when o2 is null or Missing, since neither matches any is test, so set with
      // only a name always throws.
      throw new System.ArgumentException("Invalid argument type for function: SolverFeature.set");
    }

    /// <summary>
    /// The first two arguments must be strings; the third chooses a string, bool, double or integer
    /// overload, with Int16 widened to int as in set.
    /// </summary>
    public PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3)
    {
      if (o1 is System.String && o2 is System.String && o3 is System.String)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setEntry((System.String)o1, (System.String)o2, (System.String)o3);
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.String && o3 is System.Boolean)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setEntry((System.String)o1, (System.String)o2, (bool)o3);
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.String && o3 is System.Double)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setEntry((System.String)o1, (System.String)o2, (double)o3);
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.String && (o3 is System.Int32 || o3 is System.Int16))
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setEntry((System.String)o1, (System.String)o2, System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      throw new System.ArgumentException("Invalid argument type for function: SolverFeature.setEntry");
    }

    /// <summary>
    /// When o4 is Missing, the three-argument overloads apply and o3 is the only index. When o4 is
    /// Int16 or Int32, the four-argument overloads apply, but only for scalar values. For example,
    /// ("p", 2.5, 1, 0) reaches the double overload with indices 1 and 0.
    /// </summary>
    public PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
    {
      if (o1 is System.String && o2 is System.String && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, (System.String)o2, System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.String[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, o2 as System.String[], System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.Boolean && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, (bool)o2, System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.Boolean[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, o2 as System.Boolean[], System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.Double && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, (double)o2, System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.Double[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, o2 as System.Double[], System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      // Array values are accepted only with a single index; an int[] with a fourth index argument
      // matches no branch.
      if (o1 is System.String && o2 is System.Int32[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, o2 as System.Int32[], System.Convert.ToInt32(o3));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.String && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16))
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, (System.String)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.Boolean && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16))
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.Double && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16))
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16))
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.PropFeature)r).setIndex((System.String)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      // Reached for arrays combined with two indices, non-integer indices, a non-string first
      // argument, or any null argument.
      throw new System.ArgumentException("Invalid argument type for function: SolverFeature.setIndex");
    }
  /// <summary>
  /// The metadata members cast r to ModelEntity. Setters return a new ModelEntityImpl, so chaining
  /// from them loses access to solver and property members.
  /// </summary>
  public ModelEntity active(bool flag)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    /// <summary>
    /// A get_ prefix marks the read form of a pair whose write form keeps the plain name, as with
    /// author(name) below; comments, label, model, name, tag and version follow the same scheme.
    /// </summary>
    public string get_author()
    {
      return (string) ((VelteLix.ModelEntity)r).author();
    }

    public ModelEntity author(string name)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).author(name);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string get_comments()
    {
      return (string) ((VelteLix.ModelEntity)r).comments();
    }

    public ModelEntity comments(string comment)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).comments(comment);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    /// <summary>
    /// dateCreated and dateModified return strings, while timeCreated and timeModified below return
    /// the same kind of information as long values.
    /// </summary>
    public string dateCreated()
    {
      return (string) ((VelteLix.ModelEntity)r).dateCreated();
    }

    public string dateModified()
    {
      return (string) ((VelteLix.ModelEntity)r).dateModified();
    }

    public string docMarker([Optional]object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return (string)((VelteLix.ModelEntity) r).docMarker();
      }
      if (o1 is System.String)
      {
        return (string)((VelteLix.ModelEntity) r).docMarker((System.String)o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: SolverFeature.docMarker");
    }

    public string help([Optional]object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return (string)((VelteLix.ModelEntity) r).help();
      }
      if (o1 is System.String)
      {
        return (string)((VelteLix.ModelEntity) r).help((System.String)o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: SolverFeature.help");
    }

    public string icon()
    {
      return (string) ((VelteLix.ModelEntity)r).icon();
    }

    public bool isActive()
    {
      return (bool) ((VelteLix.ModelEntity)r).isActive();
    }

    public string get_label()
    {
      return (string) ((VelteLix.ModelEntity)r).label();
    }

    public ModelEntity label(string label)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).label(label);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string lastModifiedBy()
    {
      return (string) ((VelteLix.ModelEntity)r).lastModifiedBy();
    }

    public string get_model()
    {
      return (string) ((VelteLix.ModelEntity)r).model();
    }

    public ModelEntity model(string modelTag)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).model(modelTag);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string get_name()
    {
      return (string) ((VelteLix.ModelEntity)r).name();
    }

    public ModelEntity name(string arg0)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).name(arg0);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    /// <summary>
    /// Forwards the name to the underlying resetAuthor and wraps the returned entity the same way
    /// the other metadata setters do.
    /// </summary>
    public ModelEntity resetAuthor(string name)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).resetAuthor(name);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string scope()
    {
      return (string) ((VelteLix.ModelEntity)r).scope();
    }

    public string get_tag()
    {
      return (string) ((VelteLix.ModelEntity)r).tag();
    }

    public ModelEntity tag(string tag)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).tag(tag);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public long timeCreated()
    {
      return (long) ((VelteLix.ModelEntity)r).timeCreated();
    }

    public long timeModified()
    {
      return (long) ((VelteLix.ModelEntity)r).timeModified();
    }

    public string get_version()
    {
      return (string) ((VelteLix.ModelEntity)r).version();
    }

    public ModelEntity version(string version)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).version(version);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    /// <summary>
    /// The text comes entirely from the wrapped object, so two wrappers of the same feature print
    /// identically.
    /// </summary>
    public override string ToString()
    {
      return (string)((object) r).ToString();
    }

    /// <summary>
    /// Hashes the wrapped object, matching Equals so that two wrappers of the same feature hash
    /// alike.
    /// </summary>
    public override int GetHashCode()
    {
      return (int)((object) r).GetHashCode();
    }

    /// <summary>
    /// Only another SolverFeatureImpl can compare equal. A null, or a PropFeatureImpl or
    /// ModelEntityImpl wrapping the very same object, returns false.
    /// </summary>
    public override bool Equals(object obj)
    {
      SolverFeatureImpl x = obj as SolverFeatureImpl;
      if (x == null)
      {
          return false;
      }
      return (bool)((object) r).Equals(x.r);
    }

    /// <summary>
    /// Casts to PrimitiveModelEntity, the fourth interface the wrapped object is used through, and
    /// wraps the container as PrimitiveModelEntityImpl.
    /// </summary>
    public PrimitiveModelEntity getContainer()
    {
      VelteLix.PrimitiveModelEntity __result = (VelteLix.PrimitiveModelEntity) ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity __result2 = new PrimitiveModelEntityImpl(__result);
      return __result2;
    }

    public string getDisplayString()
    {
      return (string) ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }
    }
}
