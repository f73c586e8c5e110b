/*
 * Proxy for a unit system with three unit groups: base, derived and additional. Each group has a
 * parameterless accessor that returns the whole UnitList and a named overload that returns one
 * Unit. Both forms call the same remote method name, and the second sends the name as a string.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class UnitSystemImpl: ModelEntityImpl, UnitSystem {

  internal UnitSystemImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region UnitSystem interface
  public UnitList baseUnit() { return (UnitList) APIEngine.RunMethod(this, "baseUnit"); }
  public UnitList derivedUnit() { return (UnitList) APIEngine.RunMethod(this, "derivedUnit"); }
  public UnitList additionalUnit() { return (UnitList) APIEngine.RunMethod(this, "additionalUnit"); }
  public Unit baseUnit(string name) { return (Unit) APIEngine.RunMethod(this, "baseUnit", TYPE_String, name); }
  public Unit derivedUnit(string name) { return (Unit) APIEngine.RunMethod(this, "derivedUnit", TYPE_String, name); }
  public Unit additionalUnit(string name) { return (Unit) APIEngine.RunMethod(this, "additionalUnit", TYPE_String, name); }
  #endregion UnitSystem interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
