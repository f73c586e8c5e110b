using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This interface defines a list of savepoint selection features.
    /// </summary>
    public class SavePointSelectionListImpl : SelectionListImpl, SavePointSelectionList
    {

        /// <summary>
        /// Inherits create and move from SelectionListImpl without changing them.
        /// </summary>
        internal SavePointSelectionListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
