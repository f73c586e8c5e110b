/*
 * Proxy for a unit definition, exposing its dimension, symbol, scale, offset, quantity and
 * aliases. Each property is an overload pair on one remote name: the parameterless form reads a
 * value, and the one-argument form sends a new value and returns the engine's reply cast to Unit,
 * so such calls can be chained.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class UnitImpl: ModelEntityImpl, Unit {

  internal UnitImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region Unit interface
  public int[] dimension() { return (int[]) APIEngine.RunMethod(this, "dimension"); }
  public string symbol() { return (string) APIEngine.RunMethod(this, "symbol"); }
  /// <summary>
  /// Unboxed to double, so the engine must reply with a boxed double or this line throws.
  /// </summary>
  public double scale() { return (double) APIEngine.RunMethod(this, "scale"); }
  public double offset() { return (double) APIEngine.RunMethod(this, "offset"); }
  /// <summary>
  /// Units and powers go as two parallel arrays, names as strings and exponents as integers; their
  /// lengths are not compared here.
  /// </summary>
  public Unit definition(string[] units, int[] powers) { return (Unit) APIEngine.RunMethod(this, "definition", TYPE_String | TYPE_Array1, units, TYPE_Integer + TYPE_Array1, powers); }
  public Unit symbol(string symbol) { return (Unit) APIEngine.RunMethod(this, "symbol", TYPE_String, symbol); }
  public Unit scale(double scale) { return (Unit) APIEngine.RunMethod(this, "scale", TYPE_Double, scale); }
  public Unit offset(double offset) { return (Unit) APIEngine.RunMethod(this, "offset", TYPE_Double, offset); }
  public string quantity() { return (string) APIEngine.RunMethod(this, "quantity"); }
  public Unit quantity(string id) { return (Unit) APIEngine.RunMethod(this, "quantity", TYPE_String, id); }
  public string[] aliases() { return (string[]) APIEngine.RunMethod(this, "aliases"); }
  public Unit aliases(string[] aliases) { return (Unit) APIEngine.RunMethod(this, "aliases", TYPE_String | TYPE_Array1, aliases); }
  #endregion Unit interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
