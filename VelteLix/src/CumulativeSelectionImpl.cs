/*
 * Cumulative selection type with no members of its own; show, init, set, add and the rest come
 * from GeomObjectSelectionFeatureImpl.
 */
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix

{
	public class CumulativeSelectionImpl : GeomObjectSelectionFeatureImpl, CumulativeSelection
	{
		internal CumulativeSelectionImpl(int modelId, int objectId, int[] objectLocation) : base(modelId, objectId, objectLocation) { }
	}
}
