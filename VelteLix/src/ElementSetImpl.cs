/*
 * Typed wrapper for an element set; it adds nothing beyond its internal constructor, so it behaves
 * as ExprImpl.
 */
using VelteLix.Engine;

namespace VelteLix
{
    public class ElementSetImpl : ExprImpl, ElementSet
    {
        internal ElementSetImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        { }
    }
}
