/*
 * Stores a model ID, an object ID and a location array that together identify an object in the
 * engine. hasParam, param and ToString are forwarded to APIEngine.RunMethod. Unlike the other
 * proxies here, the class keeps these identifiers itself rather than inheriting them, and it bases
 * equality on them.
 */
namespace VelteLix
{
  using System;
  using System.Linq;
  using VelteLix;
  using VelteLix.Engine;

  public class ParameterContainerImpl : ParameterContainer
  {
    public int ModelID { get; private set; }

    public int ObjectID { get; private set; }

    public int[] ObjectLocation { get; private set; }

    internal ParameterContainerImpl(int ModelID, int ObjectID
    , int[] ObjectLocation)
    {

      this.ModelID = ModelID;
      this.ObjectID = ObjectID;
      this.ObjectLocation = ObjectLocation;

    }
    // ========== COMMANDS ==========


    // ========== QUERIES ==========

    public bool hasParam (string pname) 
    {
      return (bool) APIEngine.RunMethod(this
      , "hasParam"
      , new object[] { 0, pname});
    }

    public string[] param () 
    {
      return (string[]) APIEngine.RunMethod(this
      , "param"
      , new object[] { });
    }

    // ========== NORMALS ==========

    public override bool Equals(object obj)
    {
      ParameterContainerImpl other = obj as ParameterContainerImpl;
      if (other == null)
        return false;

      // ObjectLocation is compared element by element, so two instances holding separate arrays
      // with equal contents count as equal. SequenceEqual needs both arrays to be non-null.
      return (this.ModelID == other.ModelID
        && this.ObjectID == other.ObjectID
        && this.ObjectLocation.SequenceEqual(other.ObjectLocation)
      );
    }

    public override int GetHashCode()
    {
      // Multiplication binds tighter than ^, so ModelID 1 and ObjectID 2 give 8191 ^ 2 = 8189.
      // ObjectLocation is left out of the hash, which still gives equal objects equal hashes, and
      // the product wraps if it overflows in an unchecked context.
      return 8191 * this.ModelID ^ this.ObjectID;
    }

    public override string ToString()
    {
      return (string) APIEngine.RunMethod(this, "toString"
        , new object[] { });
    }
  }
}
