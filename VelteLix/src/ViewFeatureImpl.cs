using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This is the interface for view features used in both 2D and 3D.
    /// </summary>
    public class ViewFeatureImpl : PropFeatureImpl, ViewFeature
    {

        /// <summary>
        /// Adds no members of its own; property access comes from PropFeatureImpl.
        /// </summary>
        internal ViewFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
