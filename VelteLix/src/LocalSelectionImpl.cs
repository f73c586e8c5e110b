/*
 * Adds a tag to SelectionImpl: named(selTag) sends a selection tag and returns LocalSelection, and
 * named() returns the current tag as a string.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class LocalSelectionImpl : SelectionImpl, LocalSelection
    {
        internal LocalSelectionImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public LocalSelection named(string selTag)
        {
            return (LocalSelection) APIEngine.RunMethod(this, "named", 0, selTag);
        }

        public string named()
        {
            return (string) APIEngine.RunMethod(this, "named");
        }
    }
}
