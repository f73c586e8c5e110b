// Stand-in for the structured storage that the host hands out for a document's private storage.
// The add-in declares the IStorage COM interface itself; COM does not exist here, so the
// storage is a proxy that answers the IStorage calls it receives by name, over named streams
// kept in the document.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Inventor
{
    internal class StorageProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly Dictionary<string, byte[]> _streams;
        private readonly Action _changed;

        internal StorageProxy(Dictionary<string, byte[]> streams, Action changed) : base(typeof(MarshalByRefObject))
        {
            _streams = streams;
            _changed = changed;
        }

        public string TypeName { get; set; }
        public bool CanCastTo(Type fromType, object o) { return fromType.IsInterface; }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            object[] args = call.Args;
            try
            {
                switch (call.MethodName)
                {
                    case "CreateStream":
                        _streams[(string)args[0]] = new byte[0];
                        args[args.Length - 1] = new MemoryIStream(_streams, (string)args[0], _changed);
                        break;
                    case "OpenStream":
                        if (!_streams.ContainsKey((string)args[0]))
                            throw new FileNotFoundException("No stream named " + args[0]);
                        args[args.Length - 1] = new MemoryIStream(_streams, (string)args[0], _changed);
                        break;
                    case "Commit":
                        break;
                    default:
                        throw new NotSupportedException(call.MethodName);
                }
                return new ReturnMessage(null, args, args.Length, call.LogicalCallContext, call);
            }
            catch (Exception ex)
            {
                return new ReturnMessage(ex, call);
            }
        }
    }

    /// <summary>A stream over one named entry of a storage; Commit stores what was written.</summary>
    internal class MemoryIStream : IStream
    {
        private readonly Dictionary<string, byte[]> _streams;
        private readonly string _name;
        private readonly Action _changed;
        private readonly MemoryStream _data;

        internal MemoryIStream(Dictionary<string, byte[]> streams, string name, Action changed)
        {
            _streams = streams;
            _name = name;
            _changed = changed;
            _data = new MemoryStream();
            _data.Write(streams[name], 0, streams[name].Length);
            _data.Position = 0;
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead) { _data.Read(pv, 0, cb); }
        public void Write(byte[] pv, int cb, IntPtr pcbWritten) { _data.Write(pv, 0, cb); }

        public void Commit(int grfCommitFlags)
        {
            _streams[_name] = _data.ToArray();
            _changed();
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG { pwcsName = _name, cbSize = _data.Length, type = 2 };
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition) { _data.Seek(dlibMove, (SeekOrigin)dwOrigin); }
        public void SetSize(long libNewSize) { _data.SetLength(libNewSize); }
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Revert() { }
        public void LockRegion(long libOffset, long cb, int dwLockType) { }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { }
        public void Clone(out IStream ppstm) { throw new NotSupportedException(); }
    }
}
