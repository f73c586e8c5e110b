/*
 * Represents a pair entity whose settings live in the engine. Most properties come as a setter
 * that sends one value and returns the Pair for chaining, plus a same-named getter with no
 * arguments. Strings are sent with code 0 and booleans with code 3. opName, mphOpName, gapName and
 * initGapName each take a single boolean flag and return a string. source and destination return
 * LocalSelection objects.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class PairImpl : ModelEntityImpl, Pair
  {

    internal PairImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public Pair type (string type) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "type"
      , new object[] { 0, type});
    }

    public string type () 
    {
      return (string) APIEngine.RunMethod(this
      , "type"
      , new object[] { });
    }

    public Pair pairName (string name) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "pairName"
      , new object[] { 0, name});
    }

    public string pairName () 
    {
      return (string) APIEngine.RunMethod(this
      , "pairName"
      , new object[] { });
    }

    public Pair srcFrame (string frame) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "srcFrame"
      , new object[] { 0, frame});
    }

    public string srcFrame () 
    {
      return (string) APIEngine.RunMethod(this
      , "srcFrame"
      , new object[] { });
    }

    public Pair dstFrame (string frame) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "dstFrame"
      , new object[] { 0, frame});
    }

    public string dstFrame () 
    {
      return (string) APIEngine.RunMethod(this
      , "dstFrame"
      , new object[] { });
    }

    public Pair mapping (string method) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "mapping"
      , new object[] { 0, method});
    }

    public string mapping () 
    {
      return (string) APIEngine.RunMethod(this
      , "mapping"
      , new object[] { });
    }

    public Pair searchMethod (string method) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "searchMethod"
      , new object[] { 0, method});
    }

    public string searchMethod () 
    {
      return (string) APIEngine.RunMethod(this
      , "searchMethod"
      , new object[] { });
    }

    public Pair manualDist (bool manual) 
    {
      // manualDist sends its flag with code 3, and its getter returns a bool rather than a string.
      return (Pair) APIEngine.RunMethod(this
      , "manualDist"
      , new object[] { 3, manual});
    }

    public bool manualDist () 
    {
      return (bool) APIEngine.RunMethod(this
      , "manualDist"
      , new object[] { });
    }

    /// <summary>
    /// searchDist and searchTol take their values as strings rather than numeric types, and their
    /// getters return strings as well.
    /// </summary>
    public Pair searchDist (string dist) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "searchDist"
      , new object[] { 0, dist});
    }

    public string searchDist () 
    {
      return (string) APIEngine.RunMethod(this
      , "searchDist"
      , new object[] { });
    }

    public Pair searchTol (string tol) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "searchTol"
      , new object[] { 0, tol});
    }

    public string searchTol () 
    {
      return (string) APIEngine.RunMethod(this
      , "searchTol"
      , new object[] { });
    }

    public Pair swap () 
    {
      // swap sends an empty argument list and casts the engine's reply to Pair.
      return (Pair) APIEngine.RunMethod(this
      , "swap"
      , new object[] { });
    }

    public string opName (bool src2dst) 
    {
      // src2dst is the only argument. mphOpName, gapName and initGapName below repeat the same
      // single-flag shape.
      return (string) APIEngine.RunMethod(this
      , "opName"
      , new object[] { 3, src2dst});
    }

    public string mphOpName (bool src2dst) 
    {
      return (string) APIEngine.RunMethod(this
      , "mphOpName"
      , new object[] { 3, src2dst});
    }

    public string gapName (bool src2dst) 
    {
      return (string) APIEngine.RunMethod(this
      , "gapName"
      , new object[] { 3, src2dst});
    }

    public string initGapName (bool src2dst) 
    {
      return (string) APIEngine.RunMethod(this
      , "initGapName"
      , new object[] { 3, src2dst});
    }

    /// <summary>
    /// hasAutoSelection is read-only here, since no overload sends it a value.
    /// </summary>
    public bool hasAutoSelection () 
    {
      return (bool) APIEngine.RunMethod(this
      , "hasAutoSelection"
      , new object[] { });
    }

    public Pair manualSelection (bool manualSelection) 
    {
      // The parameter shares its method's name, which C# allows, and the value is sent with code
      // 3.
      return (Pair) APIEngine.RunMethod(this
      , "manualSelection"
      , new object[] { 3, manualSelection});
    }

    public bool manualSelection () 
    {
      return (bool) APIEngine.RunMethod(this
      , "manualSelection"
      , new object[] { });
    }


    // ========== QUERIES ==========

    public string inContactName () 
    {
      return (string) APIEngine.RunMethod(this
      , "inContactName"
      , new object[] { });
    }

    public LocalSelection source () 
    {
      // source and destination return LocalSelection objects from the engine rather than strings,
      // so callers work with them through that interface.
      return (LocalSelection) APIEngine.RunMethod(this
      , "source"
      , new object[] { });
    }

    public LocalSelection destination () 
    {
      return (LocalSelection) APIEngine.RunMethod(this
      , "destination"
      , new object[] { });
    }

  }
}
