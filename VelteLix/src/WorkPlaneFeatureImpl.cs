/*
 * Proxy for a work plane feature that adds no members of its own; all it offers comes from
 * GeomFeatureImpl, with the IDs passed straight to the base constructor.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class WorkPlaneFeatureImpl: GeomFeatureImpl, WorkPlaneFeature {

  internal WorkPlaneFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
