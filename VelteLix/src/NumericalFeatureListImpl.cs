/*
 * A proxy for a list of numerical features. run, create and move all forward to
 * APIEngine.RunMethod; create sends tag and oper as two string pairs and casts the reply to
 * NumericalFeature.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class NumericalFeatureListImpl : PropFeatureListImpl, NumericalFeatureList
  {

    internal NumericalFeatureListImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public void run () 
    {
      APIEngine.RunMethod(this
      , "run"
      , new object[] { });
    }

    public NumericalFeature create (string tag, string oper) 
    {
      return (NumericalFeature) APIEngine.RunMethod(this
      , "create"
      , new object[] { 0, tag , 0, oper});
    }

    public void move (string tag, int newPosition) 
    {
      // The tag is sent with code 0 and the integer position with code 5, in that order.
      APIEngine.RunMethod(this
      , "move"
      , new object[] { 0, tag , 5, newPosition});
    }

    // ========== QUERIES ==========

  }
}
