/*
 * Proxy for a local selection with extra-dimension settings: extraDim reads or sets the attached
 * dimension tag, and extraDimSel either reads the tags or returns the selection for one geometry
 * tag.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class XDLocalSelectionImpl: LocalSelectionImpl, XDLocalSelection {

  internal XDLocalSelectionImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region XDLocalSelection interface
  public string extraDim() { return (string) APIEngine.RunMethod(this, "extraDim"); }
  public XDLocalSelection extraDim(string attachdimtag) { return (XDLocalSelection) APIEngine.RunMethod(this, "extraDim", TYPE_String, attachdimtag); }
  /// <summary>
  /// Unlike the extraDim setter, this returns a plain LocalSelection rather than the XD type.
  /// </summary>
  public LocalSelection extraDimSel(string xdgeomtag) { return (LocalSelection) APIEngine.RunMethod(this, "extraDimSel", TYPE_String, xdgeomtag); }
  public string[] extraDimSel() { return (string[]) APIEngine.RunMethod(this, "extraDimSel"); }
  #endregion XDLocalSelection interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
