namespace Rennetor.SolidEdgeAddIn
{
    public static class Utility
    {
        /// <summary>
        /// The geometric level of a selection, as the bodies' selection levels count: 3 solid, 2
        /// faces, 1 edges, 0 points.
        /// </summary>
        public enum SelectionLevel
        {
            SELECTION_LEVEL_VERTEX = 0,
            SELECTION_LEVEL_EDGE = 1,
            SELECTION_LEVEL_BOUNDARY = 2,
            SELECTION_LEVEL_DOMAIN = 3
        }
    }
}

namespace Rennetor.SolidEdgeAddIn.Common
{
    /// <summary>
    /// The unit asked for by the bridge's getGeomUnit: 1 length, 2 angle.
    /// </summary>
    public enum UnitInfoType
    {
        UNIT_INFO_TYPE_UNIT_INFO_TYPE_LENGTH = 1,
        UNIT_INFO_TYPE_UNIT_INFO_TYPE_ANGLE = 2
    }
}

namespace SolidEdgeAddIn.Common
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The OLE structured storage that Solid Edge hands out as a document's add-in storage: the
    /// two stream calls the parameter list uses, in their places in the interface.
    /// </summary>
    [ComImport, Guid("0000000b-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStorage
    {
        void CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStream ppstm);

        void OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IStream ppstm);
    }
}
