using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This interface defines the save point view.
    /// </summary>
    public class SavePointViewImpl : ViewImpl, SavePointView
    {

        /// <summary>
        /// Adds no members of its own beyond ViewImpl.
        /// </summary>
        internal SavePointViewImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
