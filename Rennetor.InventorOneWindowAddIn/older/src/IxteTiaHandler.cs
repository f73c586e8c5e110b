/*
 * Adapts a running Inventor application to the embedded-desktop host interface. View calls (title,
 * icon, host control, show) go straight to EmbeddedControlsHandler, so that property must be
 * assigned before any of them is called. Progress values drive an Inventor progress bar, and close
 * requests are checked against the dirty state and the open modeling document. A static Blocked
 * flag follows model-builder enablement and holds back actions queued through DoAfterUnBlocked
 * until it clears.
 */
using System;
using System.Threading;
using System.Management;
using System.Threading.Tasks;

using System.Windows.Forms;

using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Inventor;
using System.ComponentModel;

namespace Rennetor.InventorOneWindowAddIn
{
    class IxteTiaHandler : ICadEmbeddedDesktop
    {
        private FileHandling.FileHandler m_fileHandler;
        private RibbonHandler m_ribbonHandler;

        private Inventor.Application m_invApp;
        private InventorProgressBarHandler m_inventorProgressBarHandler;
        private DialogPopupHandling dialogPopupHandling = null;

        public IxteTiaHandler(Inventor.Application application, FileHandling.FileHandler fileHandler, RibbonHandler ribbonHandler) 
        {
            m_invApp = application;
            m_fileHandler = fileHandler;
            m_ribbonHandler = ribbonHandler;
            HandleManagedEvents = true;

            // The progress-bar handler is built once here and reused by SetProgress and
            // HideProgress.
            m_inventorProgressBarHandler = new InventorProgressBarHandler(m_invApp);
        }

        public ManagedRenderEvents.IManagedRenderCommands ManagedCommandsHandler { get; set; }
        public EmbeddedControlsHandler EmbeddedControlsHandler { get; set; }
        public Action PostApplicationStartupAction { get; set; }
        public bool HandleManagedEvents { get; set; }
        public Action ClosingAction { get; set; }
        public Action ModelInitialized { get; set; }
        public Action<string, bool> CloseDesktopViewAction { get; set; }

        public void SetTitle(string viewID, string title)
        {
            EmbeddedControlsHandler.SetTitle(viewID, title);
        }

        public void SetIcon(string viewID, string icon)
        {
            EmbeddedControlsHandler.SetIcon(viewID, icon);
        }
        public Control GetHostForView(string viewID)
        {
            return EmbeddedControlsHandler.GetHostForView(viewID);
        }

        public void ShowView(string viewID)
        {
            EmbeddedControlsHandler.ShowView(viewID);
        }

        public ISynchronizeInvoke SynchronizationControl{ get; set; }
        public static Action RennetorIsStartedAction { get; set; }
        public static bool IsRennetorStarted { get; set; }

        #region ICadDesktop Members

        internal bool ModelBuilderEnabled { get; set; }

        public void SetTitle(string title)
        {
        }

        public void SetStatusBar(string statusbarText, string serverMemoryToolTip)
        {
        }

        /// <summary>
        /// Treats 0 and 100 as the start and end of a 0–100 run. For example, SetProgress(40) with
        /// no bar running starts a bar over 0..100 and then sets it to 40. A later SetProgress(100)
        /// ends the bar, and 0 only starts a bar if none is running.
        /// </summary>
        public void SetProgress(int work)
        {
            if (work == 0)
            {
                if (!m_inventorProgressBarHandler.IsProgressBarStarted())
                {
                    m_inventorProgressBarHandler.StartProgressBar(0, 100, "");
                }
                return;
            }
            if (work == 100)
            {
                m_inventorProgressBarHandler.EndProgressBar();
                return;
            }
            if (!m_inventorProgressBarHandler.IsProgressBarStarted())
            {
                    
                    m_inventorProgressBarHandler.StartProgressBar(0, 100, "");
                    
            }
            m_inventorProgressBarHandler.UpdateProgressValue(work);
        }

        /// <summary>
        /// Ends the Inventor bar whatever its state. The cancel button's visibility is set only
        /// when a progress container exists.
        /// </summary>
        public void HideProgress(bool operationalCancelButton)
        {
            // This means that progress is hidden
            m_inventorProgressBarHandler.EndProgressBar();
            if (EmbeddedControlsHandler.ProgressContainer != null)
            {
                EmbeddedControlsHandler.ProgressContainer.OperationalCancelButton.Visible =
                    operationalCancelButton;
            }
        }

        public int GetWidth()
        {
            return m_invApp.Width;
        }

        public int GetHeight()
        {

            return m_invApp.Height - 35;
        }

        public int[] GetDesktopLocation()
        {
            // The array is ordered left, then top.
            return new int[] { m_invApp.Left, m_invApp.Top };
        }
        /// <summary>
        /// Returns true to cancel the window close and false to let it proceed. False also covers
        /// the cases where nothing is dirty and where an exception was logged.
        /// </summary>
        public bool OnWM_Close()
        {
            try
            {
                if (CsCommands.GetDirty() || (m_fileHandler.ModelingDocument != null && m_fileHandler.ModelingDocument.Dirty))
                {
                    // With no modeling document there is nothing to close and ask about, so the
                    // close goes ahead.
                    if (m_fileHandler.ModelingDocument == null)
                    {
                        return false;
                    }
                    bool renabling = false;
                    // If the analyze environment is active, it is left before the document is
                    // closed and restored only when the close is refused.
                    if (m_invApp.UserInterfaceManager.ActiveEnvironment.InternalName ==
                         m_ribbonHandler.RennetorMultiphysicsAnalyzeEnvironment.InternalName)
                    {
                        renabling = true;
                        m_ribbonHandler.DeactivateAnalyzeEnvironment();
                    }
                    // The pause and message pumping give Inventor time to process the environment
                    // switch before the document is closed.
                    System.Threading.Thread.Sleep(200);
                    System.Windows.Forms.Application.DoEvents();
                    // Cannot close the RENNETOR Multiphysics documents
                    // But can close Inventor (by instructing the user to save in the inventor window)
                    string dcname = m_fileHandler.ModelingDocument.DisplayName;
                    // False is passed for the skip-save argument, so Inventor's own save handling
                    // runs for this close.
                    m_fileHandler.ModelingDocument.Close(false);
                    bool cannotfindit = true;
                    // Documents are matched by display name only. If a document with that name is
                    // still open, the close did not happen and the window close is cancelled.
                    foreach (Inventor.Document desk in m_invApp.Documents)
                    {
                        if (desk.DisplayName == dcname)
                        {
                            cannotfindit = false;
                            break;
                        }
                    }
                    if (cannotfindit)
                    {
                        // The document is gone, so the dirty flag is cleared and the host may
                        // close without asking again.
                        CsCommands.SetDirty(false);
                        System.Threading.Thread.Sleep(200);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        if (renabling)
                        {
                            m_ribbonHandler.ActivateAnalyzeEnvironment();
                        }

                        return (bool)true;
                        // Cancel the closing action     
                    }


                }
            }
            catch (Exception e)
            {
                LogHandler.LogException(e);
            }
            
            return (bool)false;
        }

        
        /// <summary>
        /// Marks the quit event as handled and drops the popup handle, so it is released at most
        /// once.
        /// </summary>
        private void ApplicationEvents_OnQuit(EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            HandlingCode = HandlingCodeEnum.kEventHandled;

            if (dialogPopupHandling != null)
            {
                dialogPopupHandling.ReleaseHandle();
                dialogPopupHandling = null;
            }
        }

        public void SetBlockingClose(string viewId, bool blockingClose)
        {
           
        }

        /// <summary>
        /// ModelInitialized fires only on a false-to-true change, not on repeated true values.
        /// Blocked always becomes the inverse of the new value, so disabling the model builder
        /// holds back pending DoAfterUnBlocked actions.
        /// </summary>
        public void ModelBuilderEnableChanged(bool oldValue, bool newValue)
        {
            ModelBuilderEnabled = newValue;
            if (oldValue == false  && ModelBuilderEnabled == true)
            {
                if (ModelInitialized != null)
                {
                    ModelInitialized();
                }
            }
            Blocked = !ModelBuilderEnabled;

        }


        /// <summary>
        /// The flag is static, so it is shared by every instance and by every waiter in
        /// DoAfterUnBlocked.
        /// </summary>
        internal static bool Blocked
        {
            get { return blocked; } 
            set {blocked= value;}
        }
        private static bool blocked = false;
        /// <summary>
        /// Waits on a thread-pool thread by re-reading Blocked until it is false. If cancellation
        /// is seen during the wait, the inner task throws OperationCanceledException, which
        /// surfaces from the await. If the token is already cancelled, Task.Run gives a cancelled
        /// task and the await throws as well.
        /// </summary>
        internal static async Task DoAfterUnBlocked(Action action , CancellationToken cancellationToken)
        {
            await Task.Run(() => 
            { 
                while (Blocked == true)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        LogHandler.Log("CancellationRequested");
                        cancellationToken.ThrowIfCancellationRequested();
                        return;
                    }
                }
            }, cancellationToken);
            // This covers a cancellation that arrives after the wait ends; in that case the action
            // is skipped without an exception.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            LogHandler.Log("Unblocked! Running action!");
            // The action runs on the thread pool, not on the caller's thread, so code that touches
            // Inventor or Forms objects must marshal back itself.
            await Task.Run(action);
        }

        #endregion

        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip)
        {
            // Without a progress container the call does nothing.
            if (EmbeddedControlsHandler.ProgressContainer != null)
            {
                EmbeddedControlsHandler.ProgressContainer.SetCancel(visible, enabled, icon, cancelTooltip, progressTooltip);
            }
        }

        /// <summary>
        /// This only invokes ClosingAction, if one is set. Any closing work belongs to whoever
        /// assigns it.
        /// </summary>
        public void CloseIxteTia()
        {
            if (ClosingAction != null)
            {
                ClosingAction();
            }

        }


    }
}
