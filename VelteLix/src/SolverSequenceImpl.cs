/*
 * Wraps a solver sequence held by the engine. Every public method forwards to APIEngine.RunMethod
 * and passes three things: this object, the method name as a string, and, when there are
 * arguments, an Object array in which a number comes just before each argument. No state is kept
 * here apart from the identity handed to the ModelEntityImpl base, so each call goes to the engine
 * again. Results come back as object and are cast to the declared type, so a type mismatch shows
 * up as an exception at the cast.
 */
using System;
using VelteLix.Engine;

namespace VelteLix {
  /// <summary>
  /// Only the constructor uses the ModelEntityImpl base directly. Every other member calls
  /// APIEngine.RunMethod with this as the first argument.
  /// </summary>
  public class SolverSequenceImpl : ModelEntityImpl, SolverSequence {
    /// <summary>
    /// Internal, so instances can only be created inside this assembly. The three identifiers go to
    /// the base constructor unchanged.
    /// </summary>
    internal SolverSequenceImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
    public System.String[] getParamNames() {
      // The reference cast lets a null engine result through as null. Any other non-array result
      // throws InvalidCastException here.
      return (System.String[]) APIEngine.RunMethod(this, "getParamNames");
    }
    public System.Double[] getParamVals() {
      return (System.Double[]) APIEngine.RunMethod(this, "getParamVals");
    }
    public SolutionInfo getSolutioninfo() {
      return (SolutionInfo) APIEngine.RunMethod(this, "getSolutioninfo");
    }
    public SolverFeatureList feature() {
      return (SolverFeatureList) APIEngine.RunMethod(this, "feature");
    }
    /// <summary>
    /// Shares the engine name "feature" with the parameterless overload; the only difference in the
    /// call is the argument array. In every shown call, 0 comes just before a single string
    /// argument.
    /// </summary>
    public SolverFeature feature(System.String tag) {
      return (SolverFeature) APIEngine.RunMethod(this, "feature", new Object[] { 0, tag });
    }
    /// <summary>
    /// The value returned by RunMethod is ignored, as in every void method here.
    /// </summary>
    public void run() {
      APIEngine.RunMethod(this, "run");
    }
    public void runAll() {
      APIEngine.RunMethod(this, "runAll");
    }
    public void continueRun() {
      APIEngine.RunMethod(this, "continueRun");
    }
    /// <summary>
    /// Sends the same engine name as run(), plus a one-pair array holding the file name.
    /// </summary>
    public void run(System.String fname) {
      APIEngine.RunMethod(this, "run", new Object[] { 0, fname });
    }
    public void runFrom(System.String fname) {
      APIEngine.RunMethod(this, "runFrom", new Object[] { 0, fname });
    }
    public void copySolution(System.String fname) {
      APIEngine.RunMethod(this, "copySolution", new Object[] { 0, fname });
    }
    public void createAutoSequence(System.String aSequence) {
      APIEngine.RunMethod(this, "createAutoSequence", new Object[] { 0, aSequence });
    }
    public void clearSolution() {
      APIEngine.RunMethod(this, "clearSolution");
    }
    public void clearSolutionData() {
      APIEngine.RunMethod(this, "clearSolutionData");
    }
    /// <summary>
    /// The result is unboxed to Boolean. A null result throws NullReferenceException and a result
    /// of another type throws InvalidCastException, the same as in every Boolean method here.
    /// </summary>
    public System.Boolean isEmpty() {
      return (System.Boolean) APIEngine.RunMethod(this, "isEmpty");
    }
    public System.Boolean hasProblems() {
      return (System.Boolean) APIEngine.RunMethod(this, "hasProblems");
    }
    public System.String getWarningMessage() {
      return (System.String) APIEngine.RunMethod(this, "getWarningMessage");
    }
    public System.String getErrorMessage() {
      return (System.String) APIEngine.RunMethod(this, "getErrorMessage");
    }
    public System.String[] getPNames() {
      return (System.String[]) APIEngine.RunMethod(this, "getPNames");
    }
    public System.String getType() {
      return (System.String) APIEngine.RunMethod(this, "getType");
    }
    public System.Int32[] getSize() {
      return (System.Int32[]) APIEngine.RunMethod(this, "getSize");
    }
    /// <summary>
    /// Unboxing to Int32 needs a boxed Int32 exactly. A boxed long of the same value would still
    /// throw InvalidCastException.
    /// </summary>
    public System.Int32 getNU(System.String uType) {
      return (System.Int32) APIEngine.RunMethod(this, "getNU", new Object[] { 0, uType });
    }
    public System.Double[] getU() {
      return (System.Double[]) APIEngine.RunMethod(this, "getU");
    }
    /// <summary>
    /// In every shown call, 5 comes just before an integer argument. The parameterless getU sends
    /// no array at all, so no solnum reaches the engine from that overload.
    /// </summary>
    public System.Double[] getU(System.Int32 solnum) {
      return (System.Double[]) APIEngine.RunMethod(this, "getU", new Object[] { 5, solnum });
    }
    public System.Double[] getU(System.Int32 solnum, System.String uType) {
      return (System.Double[]) APIEngine.RunMethod(this, "getU", new Object[] { 5, solnum, 0, uType });
    }
    public System.Double[] getU(System.Int32 solnum, System.String uType, System.Int32 uNum) {
      // Pairs are appended in parameter order. For example, getU(2, "x", 3) sends { 5, 2, 0, "x",
      // 5, 3 }, which is six elements for three arguments.
      return (System.Double[]) APIEngine.RunMethod(this, "getU", new Object[] { 5, solnum, 0, uType, 5, uNum });
    }
    public System.Double[] getPVals() {
      return (System.Double[]) APIEngine.RunMethod(this, "getPVals");
    }
    public System.Double[] getPVals(System.Int32 solnum) {
      return (System.Double[]) APIEngine.RunMethod(this, "getPVals", new Object[] { 5, solnum });
    }
    public System.Double[] getUDot() {
      return (System.Double[]) APIEngine.RunMethod(this, "getUDot");
    }
    public System.Double[] getUDot(System.Int32 solnum) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUDot", new Object[] { 5, solnum });
    }
    /// <summary>
    /// The getUImag overloads use the same argument layout as the getU overloads, so the two
    /// families stay in step.
    /// </summary>
    public System.Double[] getUImag() {
      return (System.Double[]) APIEngine.RunMethod(this, "getUImag");
    }
    public System.Double[] getUImag(System.Int32 solnum) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUImag", new Object[] { 5, solnum });
    }
    public System.Double[] getUImag(System.Int32 solnum, System.String uType) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUImag", new Object[] { 5, solnum, 0, uType });
    }
    public System.Double[] getUImag(System.Int32 solnum, System.String uType, System.Int32 uNum) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUImag", new Object[] { 5, solnum, 0, uType, 5, uNum });
    }
    public System.Double[] getPValsImag() {
      return (System.Double[]) APIEngine.RunMethod(this, "getPValsImag");
    }
    public System.Double[] getPValsImag(System.Int32 solnum) {
      return (System.Double[]) APIEngine.RunMethod(this, "getPValsImag", new Object[] { 5, solnum });
    }
    public System.Double[] getUDotImag() {
      return (System.Double[]) APIEngine.RunMethod(this, "getUDotImag");
    }
    public System.Double[] getUDotImag(System.Int32 solnum) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUDotImag", new Object[] { 5, solnum });
    }
    /// <summary>
    /// Returns the engine's answer at the time of the call, because nothing is cached on this side.
    /// </summary>
    public System.Boolean isAttached() {
      return (System.Boolean) APIEngine.RunMethod(this, "isAttached");
    }
    public void attach(System.String study) {
      APIEngine.RunMethod(this, "attach", new Object[] { 0, study });
    }
    public void detach() {
      APIEngine.RunMethod(this, "detach");
    }
    /// <summary>
    /// The string overload sends the tag. The parameterless study() sends no array and casts the
    /// reply to String.
    /// </summary>
    public void study(System.String tag) {
      APIEngine.RunMethod(this, "study", new Object[] { 0, tag });
    }
    public System.String study() {
      return (System.String) APIEngine.RunMethod(this, "study");
    }
    public void updateSolution() {
      APIEngine.RunMethod(this, "updateSolution");
    }
    public System.Boolean isRealU() {
      return (System.Boolean) APIEngine.RunMethod(this, "isRealU");
    }
    /// <summary>
    /// Uses the same solnum, uType and uNum pairing as getU, so a query can be matched with the
    /// read it describes.
    /// </summary>
    public System.Boolean isRealU(System.Int32 solnum) {
      return (System.Boolean) APIEngine.RunMethod(this, "isRealU", new Object[] { 5, solnum });
    }
    public System.Boolean isRealU(System.Int32 solnum, System.String uType) {
      return (System.Boolean) APIEngine.RunMethod(this, "isRealU", new Object[] { 5, solnum, 0, uType });
    }
    public System.Boolean isRealU(System.Int32 solnum, System.String uType, System.Int32 uNum) {
      return (System.Boolean) APIEngine.RunMethod(this, "isRealU", new Object[] { 5, solnum, 0, uType, 5, uNum });
    }
    public System.Boolean isRealPVals() {
      return (System.Boolean) APIEngine.RunMethod(this, "isRealPVals");
    }
    public System.Boolean isRealUDot() {
      return (System.Boolean) APIEngine.RunMethod(this, "isRealUDot");
    }
    public System.Boolean isRealUDot(System.Int32 solnum) {
      return (System.Boolean) APIEngine.RunMethod(this, "isRealUDot", new Object[] { 5, solnum });
    }
    /// <summary>
    /// start and stop are sent as two integer pairs. Nothing checks them here, so negative values
    /// or start greater than stop reach the engine as given.
    /// </summary>
    public System.Double[] getUBlock(System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUBlock", new Object[] { 5, start, 5, stop });
    }
    public System.Double[] getUBlock(System.Int32 solnum, System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUBlock", new Object[] { 5, solnum, 5, start, 5, stop });
    }
    public System.Double[] getUBlock(System.Int32 solnum, System.String uType, System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUBlock", new Object[] { 5, solnum, 0, uType, 5, start, 5, stop });
    }
    public System.Double[] getUBlock(System.Int32 solnum, System.String uType, System.Int32 uNum, System.Int32 start, System.Int32 stop) {
      // The five-argument form builds a ten-element array: solnum, uType, uNum, start, stop, each
      // with its number in front.
      return (System.Double[]) APIEngine.RunMethod(this, "getUBlock", new Object[] { 5, solnum, 0, uType, 5, uNum, 5, start, 5, stop });
    }
    /// <summary>
    /// The getUDotBlock, getUImagBlock and getUDotImagBlock overloads repeat the getUBlock layout
    /// under their own engine names.
    /// </summary>
    public System.Double[] getUDotBlock(System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUDotBlock", new Object[] { 5, start, 5, stop });
    }
    public System.Double[] getUDotBlock(System.Int32 solnum, System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUDotBlock", new Object[] { 5, solnum, 5, start, 5, stop });
    }
    public System.Double[] getUImagBlock(System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUImagBlock", new Object[] { 5, start, 5, stop });
    }
    public System.Double[] getUImagBlock(System.Int32 solnum, System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUImagBlock", new Object[] { 5, solnum, 5, start, 5, stop });
    }
    public System.Double[] getUImagBlock(System.Int32 solnum, System.String uType, System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUImagBlock", new Object[] { 5, solnum, 0, uType, 5, start, 5, stop });
    }
    public System.Double[] getUImagBlock(System.Int32 solnum, System.String uType, System.Int32 uNum, System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUImagBlock", new Object[] { 5, solnum, 0, uType, 5, uNum, 5, start, 5, stop });
    }
    public System.Double[] getUDotImagBlock(System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUDotImagBlock", new Object[] { 5, start, 5, stop });
    }
    public System.Double[] getUDotImagBlock(System.Int32 solnum, System.Int32 start, System.Int32 stop) {
      return (System.Double[]) APIEngine.RunMethod(this, "getUDotImagBlock", new Object[] { 5, solnum, 5, start, 5, stop });
    }
    public XmeshInfo xmeshInfo() {
      return (XmeshInfo) APIEngine.RunMethod(this, "xmeshInfo");
    }
    public XmeshInfo xmeshInfo(System.String meshCase) {
      return (XmeshInfo) APIEngine.RunMethod(this, "xmeshInfo", new Object[] { 0, meshCase });
    }
    public void setU(System.Double[] val) {
      // In every shown setter, 13 comes just before a double array argument.
      APIEngine.RunMethod(this, "setU", new Object[] { 13, val });
    }
    public void setU(System.Int32 solnum, System.Double[] val) {
      APIEngine.RunMethod(this, "setU", new Object[] { 5, solnum, 13, val });
    }
    public void setUImag(System.Double[] val) {
      APIEngine.RunMethod(this, "setUImag", new Object[] { 13, val });
    }
    public void setUImag(System.Int32 solnum, System.Double[] val) {
      APIEngine.RunMethod(this, "setUImag", new Object[] { 5, solnum, 13, val });
    }
    public void setPNames(System.String[] names) {
      // The string array is paired with 1, not the 0 used for single strings.
      APIEngine.RunMethod(this, "setPNames", new Object[] { 1, names });
    }
    public void setPVals(System.Double[] val) {
      APIEngine.RunMethod(this, "setPVals", new Object[] { 13, val });
    }
    public void setPVals(System.Int32 solnum, System.Double[] val) {
      APIEngine.RunMethod(this, "setPVals", new Object[] { 5, solnum, 13, val });
    }
    public void setPValsImag(System.Double[] val) {
      APIEngine.RunMethod(this, "setPValsImag", new Object[] { 13, val });
    }
    public void setPValsImag(System.Int32 solnum, System.Double[] val) {
      APIEngine.RunMethod(this, "setPValsImag", new Object[] { 5, solnum, 13, val });
    }
    public void setUDot(System.Double[] val) {
      APIEngine.RunMethod(this, "setUDot", new Object[] { 13, val });
    }
    public void setUDot(System.Int32 solnum, System.Double[] val) {
      APIEngine.RunMethod(this, "setUDot", new Object[] { 5, solnum, 13, val });
    }
    public void setUDotImag(System.Double[] val) {
      APIEngine.RunMethod(this, "setUDotImag", new Object[] { 13, val });
    }
    public void setUDotImag(System.Int32 solnum, System.Double[] val) {
      APIEngine.RunMethod(this, "setUDotImag", new Object[] { 5, solnum, 13, val });
    }
    public void createSolution() {
      APIEngine.RunMethod(this, "createSolution");
    }
    public void setUBlock(System.Double[] val, System.Int32 start) {
      // In the block setters the values come before the offset, giving { 13, val, 5, start }. This
      // follows the parameter order, not the start-then-stop order of the block getters.
      APIEngine.RunMethod(this, "setUBlock", new Object[] { 13, val, 5, start });
    }
    public void setUBlock(System.Int32 solnum, System.Double[] val, System.Int32 start) {
      // With solnum, the integer pair goes first, so the array has six elements.
      APIEngine.RunMethod(this, "setUBlock", new Object[] { 5, solnum, 13, val, 5, start });
    }
    public void setUImagBlock(System.Double[] val, System.Int32 start) {
      APIEngine.RunMethod(this, "setUImagBlock", new Object[] { 13, val, 5, start });
    }
    public void setUImagBlock(System.Int32 solnum, System.Double[] val, System.Int32 start) {
      APIEngine.RunMethod(this, "setUImagBlock", new Object[] { 5, solnum, 13, val, 5, start });
    }
    public void setUDotBlock(System.Double[] val, System.Int32 start) {
      APIEngine.RunMethod(this, "setUDotBlock", new Object[] { 13, val, 5, start });
    }
    public void setUDotBlock(System.Int32 solnum, System.Double[] val, System.Int32 start) {
      APIEngine.RunMethod(this, "setUDotBlock", new Object[] { 5, solnum, 13, val, 5, start });
    }
    public void setUDotImagBlock(System.Double[] val, System.Int32 start) {
      APIEngine.RunMethod(this, "setUDotImagBlock", new Object[] { 13, val, 5, start });
    }
    public void setUDotImagBlock(System.Int32 solnum, System.Double[] val, System.Int32 start) {
      APIEngine.RunMethod(this, "setUDotImagBlock", new Object[] { 5, solnum, 13, val, 5, start });
    }
    /// <summary>
    /// Unboxed to Int32 like getNU, so a result of any other type throws at the cast.
    /// </summary>
    public System.Int32 getDefaultSolnum() {
      return (System.Int32) APIEngine.RunMethod(this, "getDefaultSolnum");
    }
    /// <summary>
    /// Same engine name as getSize(), plus one integer pair.
    /// </summary>
    public System.Int32[] getSize(System.Int32 iMulti) {
      return (System.Int32[]) APIEngine.RunMethod(this, "getSize", new Object[] { 5, iMulti });
    }
    public System.Int32[] getSizeMulti() {
      return (System.Int32[]) APIEngine.RunMethod(this, "getSizeMulti");
    }
    public XmeshInfo xmeshInfo(System.Int32 iMulti) {
      // Differs from xmeshInfo(string) only in the number written before the argument: 5 here, 0
      // there.
      return (XmeshInfo) APIEngine.RunMethod(this, "xmeshInfo", new Object[] { 5, iMulti });
    }
    public System.String getMesh(System.String geom) {
      return (System.String) APIEngine.RunMethod(this, "getMesh", new Object[] { 0, geom });
    }
    public System.String getMesh(System.String geom, System.Int32 iMulti) {
      // The geometry string pair comes first and the integer pair second, following the parameter
      // order.
      return (System.String) APIEngine.RunMethod(this, "getMesh", new Object[] { 0, geom, 5, iMulti });
    }
    public System.Boolean isInitialized() {
      return (System.Boolean) APIEngine.RunMethod(this, "isInitialized");
    }
    public void runFromTo(System.String fstartname, System.String fstopname) {
      // Two string pairs are sent, the start name and then the stop name.
      APIEngine.RunMethod(this, "runFromTo", new Object[] { 0, fstartname, 0, fstopname });
    }
    public System.String getSequenceType() {
      return (System.String) APIEngine.RunMethod(this, "getSequenceType");
    }
    public SolverFeature create(System.String tag, System.String oper) {
      // The reply is cast to SolverFeature. The tag pair is sent before the oper pair.
      return (SolverFeature) APIEngine.RunMethod(this, "create", new Object[] { 0, tag, 0, oper });
    }
  }
}
