/*
 * A list of Pair entities. create sends tag, type and geom as three string pairs and casts the
 * reply to Pair; one overload also appends dim with code 5. move sends a tag and a new integer
 * position.
 */
namespace VelteLix
{
  using VelteLix;
  using VelteLix.Engine;

  public class PairListImpl : ModelEntityListImpl<Pair>, PairList
  {

    internal PairListImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
      : base(ModelID, ObjectID
      , ObjectLocation)
    { }

    // ========== COMMANDS ==========

    public Pair create (string tag, string type, string geom) 
    {
      return (Pair) APIEngine.RunMethod(this
      , "create"
      , new object[] { 0, tag , 0, type , 0, geom});
    }

    public Pair create (string tag, string type, string geom, int dim) 
    {
      // dim is appended last, after the three strings.
      return (Pair) APIEngine.RunMethod(this
      , "create"
      , new object[] { 0, tag , 0, type , 0, geom , 5, dim});
    }

    public void move (string tag, int newPosition) 
    {
      APIEngine.RunMethod(this
      , "move"
      , new object[] { 0, tag , 5, newPosition});
    }

    // ========== QUERIES ==========

  }
}
