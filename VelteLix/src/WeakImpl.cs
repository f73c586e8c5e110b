/*
 * Proxy for a weak-form entry whose integration rules, extra-dimension integration rules, weak
 * expressions and condition are each read or written through one remote name. With no argument, an
 * overload reads a string or string array. A string array replaces the whole list, and a single
 * string sets one value. An integer plus a string addresses one position. Writes return the
 * engine's reply cast to Weak.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class WeakImpl: SelectionEntityImpl, Weak {

  internal WeakImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region Weak interface
  public Weak intRule(string[] irlist) { return (Weak) APIEngine.RunMethod(this, "intRule", TYPE_String | TYPE_Array1, irlist); }
  /// <summary>
  /// pos is sent first as an integer, then the rule string, and tags and values must keep this
  /// sequence.
  /// </summary>
  public Weak intRule(int pos, string irule) { return (Weak) APIEngine.RunMethod(this, "intRule", TYPE_Integer, pos, TYPE_String, irule); }
  public string[] intRule() { return (string[]) APIEngine.RunMethod(this, "intRule"); }
  public Weak intRule(string irule) { return (Weak) APIEngine.RunMethod(this, "intRule", TYPE_String, irule); }
  public Weak xdIntRule(string[] irlist) { return (Weak) APIEngine.RunMethod(this, "xdIntRule", TYPE_String | TYPE_Array1, irlist); }
  public Weak xdIntRule(int pos, string irule) { return (Weak) APIEngine.RunMethod(this, "xdIntRule", TYPE_Integer, pos, TYPE_String, irule); }
  public string[] xdIntRule() { return (string[]) APIEngine.RunMethod(this, "xdIntRule"); }
  public Weak xdIntRule(string irule) { return (Weak) APIEngine.RunMethod(this, "xdIntRule", TYPE_String, irule); }
  /// <summary>
  /// Reads the weak expressions as a string array; the next three overloads write them.
  /// </summary>
  public string[] weak() { return (string[]) APIEngine.RunMethod(this, "weak"); }
  public Weak weak(string[] wlist) { return (Weak) APIEngine.RunMethod(this, "weak", TYPE_String | TYPE_Array1, wlist); }
  public Weak weak(string wname) { return (Weak) APIEngine.RunMethod(this, "weak", TYPE_String, wname); }
  public Weak weak(int pos, string wexpr) { return (Weak) APIEngine.RunMethod(this, "weak", TYPE_Integer, pos, TYPE_String, wexpr); }
  public string condition() { return (string) APIEngine.RunMethod(this, "condition"); }
  public Weak condition(string condition) { return (Weak) APIEngine.RunMethod(this, "condition", TYPE_String, condition); }
  /// <summary>
  /// The only reader here without a matching writer; the reply is cast to XDLocalSelection.
  /// </summary>
  public XDLocalSelection selection() { return (XDLocalSelection) APIEngine.RunMethod(this, "selection"); }
  #endregion Weak interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
