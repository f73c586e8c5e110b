/*
 * Declares the COM structured storage interface so managed code can call into a document's private
 * storage. The interface derives from IUnknown and is bound by slot, so each method's position
 * decides which native method a call reaches: inserting, removing or reordering a declaration
 * shifts every method after it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Rennetor.CadInterface.Selections
{
    /// <summary>
    /// The structured storage COM interface of a document's private storage, declared up to the
    /// last method called, in its vtable order.
    /// </summary>
    [ComImport]
    [Guid("0000000b-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IStorage
    {
        void CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStream ppstm);

        /// <summary>
        /// COM requires the reserved arguments to be zero or null; the opened stream comes back
        /// through ppstm.
        /// </summary>
        void OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IStream ppstm);

        void CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStorage ppstg);

        void OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstg);

        void CopyTo(uint ciidExclude, [MarshalAs(UnmanagedType.LPArray)] Guid[] rgiidExclude, IntPtr snbExclude, IStorage pstgDest);

        void MoveElementTo([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgDest, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName, uint grfFlags);

        void Commit(uint grfCommitFlags);
    }

    internal struct STATFLAG
    {
        /// <summary>
        /// Zero is the flag value that asks a storage's Stat call to fill in the element's name.
        /// </summary>
        internal const uint STATFLAG_DEFAULT = 0;
    }
}
