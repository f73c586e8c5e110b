/*
 * Proxy for a list of view features that creates typed members and moves them by tag, each through
 * a single APIEngine.RunMethod call on this list.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class ViewFeatureListImpl: PropFeatureListImpl, ViewFeatureList {

  internal ViewFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region ViewFeatureList interface
  public ViewFeature create(string tag, string type) { return (ViewFeature) APIEngine.RunMethod(this, "create", TYPE_String, tag, TYPE_String, type); }
  #endregion ViewFeatureList interface
  #region IListMove interface
  /// <summary>
  /// The new position goes as an integer after the tag string, and this order must match the remote
  /// move.
  /// </summary>
  public void move(string tag, int newPosition) { APIEngine.RunMethod(this, "move", TYPE_String, tag, TYPE_Integer, newPosition); }
  #endregion IListMove interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
