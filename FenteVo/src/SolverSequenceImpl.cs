#pragma warning disable 108 // new keyword hiding

namespace FenteVo {
  
  /// <summary>
  /// <para>The Java class SolverSequence is made available as an ActiveX class with name SolverSequence.</para>
  /// <para>In the deprecated class SolverSequence and SolutionSequence the following operations have been changed. As soon as there are new operations to do in a feature the SolutionSequence operations to generate the nodes and or its features will disappear.</para>
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class SolverSequenceImpl : SolverSequence {
    VelteLix.SolverSequence r = null;
    
    /// <summary>
    /// The constructor does not check r for null. Every member dereferences r, so a wrapper built
    /// around null throws NullReferenceException on its first call rather than here.
    /// </summary>
    internal SolverSequenceImpl(VelteLix.SolverSequence r) {
      this.r = r;
    }
    
    public void attach(string study) {
      r.attach(study);
    }
    
    public void clearSolution() {
      r.clearSolution();
    }
    
    public void clearSolutionData() {
      r.clearSolutionData();
    }
    
    public void continueRun() {
      r.continueRun();
    }
    
    public void copySolution(string fname) {
      r.copySolution(fname);
    }
    
    /// <summary>
    /// The created feature is wrapped in a new SolverFeatureImpl even if VelteLix returns null.
    /// A null result then fails only when the wrapper is used.
    /// </summary>
    public SolverFeature create(string tag, string oper) {
        VelteLix.SolverFeature _retobj = null;
        _retobj = r.create(tag, oper);
        SolverFeature _res_SolverFeature = new SolverFeatureImpl(_retobj);
        return _res_SolverFeature;
    }
    
    public void createAutoSequence(string aSequence) {
      r.createAutoSequence(aSequence);
    }
    
    public void createSolution() {
      r.createSolution();
    }
    
    public void detach() {
      r.detach();
    }
    
    /// <summary>
    /// Each call returns a new SolverFeatureListImpl around the list from r.
    /// </summary>
    public SolverFeatureList feature() {
        VelteLix.SolverFeatureList _retobj = null;
        _retobj = r.feature();
        SolverFeatureList _res_SolverFeatureList = new SolverFeatureListImpl(_retobj);
        return _res_SolverFeatureList;
    }
    
    /// <summary>
    /// <para>Returns a feature with name tag.</para>
    /// </summary>
    /// <returns>The feature</returns>
    /// <param name="tag">Is a Unique string identifier for the feature</param>
    public SolverFeature get_feature(string tag) {
        // This calls the one-argument feature overload with the tag. The no-argument feature()
        // above returns the whole list instead.
        VelteLix.SolverFeature _retobj = null;
        _retobj = r.feature(tag);
        SolverFeature _res_SolverFeature = new SolverFeatureImpl(_retobj);
        return _res_SolverFeature;
    }
    
    public int getDefaultSolnum() {
        int _retobj = 0;
        _retobj = r.getDefaultSolnum();
        return _retobj;
    }
    
    public string getErrorMessage() {
        string _retobj = null;
        _retobj = r.getErrorMessage();
        return _retobj;
    }
    
    /// <summary>
    /// COM scripting clients can leave optional arguments out, and each omitted one arrives as
    /// System.Reflection.Missing. This method picks the VelteLix overload by the runtime types
    /// it sees: a string alone, or a string followed by an integer.
    /// </summary>
    public string getMesh([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2) {
      // A null o1 fails the string test, because "is" is false for null. An explicit null
      // therefore ends in the ArgumentException, not in the one-argument call.
      if (o1 is string
      && o2 is System.Reflection.Missing) {
        return r.getMesh((string)o1);
      }
      else if (o1 is string
      && (o2 is int || o2 is short)) {
        return r.getMesh((string)o1, System.Convert.ToInt32(o2));
      } else {
        // This throws ArgumentException for any argument combination not matched above, so callers
        // see a type error rather than a wrong overload.
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getMesh");
      }
    }
    
    public int getNU(string uType) {
        int _retobj = 0;
        _retobj = r.getNU(uType);
        return _retobj;
    }
    
    public string[] getPNames() {
        string[] _retobj = null;
        _retobj = r.getPNames();
        return _retobj;
    }
    
    /// <summary>
    /// If the argument is absent, the overload with no index is called. An int or short is
    /// forwarded as an index. Anything else, null included, throws.
    /// </summary>
    public double[] getPVals([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return r.getPVals();
      }
      else if (o1 is int || o1 is short) {
        return r.getPVals(System.Convert.ToInt32(o1));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getPVals");
      }
    }
    
    public double[] getPValsImag([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return r.getPValsImag();
      }
      else if (o1 is int || o1 is short) {
        return r.getPValsImag(System.Convert.ToInt32(o1));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getPValsImag");
      }
    }
    
    public string[] getParamNames() {
        string[] _retobj = null;
        _retobj = r.getParamNames();
        return _retobj;
    }
    
    public double[] getParamVals() {
        double[] _retobj = null;
        _retobj = r.getParamVals();
        return _retobj;
    }
    
    public string getSequenceType() {
        string _retobj = null;
        _retobj = r.getSequenceType();
        return _retobj;
    }
    
    /// <summary>
    /// This dispatches the same way as getPVals: absent, or one int or short index.
    /// </summary>
    public int[] getSize([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return r.getSize();
      }
      else if (o1 is int || o1 is short) {
        return r.getSize(System.Convert.ToInt32(o1));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getSize");
      }
    }
    
    public int[] getSizeMulti() {
        int[] _retobj = null;
        _retobj = r.getSizeMulti();
        return _retobj;
    }
    
    /// <summary>
    /// The info object is wrapped in a new SolutionInfoImpl without a null check.
    /// </summary>
    public SolutionInfo getSolutioninfo() {
        VelteLix.SolutionInfo _retobj = null;
        _retobj = r.getSolutioninfo();
        SolutionInfo _res_SolutionInfo = new SolutionInfoImpl(_retobj);
        return _res_SolutionInfo;
    }
    
    public string getType() {
        string _retobj = null;
        _retobj = r.getType();
        return _retobj;
    }
    
    /// <summary>
    /// The branches are tested in order, and the first one checks only o1. So when o1 is absent, o2
    /// and o3 are ignored even if the script supplied them. Without that ordering, getU(Missing,
    /// "x") would fall through to the exception.
    /// </summary>
    public double[] getU([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if (o1 is System.Reflection.Missing) {
        return r.getU();
      }
      else if ((o1 is int || o1 is short)
      && o2 is System.Reflection.Missing
      && o3 is System.Reflection.Missing) {
        return r.getU(System.Convert.ToInt32(o1));
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && o3 is System.Reflection.Missing) {
        return r.getU(System.Convert.ToInt32(o1), (string)o2);
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && (o3 is int || o3 is short)) {
        return r.getU(System.Convert.ToInt32(o1), (string)o2, System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getU");
      }
    }
    
    /// <summary>
    /// No branch matches an absent o1, so getUBlock always needs at least two leading integers. The
    /// first two shapes are all integers (two or three of them). The last two put a string in
    /// second place, followed by two or three integers.
    /// </summary>
    public double[] getUBlock([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3, [System.Runtime.InteropServices.Optional] object o4, [System.Runtime.InteropServices.Optional] object o5) {
      // The branches differ in whether o2 is an integer or a string, and in how many trailing
      // arguments are Missing. Any other mix throws ArgumentException. For example, (1, 2, "a")
      // throws.
      if ((o1 is int || o1 is short)
      && (o2 is int || o2 is short)
      && o3 is System.Reflection.Missing
      && o4 is System.Reflection.Missing
      && o5 is System.Reflection.Missing) {
        return r.getUBlock(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2));
      }
      else if ((o1 is int || o1 is short)
      && (o2 is int || o2 is short)
      && (o3 is int || o3 is short)
      && o4 is System.Reflection.Missing
      && o5 is System.Reflection.Missing) {
        return r.getUBlock(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && (o3 is int || o3 is short)
      && (o4 is int || o4 is short)
      && o5 is System.Reflection.Missing) {
        return r.getUBlock(System.Convert.ToInt32(o1), (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && (o3 is int || o3 is short)
      && (o4 is int || o4 is short)
      && (o5 is int || o5 is short)) {
        return r.getUBlock(System.Convert.ToInt32(o1), (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4), System.Convert.ToInt32(o5));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getUBlock");
      }
    }
    
    public double[] getUDot([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return r.getUDot();
      }
      else if (o1 is int || o1 is short) {
        return r.getUDot(System.Convert.ToInt32(o1));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getUDot");
      }
    }
    
    /// <summary>
    /// Two or three integer arguments are required. An absent o1 or o2 is not accepted and throws.
    /// </summary>
    public double[] getUDotBlock([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if ((o1 is int || o1 is short)
      && (o2 is int || o2 is short)
      && o3 is System.Reflection.Missing) {
        return r.getUDotBlock(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2));
      }
      else if ((o1 is int || o1 is short)
      && (o2 is int || o2 is short)
      && (o3 is int || o3 is short)) {
        return r.getUDotBlock(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getUDotBlock");
      }
    }
    
    public double[] getUDotImag([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return r.getUDotImag();
      }
      else if (o1 is int || o1 is short) {
        return r.getUDotImag(System.Convert.ToInt32(o1));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getUDotImag");
      }
    }
    
    /// <summary>
    /// This follows the same two-or-three integer rule as getUDotBlock.
    /// </summary>
    public double[] getUDotImagBlock([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if ((o1 is int || o1 is short)
      && (o2 is int || o2 is short)
      && o3 is System.Reflection.Missing) {
        return r.getUDotImagBlock(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2));
      }
      else if ((o1 is int || o1 is short)
      && (o2 is int || o2 is short)
      && (o3 is int || o3 is short)) {
        return r.getUDotImagBlock(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getUDotImagBlock");
      }
    }
    
    /// <summary>
    /// This dispatches the same way as getU. An absent o1 selects the no-argument overload whatever
    /// o2 and o3 hold.
    /// </summary>
    public double[] getUImag([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if (o1 is System.Reflection.Missing) {
        return r.getUImag();
      }
      else if ((o1 is int || o1 is short)
      && o2 is System.Reflection.Missing
      && o3 is System.Reflection.Missing) {
        return r.getUImag(System.Convert.ToInt32(o1));
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && o3 is System.Reflection.Missing) {
        return r.getUImag(System.Convert.ToInt32(o1), (string)o2);
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && (o3 is int || o3 is short)) {
        return r.getUImag(System.Convert.ToInt32(o1), (string)o2, System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getUImag");
      }
    }
    
    /// <summary>
    /// This follows the same four argument shapes as getUBlock, forwarded to the imaginary-part
    /// overloads.
    /// </summary>
    public double[] getUImagBlock([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3, [System.Runtime.InteropServices.Optional] object o4, [System.Runtime.InteropServices.Optional] object o5) {
      if ((o1 is int || o1 is short)
      && (o2 is int || o2 is short)
      && o3 is System.Reflection.Missing
      && o4 is System.Reflection.Missing
      && o5 is System.Reflection.Missing) {
        return r.getUImagBlock(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2));
      }
      else if ((o1 is int || o1 is short)
      && (o2 is int || o2 is short)
      && (o3 is int || o3 is short)
      && o4 is System.Reflection.Missing
      && o5 is System.Reflection.Missing) {
        return r.getUImagBlock(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && (o3 is int || o3 is short)
      && (o4 is int || o4 is short)
      && o5 is System.Reflection.Missing) {
        return r.getUImagBlock(System.Convert.ToInt32(o1), (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && (o3 is int || o3 is short)
      && (o4 is int || o4 is short)
      && (o5 is int || o5 is short)) {
        return r.getUImagBlock(System.Convert.ToInt32(o1), (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4), System.Convert.ToInt32(o5));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.getUImagBlock");
      }
    }
    
    public string getWarningMessage() {
        string _retobj = null;
        _retobj = r.getWarningMessage();
        return _retobj;
    }
    
    public bool hasProblems() {
        bool _retobj = false;
        _retobj = r.hasProblems();
        return _retobj;
    }
    
    public bool isAttached() {
        bool _retobj = false;
        _retobj = r.isAttached();
        return _retobj;
    }
    
    public bool isEmpty() {
        bool _retobj = false;
        _retobj = r.isEmpty();
        return _retobj;
    }
    
    public bool isInitialized() {
        bool _retobj = false;
        _retobj = r.isInitialized();
        return _retobj;
    }
    
    public bool isRealPVals() {
        bool _retobj = false;
        _retobj = r.isRealPVals();
        return _retobj;
    }
    
    /// <summary>
    /// This has the same dispatch order as getU. An absent o1 wins before the later arguments are
    /// inspected.
    /// </summary>
    public bool isRealU([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if (o1 is System.Reflection.Missing) {
        return r.isRealU();
      }
      else if ((o1 is int || o1 is short)
      && o2 is System.Reflection.Missing
      && o3 is System.Reflection.Missing) {
        return r.isRealU(System.Convert.ToInt32(o1));
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && o3 is System.Reflection.Missing) {
        return r.isRealU(System.Convert.ToInt32(o1), (string)o2);
      }
      else if ((o1 is int || o1 is short)
      && o2 is string
      && (o3 is int || o3 is short)) {
        return r.isRealU(System.Convert.ToInt32(o1), (string)o2, System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.isRealU");
      }
    }
    
    public bool isRealUDot([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return r.isRealUDot();
      }
      else if (o1 is int || o1 is short) {
        return r.isRealUDot(System.Convert.ToInt32(o1));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.isRealUDot");
      }
    }
    
    /// <summary>
    /// run with no argument and run with a string are separate VelteLix overloads. A null or
    /// non-string argument throws instead of running anything.
    /// </summary>
    public void run([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        r.run();
      }
      else if (o1 is string) {
        r.run((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.run");
      }
    }
    
    public void runAll() {
      r.runAll();
    }
    
    public void runFrom(string fname) {
      r.runFrom(fname);
    }
    
    public void runFromTo(string fstartname, string fstopname) {
      r.runFromTo(fstartname, fstopname);
    }
    
    /// <summary>
    /// The array is passed by ref so that COM clients can hand in a script array. It is forwarded
    /// as is, and the reference is never reassigned here.
    /// </summary>
    public void setPNames(ref string[] names) {
      r.setPNames(names);
    }
    
    /// <summary>
    /// The one-argument form is a double[] alone. The two-argument form is an index followed by a
    /// double[]. The array is forwarded without any length check here. A script array of another
    /// element type, such as object[], does not match double[] and throws.
    /// </summary>
    public void setPVals([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2) {
      if (o1 is double[]
      && o2 is System.Reflection.Missing) {
        r.setPVals((double[])o1);
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]) {
        r.setPVals(System.Convert.ToInt32(o1), (double[])o2);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setPVals");
      }
    }
    
    /// <summary>
    /// This uses the same two shapes as setPVals, for the imaginary parts.
    /// </summary>
    public void setPValsImag([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2) {
      if (o1 is double[]
      && o2 is System.Reflection.Missing) {
        r.setPValsImag((double[])o1);
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]) {
        r.setPValsImag(System.Convert.ToInt32(o1), (double[])o2);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setPValsImag");
      }
    }
    
    /// <summary>
    /// This uses the same two shapes as setPVals: an array alone, or an index then an array.
    /// </summary>
    public void setU([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2) {
      if (o1 is double[]
      && o2 is System.Reflection.Missing) {
        r.setU((double[])o1);
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]) {
        r.setU(System.Convert.ToInt32(o1), (double[])o2);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setU");
      }
    }
    
    /// <summary>
    /// The two shapes put the array in different positions. It is first when followed by one
    /// integer, and second when wrapped by two integers. Swapping the order of these tests would
    /// not change matching, since o1 is either a double[] or an integer.
    /// </summary>
    public void setUBlock([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if (o1 is double[]
      && (o2 is int || o2 is short)
      && o3 is System.Reflection.Missing) {
        r.setUBlock((double[])o1, System.Convert.ToInt32(o2));
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]
      && (o3 is int || o3 is short)) {
        r.setUBlock(System.Convert.ToInt32(o1), (double[])o2, System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setUBlock");
      }
    }
    
    /// <summary>
    /// This uses the same two shapes as setU.
    /// </summary>
    public void setUDot([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2) {
      if (o1 is double[]
      && o2 is System.Reflection.Missing) {
        r.setUDot((double[])o1);
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]) {
        r.setUDot(System.Convert.ToInt32(o1), (double[])o2);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setUDot");
      }
    }
    
    /// <summary>
    /// This follows the same array-position rule as setUBlock.
    /// </summary>
    public void setUDotBlock([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if (o1 is double[]
      && (o2 is int || o2 is short)
      && o3 is System.Reflection.Missing) {
        r.setUDotBlock((double[])o1, System.Convert.ToInt32(o2));
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]
      && (o3 is int || o3 is short)) {
        r.setUDotBlock(System.Convert.ToInt32(o1), (double[])o2, System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setUDotBlock");
      }
    }
    
    /// <summary>
    /// This uses the same two shapes as setU, for the imaginary time-derivative values.
    /// </summary>
    public void setUDotImag([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2) {
      if (o1 is double[]
      && o2 is System.Reflection.Missing) {
        r.setUDotImag((double[])o1);
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]) {
        r.setUDotImag(System.Convert.ToInt32(o1), (double[])o2);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setUDotImag");
      }
    }
    
    /// <summary>
    /// This follows the same array-position rule as setUBlock.
    /// </summary>
    public void setUDotImagBlock([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if (o1 is double[]
      && (o2 is int || o2 is short)
      && o3 is System.Reflection.Missing) {
        r.setUDotImagBlock((double[])o1, System.Convert.ToInt32(o2));
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]
      && (o3 is int || o3 is short)) {
        r.setUDotImagBlock(System.Convert.ToInt32(o1), (double[])o2, System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setUDotImagBlock");
      }
    }
    
    /// <summary>
    /// This uses the same two shapes as setU, for the imaginary values.
    /// </summary>
    public void setUImag([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2) {
      if (o1 is double[]
      && o2 is System.Reflection.Missing) {
        r.setUImag((double[])o1);
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]) {
        r.setUImag(System.Convert.ToInt32(o1), (double[])o2);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setUImag");
      }
    }
    
    /// <summary>
    /// This follows the same array-position rule as setUBlock.
    /// </summary>
    public void setUImagBlock([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3) {
      if (o1 is double[]
      && (o2 is int || o2 is short)
      && o3 is System.Reflection.Missing) {
        r.setUImagBlock((double[])o1, System.Convert.ToInt32(o2));
      }
      else if ((o1 is int || o1 is short)
      && o2 is double[]
      && (o3 is int || o3 is short)) {
        r.setUImagBlock(System.Convert.ToInt32(o1), (double[])o2, System.Convert.ToInt32(o3));
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.setUImagBlock");
      }
    }

    /// <summary>
    /// <para>Returns the tag of the study feature that this solver sequence solves.</para>
    /// <para>Returns the tag of the study feature that this solver sequence solves.</para>
    /// </summary>
    /// <returns>The study tag</returns>
    public string get_study() {
        string _retobj = null;
        // The study getter and the setter below both use the name study on r, and are told apart
        // only by their argument count.
        _retobj = r.study();
        return _retobj;
    }

    /// <summary>
    /// <para>Sets the tag of the study feature that this solver sequence solves.</para>
    /// </summary>
    /// <param name="tag">study</param>
    public void study(string tag) {
      r.study(tag);
    }

    public void updateSolution() {
      r.updateSolution();
    }
    
    /// <summary>
    /// This accepts no argument, a string, or an integer index. Each branch wraps its result in a
    /// new XmeshInfoImpl, so repeated calls return distinct wrapper objects.
    /// </summary>
    public XmeshInfo xmeshInfo([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        VelteLix.XmeshInfo _retobj = null;
        _retobj = r.xmeshInfo();
        XmeshInfo _res_XmeshInfo = new XmeshInfoImpl(_retobj);
        return _res_XmeshInfo;
      }
      else if (o1 is string) {
        VelteLix.XmeshInfo _retobj = null;
        _retobj = r.xmeshInfo((string)o1);
        XmeshInfo _res_XmeshInfo = new XmeshInfoImpl(_retobj);
        return _res_XmeshInfo;
      }
      else if (o1 is int || o1 is short) {
        VelteLix.XmeshInfo _retobj = null;
        _retobj = r.xmeshInfo(System.Convert.ToInt32(o1));
        XmeshInfo _res_XmeshInfo = new XmeshInfoImpl(_retobj);
        return _res_XmeshInfo;
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.xmeshInfo");
      }
    }

    /// <summary>
    /// <para>Activates or deactivates this model entity according to flag.</para>
    /// <para>Activates or deactivates this model entity according to flag.</para>
    /// </summary>
    /// <returns>Returns &lt;jargs&gt;this&lt;/jargs&gt; object.</returns>
    /// <param name="flag">true to activate or false to deactivate</param>
    public ModelEntity active(bool flag) {
        // r is cast to VelteLix.ModelEntity. If the wrapped object does not implement that
        // type, the cast throws InvalidCastException. The same holds for every ModelEntity member
        // below.
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).active(flag);
        // The returned value is a new ModelEntityImpl around whatever VelteLix returned, not
        // this SolverSequenceImpl instance. Scripts that chain calls get a ModelEntity wrapper and
        // lose the SolverSequence members.
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }

    /// <summary>
    /// <para>Returns the name of the author of this model entity. This is a legacy and deprecated method which is kept for backward compatibility reasons.</para>
    /// <para>Returns the name of the author of this model entity. This is a legacy and deprecated method which is kept for backward compatibility reasons.</para>
    /// </summary>
    /// <returns>This model entity's author</returns>
    public string get_author() {
      // This returns the value straight from r with no wrapping. The same holds for the other get_
      // string members.
      return ((VelteLix.ModelEntity)r).author();
    }

    /// <summary>
    /// <para>Sets the name of the author of this model entity to name. This is a legacy and deprecated method which is kept for backward compatibility reasons. Use resetAuthor instead.</para>
    /// <para>Sets the name of the author of this model entity to name.</para>
    /// </summary>
    /// <returns>this&lt;/jargs&gt; object.</returns>
    /// <param name="name">this model entity's author</param>
    public ModelEntity author(string name) {
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).author(name);
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }

    /// <summary>
    /// <para>Returns the comments string of this model entity.</para>
    /// <para>Returns the comments string of this model entity.</para>
    /// </summary>
    /// <returns>The comments</returns>
    public string get_comments() {
      return ((VelteLix.ModelEntity)r).comments();
    }

    /// <summary>
    /// <para>Sets the comments string of this model entity to string.</para>
    /// <para>Sets the comments string of this model entity to string.</para>
    /// </summary>
    /// <returns>this&lt;/jargs&gt; object.</returns>
    /// <param name="comment">The comments</param>
    public ModelEntity comments(string comment) {
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).comments(comment);
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }

    /// <summary>
    /// <para>Returns a string describing the date and time at which this model entity was created.</para>
    /// <para>Returns a string describing the date and time at which this model entity was created.</para>
    /// </summary>
    /// <returns>When this model entity was created</returns>
    public string dateCreated() {
        string _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).dateCreated();
        return _retobj;
    }

    /// <summary>
    /// <para>Returns a string describing the date and time at which this model entity was last modified.</para>
    /// <para>Returns a string describing the date and time at which this model entity was last modified.</para>
    /// </summary>
    /// <returns>When this model entity was last modified</returns>
    public string dateModified() {
        string _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).dateModified();
        return _retobj;
    }

    /// <summary>
    /// This accepts no argument or a string. A null or any other type throws ArgumentException.
    /// </summary>
    public string docMarker([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).docMarker();
      }
      else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).docMarker((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.docMarker");
      }
    }

    /// <summary>
    /// This has the same dispatch as docMarker: no argument or a string.
    /// </summary>
    public string help([System.Runtime.InteropServices.Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).help();
      }
      else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).help((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: SolverSequence.help");
      }
    }

    public string icon() {
        string _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).icon();
        return _retobj;
    }

    /// <summary>
    /// <para>Returns true if this model entity is active, i.e., if it is marked for computation.</para>
    /// <para>Returns true if this model entity is active, i.e., if it is marked for computation.</para>
    /// </summary>
    /// <returns>Whether the feature is active</returns>
    public bool isActive() {
        bool _retobj = false;
        _retobj = ((VelteLix.ModelEntity)r).isActive();
        return _retobj;
    }
    
    /// <summary>
    /// <para>Returns the label string of this model entity.</para>
    /// <para>Returns the label string of this model entity.</para>
    /// </summary>
    /// <returns>The label</returns>
    public string get_label() {
      return ((VelteLix.ModelEntity)r).label();
    }

    /// <summary>
    /// <para>Sets the label string of this model entity to string.</para>
    /// <para>Sets the label string of this model entity to string.</para>
    /// </summary>
    /// <returns>this&lt;/jargs&gt; object.</returns>
    /// <param name="label">The label</param>
    public ModelEntity label(string label) {
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).label(label);
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }
    
    /// <summary>
    /// <para>Returns the name of the person who last modified this model entity.</para>
    /// <para>Returns the name of the person who last modified this model entity.</para>
    /// </summary>
    /// <returns>Who last modified this model entity</returns>
    public string lastModifiedBy() {
        string _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).lastModifiedBy();
        return _retobj;
    }

    /// <summary>
    /// <para>Returns the tag of the model to which this model entity belongs.</para>
    /// <para>Returns the tag of the model to which this model entity belongs.</para>
    /// </summary>
    /// <returns>This entity model tag</returns>
    public string get_model() {
      return ((VelteLix.ModelEntity)r).model();
    }

    /// <summary>
    /// <para>Sets the model tag string of this model entity.</para>
    /// <para>This method is meant to be used by the Java classes Model and ModelUtil only. Scripting clients should not call this method at all. Calling this method on a model entity causes the internal state of the model entity and possibly the whole model to become inconsistent.</para>
    /// </summary>
    /// <returns>Returns this object.</returns>
    /// <param name="modelTag">The new model tag</param>
    public ModelEntity model(string modelTag) {
        // The new tag goes straight to VelteLix with no checks here. The result is wrapped in a
        // new ModelEntityImpl.
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).model(modelTag);
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }

    public string get_name() {
        return ((VelteLix.ModelEntity)r).name();
    }

    public ModelEntity name(string arg0) {
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).name(arg0);
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }
    
    /// <summary>
    /// <para>Changes the author of this model entity to name and sets the last modified timestamp to the current time.</para>
    /// <para>Changes the author of this model entity to name and sets the last modified timestamp to the current time.</para>
    /// </summary>
    /// <returns>this&lt;/jargs&gt; object.</returns>
    /// <param name="name">This model entity's new author</param>
    public ModelEntity resetAuthor(string name) {
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).resetAuthor(name);
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }
    
    /// <summary>
    /// <para>Returns this model entity's scope string.</para>
    /// <para>Returns this model entity's scope string.</para>
    /// </summary>
    /// <returns>The model entities scope</returns>
    public string scope() {
        string _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).scope();
        return _retobj;
    }

    public string get_tag() {
        return ((VelteLix.ModelEntity)r).tag();
    }

    /// <summary>
    /// The parameter shares its name with the method. Inside, tag refers to the string argument.
    /// </summary>
    public ModelEntity tag(string tag) {
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).tag(tag);
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }
    
    /// <summary>
    /// <para>Returns the time when this model entity was created in milliseconds.</para>
    /// <para>Returns the time when this model entity was created in milliseconds.</para>
    /// </summary>
    /// <returns>Time when created</returns>
    public long timeCreated() {
        long _retobj = 0;
        _retobj = ((VelteLix.ModelEntity)r).timeCreated();
        return _retobj;
    }
    
    /// <summary>
    /// <para>Returns the time when this model entity was last modified in milliseconds.</para>
    /// <para>Returns the time when this model entity was last modified in milliseconds.</para>
    /// </summary>
    /// <returns>Time when last modified</returns>
    public long timeModified() {
        long _retobj = 0;
        _retobj = ((VelteLix.ModelEntity)r).timeModified();
        return _retobj;
    }

    public string get_version() {
        return ((VelteLix.ModelEntity)r).version();
    }

    public ModelEntity version(string version) {
        VelteLix.ModelEntity _retobj = null;
        _retobj = ((VelteLix.ModelEntity)r).version(version);
        ModelEntity _res_ModelEntity = new ModelEntityImpl(_retobj);
        return _res_ModelEntity;
    }

    /// <summary>
    /// The text comes entirely from the wrapped VelteLix object, so two wrappers around the same
    /// r print the same.
    /// </summary>
    public override string ToString() {
        return r.ToString();
    }

    /// <summary>
    /// The hash is taken from r so that it stays consistent with Equals. Wrappers that compare
    /// equal by r give equal hashes.
    /// </summary>
    public override int GetHashCode() {
        return r.GetHashCode();
    }

    /// <summary>
    /// Equality means wrapping an r that compares equal, not being the same wrapper. This matters
    /// because every call that returns a SolverSequence-like object builds a new wrapper.
    /// </summary>
    public override bool Equals(object obj) {
        SolverSequenceImpl cObj = obj as SolverSequenceImpl;
        // Null and objects of any other type, including other wrapper classes around the same r,
        // compare unequal.
        if (cObj == null)
        return false;
        return r.Equals(cObj.r);
    }
    
    /// <summary>
    /// <para>Returns an optional PrimitiveModelEntity that this model entity smart pointer is embedded in.</para>
    /// </summary>
    /// <returns>The struct</returns>
    public PrimitiveModelEntity getContainer() {
        // r is cast to VelteLix.PrimitiveModelEntity, which throws InvalidCastException if the
        // wrapped object is not one. The result is wrapped without a null check, so an absent
        // container still yields a PrimitiveModelEntityImpl around null.
        VelteLix.PrimitiveModelEntity _retobj = null;
        _retobj = ((VelteLix.PrimitiveModelEntity)r).getContainer();
        PrimitiveModelEntity _res_PrimitiveModelEntity = new PrimitiveModelEntityImpl(_retobj);
        return _res_PrimitiveModelEntity;
    }
    
    /// <summary>
    /// <para>Returns this primitive model entity in the form of a display string. This string is used in the model tree.</para>
    /// </summary>
    /// <returns>The display string</returns>
    public string getDisplayString() {
        // This uses the same PrimitiveModelEntity cast as getContainer, and throws in the same way
        // if r is not that type.
        string _retobj = null;
        _retobj = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        return _retobj;
    }
  }
}
