/*
 * Exposes a multigrid level as a thin proxy. Each method sends its name and arguments to
 * APIEngine.RunMethod and casts whatever the engine returns. The one-argument overloads of mesh
 * and discretization return a string. The two-argument overloads return the MultigridLevel, so
 * calls can be chained.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class MultigridLevelImpl : PropFeatureImpl, MultigridLevel
  {

    internal MultigridLevelImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public string mesh (string geom) 
    {
      return (string) APIEngine.RunMethod(this
      , "mesh"
      , new object[] { 0, geom});
    }

    public MultigridLevel mesh (string geom, string mesh) 
    {
      return (MultigridLevel) APIEngine.RunMethod(this
      , "mesh"
      , new object[] { 0, geom , 0, mesh});
    }

    public MultigridLevel discretization (string physics, string disc) 
    {
      return (MultigridLevel) APIEngine.RunMethod(this
      , "discretization"
      , new object[] { 0, physics , 0, disc});
    }

    public string discretization (string physics) 
    {
      return (string) APIEngine.RunMethod(this
      , "discretization"
      , new object[] { 0, physics});
    }

    // ========== QUERIES ==========

  }
}
