/*
 * A list of Ode entities with four extra members that read a doc marker string and the long values
 * timeCreated and timeModified. They use the RunMethod overload that takes arguments inline rather
 * than in an object array.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class OdeListImpl : GenericModelEntityListImpl<Ode>, OdeList
  {

    internal OdeListImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }
		public string docMarker() {
			return (string) APIEngine.RunMethod(this, "docMarker");
  }
		public string docMarker(string arg1) {
			return (string) APIEngine.RunMethod(this, "docMarker", 0, arg1);
  }
		public long timeCreated() {
			return (long) APIEngine.RunMethod(this, "timeCreated");
  }
		public long timeModified() {
			return (long) APIEngine.RunMethod(this, "timeModified");
  }
  }
}
