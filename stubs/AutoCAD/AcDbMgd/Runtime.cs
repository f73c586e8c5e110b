// Stand-in for AutoCAD's runtime class system (AcDbMgd): run-time classes, protocol extensions and
// the exception the database throws.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus { OK, NullObjectId, WasErased, NotOpenForWrite, KeyNotFound, FileNotFound, InvalidInput }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : base(errorStatus.ToString()) { ErrorStatus = errorStatus; }

        public ErrorStatus ErrorStatus { get; private set; }
    }

    /// <summary>One instance per managed type, so classes compare by reference as the callers do.</summary>
    public sealed class RXClass
    {
        private static readonly Dictionary<Type, RXClass> Classes = new Dictionary<Type, RXClass>();
        private readonly Type _Type;

        private RXClass(Type type) { _Type = type; }

        internal static RXClass Of(Type type)
        {
            lock (Classes)
            {
                RXClass result;
                if (!Classes.TryGetValue(type, out result))
                    Classes[type] = result = new RXClass(type);
                return result;
            }
        }

        public string Name { get { return _Type.Name; } }

        public bool IsDerivedFrom(RXClass other)
        {
            return other != null && other._Type.IsAssignableFrom(_Type);
        }
    }

    [Serializable]
    public class RXObject : IDisposable
    {
        [NonSerialized] private IntPtr _Pointer;

        public static RXClass GetClass(Type type) { return RXClass.Of(type); }

        /// <summary>Turns a pointer handed out by QueryX back into its object.</summary>
        public static RXObject Create(IntPtr unmanagedPointer, bool autoDelete)
        {
            return GCHandle.FromIntPtr(unmanagedPointer).Target as RXObject;
        }

        public virtual IntPtr QueryX(RXClass protocolClass) { return IntPtr.Zero; }

        public RXClass GetRXClass() { return RXClass.Of(GetType()); }

        /// <summary>Objects stay owned by their database; disposing a wrapper frees nothing.</summary>
        public virtual void Dispose() { }

        internal IntPtr Pointer
        {
            get
            {
                if (_Pointer == IntPtr.Zero)
                    _Pointer = GCHandle.ToIntPtr(GCHandle.Alloc(this));
                return _Pointer;
            }
        }
    }
}
