/*
 * Proxy for the list of studies: create sends the tag as one string and casts the reply to Study,
 * while list behaviour comes from the generic base with Study as element type.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class StudyListImpl: GenericModelEntityListImpl<Study>, StudyList {

  internal StudyListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region StudyList interface
  public Study create(string tag) { return (Study) APIEngine.RunMethod(this, "create", TYPE_String, tag); }
  #endregion StudyList interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
