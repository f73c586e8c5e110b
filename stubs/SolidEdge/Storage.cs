// Stands in for the structured storage that Solid Edge gives an add-in inside a document. The
// add-in declares the IStorage COM interface itself; there is no COM here, so the storage is a
// proxy that answers the calls it receives by name over the named streams kept in the document.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace SolidEdgeFramework
{
    internal class StorageProxy : RealProxy, IRemotingTypeInfo
    {
        private readonly Dictionary<string, byte[]> _streams;

        internal StorageProxy(Dictionary<string, byte[]> streams) : base(typeof(MarshalByRefObject))
        {
            _streams = streams;
        }

        public string TypeName { get; set; }
        public bool CanCastTo(Type fromType, object o) { return fromType.IsInterface; }

        /// <summary>CreateStream replaces the stream with an empty one; OpenStream fails for a missing stream.</summary>
        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            object[] args = call.Args;
            string name = (string)args[0];
            if (call.MethodName == "CreateStream")
                _streams[name] = new byte[0];
            else if (call.MethodName != "OpenStream")
                return new ReturnMessage(new NotSupportedException(call.MethodName), call);
            else if (!_streams.ContainsKey(name))
                return new ReturnMessage(new FileNotFoundException("No stream named " + name), call);
            args[args.Length - 1] = new StorageStream(_streams, name);
            return new ReturnMessage(null, args, args.Length, call.LogicalCallContext, call);
        }
    }

    /// <summary>One stream of a storage; what is written is kept when it is committed.</summary>
    internal class StorageStream : IStream
    {
        private readonly Dictionary<string, byte[]> _streams;
        private readonly string _name;
        private readonly MemoryStream _data;

        internal StorageStream(Dictionary<string, byte[]> streams, string name)
        {
            _streams = streams;
            _name = name;
            _data = new MemoryStream();
            _data.Write(streams[name], 0, streams[name].Length);
            _data.Position = 0;
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead) { _data.Read(pv, 0, cb); }
        public void Write(byte[] pv, int cb, IntPtr pcbWritten) { _data.Write(pv, 0, cb); }
        public void Commit(int grfCommitFlags) { _streams[_name] = _data.ToArray(); }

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
