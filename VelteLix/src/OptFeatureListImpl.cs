/*
 * A list of OptFeature items. Its only command, create, sends a tag string to the engine and casts
 * the reply to OptFeature.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class OptFeatureListImpl : PropFeatureListImpl, OptFeatureList
  {

    internal OptFeatureListImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public OptFeature create (string tag) 
    {
      return (OptFeature) APIEngine.RunMethod(this
      , "create"
      , new object[] { 0, tag});
    }

    // ========== QUERIES ==========

  }
}
