/*
 * Represents a feature with five string settings held in the engine: constr, lbound, ubound, comp
 * and scale. Each has a setter that sends one string with code 0 and returns nothing, plus a
 * same-named query with no arguments that reads the value back. Nothing is stored locally, so
 * every read is a fresh RunMethod call.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class OptFeatureImpl : PropFeatureImpl, OptFeature
  {

    internal OptFeatureImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public void constr (string constrExpr) 
    {
      // These setters return void, so unlike the Ode and Pair setters they cannot be chained.
      APIEngine.RunMethod(this
      , "constr"
      , new object[] { 0, constrExpr});
    }

    public void lbound (string boundExpr) 
    {
      APIEngine.RunMethod(this
      , "lbound"
      , new object[] { 0, boundExpr});
    }

    public void ubound (string boundExpr) 
    {
      APIEngine.RunMethod(this
      , "ubound"
      , new object[] { 0, boundExpr});
    }

    public void comp (string compName) 
    {
      APIEngine.RunMethod(this
      , "comp"
      , new object[] { 0, compName});
    }

    public void scale (string scaleExpr) 
    {
      APIEngine.RunMethod(this
      , "scale"
      , new object[] { 0, scaleExpr});
    }


    // ========== QUERIES ==========

    public string constr () 
    {
      return (string) APIEngine.RunMethod(this
      , "constr"
      , new object[] { });
    }

    public string lbound () 
    {
      return (string) APIEngine.RunMethod(this
      , "lbound"
      , new object[] { });
    }

    public string ubound () 
    {
      return (string) APIEngine.RunMethod(this
      , "ubound"
      , new object[] { });
    }

    public string comp () 
    {
      return (string) APIEngine.RunMethod(this
      , "comp"
      , new object[] { });
    }

    public string scale () 
    {
      return (string) APIEngine.RunMethod(this
      , "scale"
      , new object[] { });
    }

  }
}
