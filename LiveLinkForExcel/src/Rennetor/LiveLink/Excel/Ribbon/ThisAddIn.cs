// The add-in's start, missing from the sources: the host (Excel) creates ThisAddIn over its
// application, asks it for the ribbon (CreateRibbonExtensibilityObject) and calls Startup; Globals
// hands the running add-in to ExcelAddinGlobals.
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Rennetor.LiveLink.Excel.Core;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public static class Globals
    {
        public static ThisAddIn ThisAddIn { get; internal set; }
    }

    /// <summary>
    /// The add-in over the Excel application it is loaded into. It is the thread's COM message
    /// filter while the ribbon is up (Ribbon.GetCustomUI registers it), so that calls Excel rejects
    /// while it is busy are retried.
    /// </summary>
    public class ThisAddIn : NativeMethods.IOleMessageFilter
    {
        private const int SERVERCALL_RETRYLATER = 2;
        private const int PENDINGMSG_WAITDEFPROCESS = 2;
        private Ribbon _Ribbon;

        public NativeMethods.IOleMessageFilter oldMessageFilter;

        public ThisAddIn(Application application)
        {
            Application = application;
            RennetorModels = new RennetorModels();
        }

        public Application Application { get; private set; }

        public Process RennetorProcess { get; set; }

        public RennetorModels RennetorModels { get; set; }

        public SynchronizationContext SyncContext { get; private set; }

        public ILiveLinkRibbon LiveLinkRibbon
        {
            get { return _Ribbon; }
        }

        /// <summary>
        /// Called by the host before Startup: the ribbon, initialized, whose XML and callbacks the
        /// host then uses.
        /// </summary>
        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            if (_Ribbon == null)
            {
                Globals.ThisAddIn = this;
                if (SynchronizationContext.Current == null)
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                }

                SyncContext = SynchronizationContext.Current;
                _Ribbon = new Ribbon();
                _Ribbon.Init();
            }

            return _Ribbon;
        }

        /// <summary>
        /// The add-in's start: the ribbon, and the automatic parameter update on SheetChange.
        /// </summary>
        public void Startup()
        {
            CreateRibbonExtensibilityObject();
            new AutomaticUpdateParameterListenerService(Application, _Ribbon.Builder);
        }

        public void Shutdown()
        {
            NativeMethods.IOleMessageFilter ours;
            NativeMethods.CoRegisterMessageFilter(oldMessageFilter, out ours);
        }

        int NativeMethods.IOleMessageFilter.HandleInComingCall(int dwCallType, System.IntPtr hTaskCaller, int dwTickCount, System.IntPtr lpInterfaceInfo)
        {
            return 0;
        }

        /// <summary>Retries at once a call that Excel rejected because it was busy; cancels others.</summary>
        int NativeMethods.IOleMessageFilter.RetryRejectedCall(System.IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
        {
            return dwRejectType == SERVERCALL_RETRYLATER ? 99 : -1;
        }

        int NativeMethods.IOleMessageFilter.MessagePending(System.IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
        {
            return PENDINGMSG_WAITDEFPROCESS;
        }
    }
}
