/*
 * Declares the ole32 interop for installing a COM message filter: CoRegisterMessageFilter, the
 * IMessageFilter interface that MessageFilter implements, the INTERFACEINFO struct it receives,
 * and the return codes the filter uses.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace RalriTro
{
    public class Win32
    {
        public const int WM_SYSCOMMAND = 0x112;    
        public const int SC_RESTORE = 0xF120;  // restores a window from both minimised and maximised mode 
        public const int PM_NOREMOVE = 0x0000;    
        /// <summary>
        /// HandleInComingCall result that accepts the incoming call.
        /// </summary>
        public const int SERVERCALL_ISHANDLED = 0; 
        public const int PENDINGMSG_CANCELCALL = 0; 
        public const int PENDINGMSG_WAITNOPROCESS = 1; 
        /// <summary>
        /// MessagePending result that keeps waiting while pending messages get default processing.
        /// </summary>
        public const int PENDINGMSG_WAITDEFPROCESS = 2;
                
	    [DllImport("ole32.dll", EntryPoint="CoRegisterMessageFilter")]
        public static extern int CoRegisterMessageFilter (IMessageFilter lpMessageFilter, out IMessageFilter lplpMessageFilter); 


        /// <summary>
        /// ComImport with the standard IMessageFilter IID lets ole32 call MessageFilter through
        /// this interface; the method order must match the native vtable.
        /// </summary>
        [ComConversionLoss]
        [Guid("00000016-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [ComImport]
        public interface IMessageFilter
        {

	        /// <summary>
	        /// PreserveSig hands the int return straight to COM as the result code instead of
	        /// mapping it to an exception.
	        /// </summary>
	        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
	        int HandleInComingCall(
		        [In] uint dwCallType,
		        [In] IntPtr htaskCaller,
		        [In] uint dwTickCount,
		        [In, MarshalAs(UnmanagedType.LPArray)] INTERFACEINFO[] lpInterfaceInfo);

	        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
	        int RetryRejectedCall(
		        [In] IntPtr htaskCallee,
		        [In] uint dwTickCount,
		        [In] uint dwRejectType);

	        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
	        int MessagePending(
		        [In] IntPtr htaskCallee,
		        [In] uint dwTickCount,
		        [In] uint dwPendingType);

        }

        /// <summary>
        /// Sequential layout with 4-byte packing mirrors the native struct for marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=4) ]
        public struct INTERFACEINFO
        {
	        [MarshalAs(UnmanagedType.IUnknown)]
	        public object punk;
	        public Guid iid;
	        public ushort wMethod;
        }
    }
}
