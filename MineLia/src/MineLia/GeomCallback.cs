using System;

namespace MineLia
{
    /// <summary>
    /// Runs the server's geometry questions in the CAD host through the callbacks the host sets,
    /// and answers the server.
    /// </summary>
    public class GeomCallback
    {
        private IDesktopUtils desktopUtils;

        public Action<string, long> TransferGeometryToCadCallback { get; set; }

        public Func<long, bool> IsGeomPresentInHostCallback { get; set; }

        public Action<int[][]> StoreRealToVirtualMapCallback { get; set; }

        public GeomCallback(IDesktopUtils desktopUtils)
        {
            this.desktopUtils = desktopUtils;
        }

        /// <summary>
        /// The map of real to virtual ids is stored in the host before the geometry is looked up;
        /// the answer is "true" or "false", and "false" when the host set no callback.
        /// </summary>
        public void IsGeomPresentInHost(long geomId, int[][] realToVirtualMap)
        {
            if (StoreRealToVirtualMapCallback != null)
            {
                StoreRealToVirtualMapCallback(realToVirtualMap);
            }
            bool present = IsGeomPresentInHostCallback != null && IsGeomPresentInHostCallback(geomId);
            desktopUtils.SendAnswerToServer("IsGeomPresentInHost", present ? "true" : "false");
        }

        public void TransferGeometryToCad(string cadFile, long geomId)
        {
            if (TransferGeometryToCadCallback != null)
            {
                TransferGeometryToCadCallback(cadFile, geomId);
            }
        }
    }
}
