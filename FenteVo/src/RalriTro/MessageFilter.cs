/*
 * COM message filter that TimeOutHandler in RallaVik installs: it accepts every incoming call and
 * gives pending messages default processing.
 */
using System;

namespace RalriTro
{
	internal class MessageFilter : Win32.IMessageFilter
	{
		public MessageFilter()
		{
		}

		int Win32.IMessageFilter.HandleInComingCall(uint dwCallType, IntPtr htaskCaller, uint dwTickCount, Win32.INTERFACEINFO[] lpInterfaceInfo)
		{
			return Win32.SERVERCALL_ISHANDLED;
		}

		int Win32.IMessageFilter.RetryRejectedCall(IntPtr htaskCallee, uint dwTickCount, uint dwRejectType)
		{
            // Returning -1 cancels the rejected call; a value under 100 makes COM retry it at
            // once.
            if (dwRejectType == 2) // Server busy.
            {
				return 99;
            }
            return -1;
		}

		int Win32.IMessageFilter.MessagePending(IntPtr htaskCallee, uint dwTickCount, uint dwPendingType)
		{
			return Win32.PENDINGMSG_WAITDEFPROCESS; 
		}
	}
}
