using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  /// <summary>
  /// Typed list of weak terms; all behaviour comes from the generic base.
  /// </summary>
  public class WeakListImpl: GenericModelEntityListImpl<Weak>, WeakList {

  internal WeakListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
