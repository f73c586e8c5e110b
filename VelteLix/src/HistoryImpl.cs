/*
 * Forwards history switches to APIEngine.RunMethod. enable and disable send no arguments and
 * ignore the reply, complete sends one flag, and isComplete unboxes the reply as bool.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class HistoryImpl : ModelEntityImpl, History
    {
        internal HistoryImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public void enable()
        {
            APIEngine.RunMethod(this, "enable");
        }

        public void disable()
        {
            APIEngine.RunMethod(this, "disable");
        }

        public void complete(bool isComplete)
        {
            APIEngine.RunMethod(this, "complete", 3, isComplete);
        }

        public bool isComplete()
        {
            return (bool) APIEngine.RunMethod(this, "isComplete");
        }
    }
}
