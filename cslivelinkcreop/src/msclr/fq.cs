/*
 * Provides disposable holders for native memory that is used during marshaling.
 * UnicodeStringMarshaler copies a managed string into unmanaged UTF-16 memory and hands the
 * pointer back to its caller. NativeBytePointerHolder wraps a raw byte pointer that it passes to
 * Module1.piz on release. marshal_context keeps a list of such nodes and disposes each disposable
 * one when the context itself is disposed, and both holders release native memory on either
 * Dispose path.
 */
using System;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using msclr;


namespace msclr
{
    namespace interop
    {
        #region Types

        internal class NativeBytePointerHolder : context_node_base, IDisposable
        {
            private unsafe sbyte* _ptr;

            private void ReleaseManaged()
            {
                ReleaseNative();
            }

            private unsafe void ReleaseNative()
            {
                // Both Dispose paths end here, passing the stored pointer to Module1.piz.
                Module1.piz((void*)_ptr);
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    ReleaseManaged();
                }
                else
                {
                    ReleaseNative();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        internal class context_node_base
        {
            public context_node_base()
            {
            }

            public static bool _Needs_Context = true;

        }

        internal class UnicodeStringMarshaler : context_node_base, IDisposable
        {
            IntPtr _ip;

            /// <summary>
            /// StringToHGlobalUni allocates a null-terminated UTF-16 copy of the string, and its
            /// address is written through _to_object, so the caller's pointer stays valid only
            /// until this object is disposed.
            /// </summary>
            public unsafe UnicodeStringMarshaler(ushort** _to_object, string _from_object)
            {
                IntPtr buffer = Marshal.StringToHGlobalUni(_from_object);
                _ip = buffer;
                *_to_object = (ushort*)_ip.ToPointer();
            }

            private void ReleaseManaged()
            {
                ReleaseNative();
            }

            private void ReleaseNative()
            {
                // StringToHGlobalUni returns zero for a null string, and in that case nothing is
                // freed.
                if (_ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_ip);
                }
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    ReleaseManaged();
                }
                else
                {
                    ReleaseNative();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        internal class marshal_context : IDisposable
        {
            /// <summary>
            /// Nodes registered in this list are released together when the context is disposed.
            /// </summary>
            internal readonly System.Collections.Generic.LinkedList<Object> _clean_up_list
                        = new System.Collections.Generic.LinkedList<Object>();

            public marshal_context()
            {
            }

            private void ReleaseContextNodes()
            {
                // Only nodes that implement IDisposable are released, in insertion order, and any
                // other objects in the list are left alone.
                foreach (object node in _clean_up_list)
                {
                    IDisposable disposable = node as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    ReleaseContextNodes();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
        #endregion

    }
}
