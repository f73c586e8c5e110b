using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// Adds no members beyond the generic list base.
    /// </summary>
    public class ElementSetListImpl : GenericModelEntityListImpl<ElementSet>, ElementSetList
    {
        internal ElementSetListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }
    }
}
