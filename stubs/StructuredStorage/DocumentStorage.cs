// Stand-in for the OLE structured storage that a CAD host keeps inside a document: Inventor's
// private storage (Document.GetPrivateStorage) and Solid Edge's add-in storage
// (SolidEdgeDocument.get_AddInsStorage). Both stand-ins compile this one file. The storage is
// handed out as a COM object, as the hosts do, so the add-ins' own IStorage casts, stream calls
// and Marshal.ReleaseComObject run unchanged: the storage through Mono's COM wrapper of a managed
// object, each stream as a small COM object of its own (a pointer the add-in's side wraps, where a
// managed stream would come back unwrapped). Streams are named byte arrays kept in the document.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace StructuredStorage
{
    /// <summary>IStorage up to Commit, in its vtable order; a stream is handed out as a pointer.</summary>
    [ComImport, Guid("0000000b-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IStorage
    {
        [PreserveSig] int CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IntPtr ppstm);
        [PreserveSig] int OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IntPtr ppstm);
        [PreserveSig] int CreateStorage(IntPtr pwcsName, uint grfMode, uint reserved1, uint reserved2, IntPtr ppstg);
        [PreserveSig] int OpenStorage(IntPtr pwcsName, IntPtr pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, IntPtr ppstg);
        [PreserveSig] int CopyTo(uint ciidExclude, IntPtr rgiidExclude, IntPtr snbExclude, IntPtr pstgDest);
        [PreserveSig] int MoveElementTo(IntPtr pwcsName, IntPtr pstgDest, IntPtr pwcsNewName, uint grfFlags);
        [PreserveSig] int Commit(uint grfCommitFlags);
    }

    /// <summary>A storage over the named streams of a document; changed runs when a stream is committed.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    internal class DocumentStorage : IStorage
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        private const int STG_E_FILENOTFOUND = unchecked((int)0x80030002);
        private readonly Dictionary<string, byte[]> _streams;
        private readonly Action _changed;

        private DocumentStorage(Dictionary<string, byte[]> streams, Action changed)
        {
            _streams = streams;
            _changed = changed;
        }

        /// <summary>The storage as the host hands it out: a COM object that the add-in casts to its own IStorage.</summary>
        internal static object Open(Dictionary<string, byte[]> streams, Action changed)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(new DocumentStorage(streams, changed));
            try
            {
                return Marshal.GetTypedObjectForIUnknown(unknown, Type.GetType("System.__ComObject"));
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        /// <summary>Replaces the stream with an empty one.</summary>
        public int CreateStream(string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IntPtr ppstm)
        {
            _streams[pwcsName] = new byte[0];
            ppstm = NativeStream.Create(_streams, pwcsName, _changed);
            return 0;
        }

        /// <summary>Fails for a stream the storage does not hold.</summary>
        public int OpenStream(string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IntPtr ppstm)
        {
            ppstm = IntPtr.Zero;
            if (!_streams.ContainsKey(pwcsName))
                return STG_E_FILENOTFOUND;
            ppstm = NativeStream.Create(_streams, pwcsName, _changed);
            return 0;
        }

        public int CreateStorage(IntPtr pwcsName, uint grfMode, uint reserved1, uint reserved2, IntPtr ppstg) { return E_NOTIMPL; }
        public int OpenStorage(IntPtr pwcsName, IntPtr pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, IntPtr ppstg) { return E_NOTIMPL; }
        public int CopyTo(uint ciidExclude, IntPtr rgiidExclude, IntPtr snbExclude, IntPtr pstgDest) { return E_NOTIMPL; }
        public int MoveElementTo(IntPtr pwcsName, IntPtr pstgDest, IntPtr pwcsNewName, uint grfFlags) { return E_NOTIMPL; }
        public int Commit(uint grfCommitFlags) { return 0; }
    }

    /// <summary>
    /// One stream of a storage as a COM object: an unmanaged block whose first field points to
    /// IStream's vtable. Read, Write and Stat work on a copy of the named stream; Commit stores
    /// the copy. The slots that no add-in calls answer E_NOTIMPL.
    /// </summary>
    internal class NativeStream
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        private const int E_NOINTERFACE = unchecked((int)0x80004002);
        private static readonly Guid[] Interfaces =
        {
            new Guid("00000000-0000-0000-C000-000000000046"), // IUnknown
            new Guid("0c733a30-2a1c-11ce-ade5-00aa0044773d"), // ISequentialStream
            new Guid("0000000c-0000-0000-C000-000000000046"), // IStream
        };

        private delegate int QueryInterfaceCall(IntPtr self, ref Guid iid, out IntPtr ppv);
        private delegate int RefCall(IntPtr self);
        private delegate int BufferCall(IntPtr self, IntPtr pv, int cb, IntPtr pcb);
        private delegate int FlagsCall(IntPtr self, int flags);
        private delegate int StatCall(IntPtr self, IntPtr pstatstg, int grfStatFlag);
        private delegate int NotImplementedCall(IntPtr self, IntPtr a, IntPtr b, IntPtr c, IntPtr d);

        private static readonly Delegate NotImplemented = new NotImplementedCall((self, a, b, c, d) => E_NOTIMPL);
        private static readonly Dictionary<IntPtr, NativeStream> Live = new Dictionary<IntPtr, NativeStream>();
        private static readonly Delegate[] Slots =
        {
            new QueryInterfaceCall(QueryInterface),
            new RefCall(self => ++Live[self]._references),
            new RefCall(Release),
            new BufferCall((self, pv, cb, pcb) => Live[self].Read(pv, cb, pcb)),
            new BufferCall((self, pv, cb, pcb) => Live[self].Write(pv, cb, pcb)),
            NotImplemented, // Seek
            NotImplemented, // SetSize
            NotImplemented, // CopyTo
            new FlagsCall((self, flags) => Live[self].Commit()),
            NotImplemented, // Revert
            NotImplemented, // LockRegion
            NotImplemented, // UnlockRegion
            new StatCall((self, stat, flag) => Live[self].Stat(stat)),
            NotImplemented, // Clone
        };
        private static IntPtr _vtable;

        private readonly Dictionary<string, byte[]> _streams;
        private readonly string _name;
        private readonly Action _changed;
        private readonly System.IO.MemoryStream _data = new System.IO.MemoryStream();
        private int _references = 1;

        private NativeStream(Dictionary<string, byte[]> streams, string name, Action changed)
        {
            _streams = streams;
            _name = name;
            _changed = changed;
            _data.Write(streams[name], 0, streams[name].Length);
            _data.Position = 0;
        }

        /// <summary>A new stream over the named entry, with one reference for the caller.</summary>
        internal static IntPtr Create(Dictionary<string, byte[]> streams, string name, Action changed)
        {
            if (_vtable == IntPtr.Zero)
            {
                _vtable = Marshal.AllocHGlobal(IntPtr.Size * Slots.Length);
                for (int i = 0; i < Slots.Length; i++)
                    Marshal.WriteIntPtr(_vtable, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(Slots[i]));
            }
            IntPtr self = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(self, _vtable);
            Live[self] = new NativeStream(streams, name, changed);
            return self;
        }

        private static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            if (Array.IndexOf(Interfaces, iid) < 0)
                return E_NOINTERFACE;
            ppv = self;
            Live[self]._references++;
            return 0;
        }

        private static int Release(IntPtr self)
        {
            int references = --Live[self]._references;
            if (references == 0)
            {
                Live.Remove(self);
                Marshal.FreeHGlobal(self);
            }
            return references;
        }

        private int Read(IntPtr pv, int cb, IntPtr pcbRead)
        {
            var buffer = new byte[cb];
            int read = _data.Read(buffer, 0, cb);
            Marshal.Copy(buffer, 0, pv, read);
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, read);
            return 0;
        }

        private int Write(IntPtr pv, int cb, IntPtr pcbWritten)
        {
            var buffer = new byte[cb];
            Marshal.Copy(pv, buffer, 0, cb);
            _data.Write(buffer, 0, cb);
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt32(pcbWritten, cb);
            return 0;
        }

        private int Commit()
        {
            _streams[_name] = _data.ToArray();
            _changed();
            return 0;
        }

        private int Stat(IntPtr pstatstg)
        {
            Marshal.StructureToPtr(new STATSTG { pwcsName = _name, cbSize = _data.Length, type = 2 }, pstatstg, false);
            return 0;
        }
    }
}
