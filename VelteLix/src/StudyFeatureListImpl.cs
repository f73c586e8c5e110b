/*
 * Wraps a remote list of study features: each call forwards a method name and type-tagged
 * arguments to APIEngine.RunMethod with this list as target, then casts the reply.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class StudyFeatureListImpl: PropFeatureListImpl, StudyFeatureList {

  internal StudyFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region StudyFeatureList interface
  public StudyFeature create(string tag, string type) { return (StudyFeature) APIEngine.RunMethod(this, "create", TYPE_String, tag, TYPE_String, type); }
  #endregion StudyFeatureList interface
  #region IListMove interface
  /// <summary>
  /// The tag and position are sent as a string and an integer in that order; newPosition is not
  /// range-checked here, so any value reaches the engine.
  /// </summary>
  public void move(string tag, int newPosition) { APIEngine.RunMethod(this, "move", TYPE_String, tag, TYPE_Integer, newPosition); }
  #endregion IListMove interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
