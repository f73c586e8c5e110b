using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This interface defines a list of save point views.
    /// </summary>
    public class SavePointViewListImpl : ViewListImpl, SavePointViewList
    {

        /// <summary>
        /// Inherits create, copy and move from ViewListImpl without changing them.
        /// </summary>
        internal SavePointViewListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
