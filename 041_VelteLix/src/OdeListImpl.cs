namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  /// <summary>
  /// All list behaviour comes from the generic base; no members are added here.
  /// </summary>
  public class OdeListImpl : GenericModelEntityListImpl<Ode>, OdeList
  {

    internal OdeListImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }
  }
}
