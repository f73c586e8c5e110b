using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    /// <summary>
    /// Proxy for an initial-value entry whose expressions come from the base. It adds only its
    /// selection.
    /// </summary>
    public class InitImpl : ExpressionEntityImpl, Init
    {
        internal InitImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        /// <summary>
        /// Returns the engine's selection object for this entry, cast to XDLocalSelection.
        /// </summary>
        public XDLocalSelection selection()
        {
            return (XDLocalSelection) APIEngine.RunMethod(this, "selection");
        }
    }
}
