/*
 * A proxy for a list of multigrid levels. create sends a tag to the engine and casts the reply to
 * MultigridLevel, and move sends a tag together with a new position.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class MultigridLevelListImpl : PropFeatureListImpl, MultigridLevelList
  {

    internal MultigridLevelListImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public MultigridLevel create (string tag) 
    {
      return (MultigridLevel) APIEngine.RunMethod(this
      , "create"
      , new object[] { 0, tag});
    }

    public void move (string tag, int newPosition) 
    {
      // The argument array alternates a code and a value: 0 precedes the tag and 5 precedes the
      // integer position.
      APIEngine.RunMethod(this
      , "move"
      , new object[] { 0, tag , 5, newPosition});
    }

    // ========== QUERIES ==========

  }
}
