/*
 * Proxy for XmeshInfoDofs data: geometry numbers, nodes, coordinates, names, name indices and
 * solution-vector indices are each fetched by one remote call. Replies are cast to int arrays,
 * string arrays or jagged double arrays.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class XmeshInfoDofsImpl: PrimitiveModelEntityImpl, XmeshInfoDofs {

  internal XmeshInfoDofsImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region XmeshInfoDofs interface
  public int[] geomNums() { return (int[]) APIEngine.RunMethod(this, "geomNums"); }
  public int[] nodes() { return (int[]) APIEngine.RunMethod(this, "nodes"); }
  public double[][] coords() { return (double[][]) APIEngine.RunMethod(this, "coords"); }
  /// <summary>
  /// The only call here with an argument; the geometry tag is sent as a string to the same remote
  /// coords method.
  /// </summary>
  public double[][] coords(string xdGeomTag) { return (double[][]) APIEngine.RunMethod(this, "coords", TYPE_String, xdGeomTag); }
  /// <summary>
  /// A separate remote method, gCoords, returning the same jagged double[][] shape as coords.
  /// </summary>
  public double[][] gCoords() { return (double[][]) APIEngine.RunMethod(this, "gCoords"); }
  public string[] dofNames() { return (string[]) APIEngine.RunMethod(this, "dofNames"); }
  public int[] nameInds() { return (int[]) APIEngine.RunMethod(this, "nameInds"); }
  public int[] solVectorInds() { return (int[]) APIEngine.RunMethod(this, "solVectorInds"); }
  #endregion XmeshInfoDofs interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
