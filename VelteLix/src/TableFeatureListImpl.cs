/*
 * Proxy for the list of table features, adding typed creation and reordering; both calls go to
 * APIEngine.RunMethod with this list as target.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class TableFeatureListImpl: PropFeatureListImpl, TableFeatureList {

  internal TableFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region TableFeatureList interface
  /// <summary>
  /// Tag and type are both sent as strings, and the reply is cast to TableFeature.
  /// </summary>
  public TableFeature create(string tag, string type) { return (TableFeature) APIEngine.RunMethod(this, "create", TYPE_String, tag, TYPE_String, type); }
  #endregion TableFeatureList interface
  #region IListMove interface
  public void move(string tag, int newPosition) { APIEngine.RunMethod(this, "move", TYPE_String, tag, TYPE_Integer, newPosition); }
  #endregion IListMove interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
