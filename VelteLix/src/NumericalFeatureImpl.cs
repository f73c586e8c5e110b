/*
 * Wraps a numerical result feature whose calls are all forwarded to APIEngine.RunMethod by name.
 * Arguments are packed as alternating integer codes and values, and the reply is cast to the
 * declared return type. Commands such as setInterpolationCoordinates and run send input to the
 * engine. Queries such as getReal, getImag, getComplex and getData read values back as jagged
 * double arrays. Overloads of one query send the same method name and differ only in which
 * code-value pairs they append. A cast throws at run time if the engine returns some other type.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class NumericalFeatureImpl : ResultBaseFeatureImpl, NumericalFeature
  {

    internal NumericalFeatureImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public new NumericalFeatureList feature()
    {
      // This uses the RunMethod overload that takes no argument array. The new modifier hides the
      // base class's feature, so callers holding this type get a NumericalFeatureList.
      return (NumericalFeatureList) APIEngine.RunMethod(this, "feature");
    }

    public void setInterpolationCoordinates (double[][] value) 
    {
      // Code 14 travels with the double[][] value, and no other call in these files uses that
      // code.
      APIEngine.RunMethod(this
      , "setInterpolationCoordinates"
      , new object[] { 14, value});
    }

    public void run () 
    {
      // An empty array, not a missing one, is passed when the command takes no arguments.
      APIEngine.RunMethod(this
      , "run"
      , new object[] { });
    }


    // ========== QUERIES ==========

    public double[][] getReal () 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getReal"
      , new object[] { });
    }

    public double[][] getReal (bool columnwise) 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getReal"
      , new object[] { 3, columnwise});
    }

    public double[][] getReal (int outersolnum) 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getReal"
      , new object[] { 5, outersolnum});
    }

    public double[][] getReal (bool columnwise, int outersolnum) 
    {
      // The pairs go in parameter order: columnwise with code 3, then outersolnum with code 5.
      // Reordering them changes what the engine receives.
      return (double[][]) APIEngine.RunMethod(this
      , "getReal"
      , new object[] { 3, columnwise , 5, outersolnum});
    }

    public double[][] getImag () 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getImag"
      , new object[] { });
    }

    public double[][] getImag (int outersolnum) 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getImag"
      , new object[] { 5, outersolnum});
    }

    public double[][] getImag (bool allocate, bool columnwise) 
    {
      // Unlike getReal, these getImag overloads send allocate before columnwise, and there is no
      // overload that takes columnwise alone.
      return (double[][]) APIEngine.RunMethod(this
      , "getImag"
      , new object[] { 3, allocate , 3, columnwise});
    }

    public double[][] getImag (bool allocate, bool columnwise, int outersolnum) 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getImag"
      , new object[] { 3, allocate , 3, columnwise , 5, outersolnum});
    }

    public int getNData () 
    {
      return (int) APIEngine.RunMethod(this
      , "getNData"
      , new object[] { });
    }

    public int getNData (int outersolnum) 
    {
      return (int) APIEngine.RunMethod(this
      , "getNData"
      , new object[] { 5, outersolnum});
    }

    public bool isComplex () 
    {
      return (bool) APIEngine.RunMethod(this
      , "isComplex"
      , new object[] { });
    }

    public bool isComplex (int outersolnum) 
    {
      return (bool) APIEngine.RunMethod(this
      , "isComplex"
      , new object[] { 5, outersolnum});
    }

    public double[][] getCoordinates () 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getCoordinates"
      , new object[] { });
    }

    public int[][] getElements () 
    {
      return (int[][]) APIEngine.RunMethod(this
      , "getElements"
      , new object[] { });
    }

    public int[] getVertexElements () 
    {
      return (int[]) APIEngine.RunMethod(this
      , "getVertexElements"
      , new object[] { });
    }

    public double[][][] getData () 
    {
      // With no index the reply is cast to a three-level array. getData(int) sends one expression
      // index with code 5 and expects a two-level array instead.
      return (double[][][]) APIEngine.RunMethod(this
      , "getData"
      , new object[] { });
    }

    public double[][] getData (int expressionIndex) 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getData"
      , new object[] { 5, expressionIndex});
    }

    public double[][][] getImagData () 
    {
      return (double[][][]) APIEngine.RunMethod(this
      , "getImagData"
      , new object[] { });
    }

    public double[][] getImagData (int expressionIndex) 
    {
      return (double[][]) APIEngine.RunMethod(this
      , "getImagData"
      , new object[] { 5, expressionIndex});
    }

    // ========== Methods ==========

    public void setResult () 
    {
      APIEngine.RunMethod(this
      , "setResult"
      , new object[] { });
    }

    public void appendResult () 
    {
      APIEngine.RunMethod(this
      , "appendResult"
      , new object[] { });
    }

    public double[][][] computeResult () 
    {
      return (double[][][]) APIEngine.RunMethod(this
      , "computeResult"
      , new object[] { });
    }

    public double[][][] getComplex () 
    {
      // getComplex repeats the getReal overload set but casts to an array with one more level of
      // nesting.
      return (double[][][]) APIEngine.RunMethod(this
      , "getComplex"
      , new object[] { });
    }

    public double[][][] getComplex (bool columnwise) 
    {
      return (double[][][]) APIEngine.RunMethod(this
      , "getComplex"
      , new object[] { 3, columnwise});
    }

    public double[][][] getComplex (int outersolnum) 
    {
      return (double[][][]) APIEngine.RunMethod(this
      , "getComplex"
      , new object[] { 5, outersolnum});
    }

    public double[][][] getComplex (bool columnwise, int outersolnum) 
    {
      return (double[][][]) APIEngine.RunMethod(this
      , "getComplex"
      , new object[] { 3, columnwise , 5, outersolnum});
    }

  }
}
