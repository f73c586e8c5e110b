using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// Adds no members beyond the generic list base.
    /// </summary>
    public class FileResourceListImpl : GenericModelEntityListImpl<FileResource>, FileResourceList
    {
        internal FileResourceListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }
    }
}
