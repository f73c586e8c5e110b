using VelteLix;
using VelteLix.Engine;
using VelteLix.Com;
using VelteLix.PhysicsPkg;
using VelteLix.GeomPkg;
using VelteLix.MeshPkg;
using VelteLix.MatPkg;
using VelteLix.MultiphysPkg;
using VelteLix.StudyPkg;
using VelteLix.TableSheetPkg;
using VelteLix.ResultsPkg;
using VelteLix.GlobDefPkg;
using VelteLix.BatchPkg;
using VelteLix.ColPkg;
using VelteLix.PlotPkg;
using VelteLix.Domain.Property;

namespace VelteLix
{
    /// <summary>
    /// Proxy for the model history. Enable, disable and the complete flag are all forwarded without
    /// local state.
    /// </summary>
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

        /// <summary>
        /// The flag is sent under code 3, the bool code used throughout.
        /// </summary>
        public void complete(bool isComplete)
        {
            APIEngine.RunMethod(this, "complete", 3, isComplete);
        }

        /// <summary>
        /// Read back from the engine each call, never cached.
        /// </summary>
        public bool isComplete()
        {
            return (bool) APIEngine.RunMethod(this, "isComplete");
        }
    }
}
