/*
 * Proxy for a list of units with three ways to create one, all sent as the same remote create
 * method and told apart by argument count and types.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class UnitListImpl: ModelEntityListImpl<Unit>, UnitList {

  internal UnitListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region UnitList interface
  public Unit create(string name, string symbol, string quantity) { return (Unit) APIEngine.RunMethod(this, "create", TYPE_String, name, TYPE_String, symbol, TYPE_String, quantity); }
  /// <summary>
  /// Defines the unit by an integer dimension array instead of a symbol and quantity.
  /// </summary>
  public Unit create(string name, int[] dim) { return (Unit) APIEngine.RunMethod(this, "create", TYPE_String, name, TYPE_Integer + TYPE_Array1, dim); }
  /// <summary>
  /// Sends the name, then the unit names and integer powers as parallel arrays, matching the
  /// argument shape of Unit.definition.
  /// </summary>
  public Unit create(string name, string[] units, int[] powers) { return (Unit) APIEngine.RunMethod(this, "create", TYPE_String, name, TYPE_String | TYPE_Array1, units, TYPE_Integer + TYPE_Array1, powers); }
  #endregion UnitList interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
