/*
 * Proxy for the list of unit systems: create sends a name and casts the reply to UnitSystem, and
 * builtInTags reads a string array.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class UnitSystemListImpl: ModelEntityListImpl<UnitSystem>, UnitSystemList {

  internal UnitSystemListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region UnitSystemList interface
  public UnitSystem create(string name) { return (UnitSystem) APIEngine.RunMethod(this, "create", TYPE_String, name); }
  /// <summary>
  /// Takes no arguments; the reply is cast to string[], so a null reply comes back as null.
  /// </summary>
  public string[] builtInTags() { return (string[]) APIEngine.RunMethod(this, "builtInTags"); }
  #endregion UnitSystemList interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
