/*
 * Gives access to five collections through the engine: objective, constr, gconstr, bound and
 * scale. Each no-argument overload returns the whole list, and each tag overload returns one
 * member. Four of them use OptFeatureList and OptFeature, while constr uses ConstrList and Constr
 * instead. Nothing is cached, so each call asks the engine again.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class OptSequenceImpl : ModelEntityImpl, OptSequence
  {

    internal OptSequenceImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public OptFeatureList objective () 
    {
      return (OptFeatureList) APIEngine.RunMethod(this
      , "objective"
      , new object[] { });
    }

    public OptFeature objective (string tag) 
    {
      // The tag overload asks the engine for one named member rather than the whole list, and
      // casts the reply to OptFeature.
      return (OptFeature) APIEngine.RunMethod(this
      , "objective"
      , new object[] { 0, tag});
    }

    public Constr constr (string tag) 
    {
      return (Constr) APIEngine.RunMethod(this
      , "constr"
      , new object[] { 0, tag});
    }

    public ConstrList constr () 
    {
      return (ConstrList) APIEngine.RunMethod(this
      , "constr"
      , new object[] { });
    }

    public OptFeatureList gconstr () 
    {
      return (OptFeatureList) APIEngine.RunMethod(this
      , "gconstr"
      , new object[] { });
    }

    public OptFeature gconstr (string tag) 
    {
      return (OptFeature) APIEngine.RunMethod(this
      , "gconstr"
      , new object[] { 0, tag});
    }

    public OptFeatureList bound () 
    {
      return (OptFeatureList) APIEngine.RunMethod(this
      , "bound"
      , new object[] { });
    }

    public OptFeature bound (string tag) 
    {
      return (OptFeature) APIEngine.RunMethod(this
      , "bound"
      , new object[] { 0, tag});
    }

    public OptFeatureList scale () 
    {
      return (OptFeatureList) APIEngine.RunMethod(this
      , "scale"
      , new object[] { });
    }

    public OptFeature scale (string tag) 
    {
      return (OptFeature) APIEngine.RunMethod(this
      , "scale"
      , new object[] { 0, tag});
    }

    // ========== QUERIES ==========

  }
}
