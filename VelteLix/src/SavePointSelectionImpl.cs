using VelteLix.Engine;

namespace VelteLix
{
	/// <summary>
    /// This interface defines the savepoint selections.
    /// </summary>
	public class SavePointSelectionImpl : SelectionFeatureImpl, SavePointSelection
    {
  
        /// <summary>
        /// Adds no members of its own, so every call goes through the SelectionFeatureImpl
        /// forwarding.
        /// </summary>
        internal SavePointSelectionImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
