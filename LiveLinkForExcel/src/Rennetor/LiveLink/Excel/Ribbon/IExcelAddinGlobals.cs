/*
 * Shares add-in-wide state: the model collection, a process handle, the add-in and its ribbon, the
 * connection and event flags, and a SynchronizationContext.
 */
using System.Diagnostics;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using System.Threading;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IExcelAddinGlobals 
    {
        IRennetorModels RennetorModels { get; set; }

        Process RennetorProcess { get; set; }

        ThisAddIn ThisAddIn { get; }

        SynchronizationContext SyncContext{ get; }
        /// <summary>
        /// Takes a SendOrPostCallback, the delegate type that SynchronizationContext uses to run
        /// work on its context.
        /// </summary>
        void CallContext(SendOrPostCallback callback);

        ILiveLinkRibbon LiveLinkRibbon { get; }

        bool IsConnected { get; set; }
        bool EnableEvents { get; set; }
    }
}
