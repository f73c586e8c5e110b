/*
 * Connects an embedded desktop interface to the Inventor application. Calls for titles, icons,
 * views, cancel controls and closing are passed on to EmbeddedControlsHandler or to action
 * properties set by the caller, and progress values drive an Inventor progress bar through
 * InventorProgressBarHandler. A static Blocked flag follows the model builder enable state and
 * holds back DoAfterUnBlocked until it clears. OnWM_Close uses the dirty flags and the open
 * documents to decide whether a window close should be stopped. DialogPopupHandling hooks a
 * window's messages and drops WM_CLOSE when its callback returns true.
 */
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using System;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// Keeps the application, file handler and ribbon handler given to the constructor and uses
    /// them to answer the desktop interface. The action properties stay null until the caller sets
    /// them, and each one this class invokes is checked for null first.
    /// </summary>
    class IxteTiaHandler : ICadEmbeddedDesktop
    {
        public IManagedRenderCommands ManagedCommandsHandler { get; set; }
        FileHandler m_fileHandler;
        Inventor.Application m_invApp;
        InventorProgressBarHandler m_inventorProgressBarHandler;
#pragma warning disable 414
        DialogPopupHandling dialogPopupHandling;
#pragma warning restore 414
        RibbonHandler m_ribbonHandler;
        internal static ILogHandler LogHandler { get; set; }

        /// <summary>
        /// Backing field of Blocked. Because it is static, one flag is shared by all instances, and
        /// the thread pool loop in DoAfterUnBlocked reads it.
        /// </summary>
        static bool blocked;

        public IxteTiaHandler(Inventor.Application application, FileHandler fileHandler, RibbonHandler ribbonHandler)
        {
            m_invApp = application;
            m_fileHandler = fileHandler;
            m_ribbonHandler = ribbonHandler;
            // Managed render events are handled unless a caller turns this property off.
            HandleManagedEvents = true;
            m_inventorProgressBarHandler = new InventorProgressBarHandler(m_invApp);
        }

        public EmbeddedControlsHandler EmbeddedControlsHandler { get; set; }
        public Action PostApplicationStartupAction { get; set; }
        public bool HandleManagedEvents { get; set; }
        public Action ClosingAction { get; set; }
        public Action ModelInitialized { get; set; }
        public Action<string, bool> CloseDesktopViewAction { get; set; }

        //misc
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

        public ISynchronizeInvoke SynchronizationControl { get; set; }

        public static Action RennetorIsStartedAction { get; set; }

        public static bool IsRennetorStarted { get; set; }

        internal bool ModelBuilderEnabled { get; set; }

        public void SetTitle(string title)
        {
        }

        public void SetStatusBar(string statusbarText, string serverMemoryToolTip)
        {
        }

        /// <summary>
        /// Maps a 0 to 100 value onto the Inventor bar. 0 starts the bar if it is not running and
        /// 100 ends it. Any other value, including one out of range, starts the bar when needed and
        /// then sets the value. For example, a first call with 40 starts a 0 to 100 bar and shows
        /// 40.
        /// </summary>
        public void SetProgress(int work)
        {
            if (work == 0)
            {
                if(!m_inventorProgressBarHandler.IsProgressBarStarted())
                    m_inventorProgressBarHandler.StartProgressBar(0, 100, "");
            }
            else if (work == 100)
            {
                m_inventorProgressBarHandler.EndProgressBar();
            }
            else
            {
                if(!m_inventorProgressBarHandler.IsProgressBarStarted())
                    m_inventorProgressBarHandler.StartProgressBar(0, 100, "");
                
                m_inventorProgressBarHandler.UpdateProgressValue(work);
            }
        }

        /// <summary>
        /// Ends the bar and, when a progress container exists, sets the visibility of its cancel
        /// button from the argument.
        /// </summary>
        public void HideProgress(bool operationalCancelButton)
        {
            m_inventorProgressBarHandler.EndProgressBar();
            if (EmbeddedControlsHandler.ProgressContainer != null)
                EmbeddedControlsHandler.ProgressContainer.OperationalCancelButton.Visible = operationalCancelButton;
        }

        public int GetWidth()
        {
            return m_invApp.Width;
        }

        public int GetHeight()
        {
            // Gives the application height less 35, so a height of 1000 gives 965. Width and
            // location are returned as they are.
            return m_invApp.Height - 35;
        }

        public int[] GetDesktopLocation()
        {
            return new int[] { m_invApp.Left, m_invApp.Top }; // x, y
        }

        /// <summary>
        /// True asks the caller to stop the pending close. False lets it go ahead, which also
        /// happens when nothing is dirty or an exception was logged.
        /// </summary>
        public bool OnWM_Close()
        {
            try
            {
                // Unsaved work is marked either by the shared GetDirty command or by the modeling
                // document's own Dirty flag.
                if (CsCommands.GetDirty.Invoke() || (m_fileHandler.ModelingDocument != null && m_fileHandler.ModelingDocument.Dirty))
                {
                    // With no modeling document there is nothing to close and ask about, so the
                    // close goes ahead.
                    if (m_fileHandler.ModelingDocument == null)
                    {
                        return false;
                    }
                    // Records whether the analyze environment was active, so it can be switched
                    // back on if the document stays open.
                    bool activateAnalyzer = false;
                    //if Rennetor Analyzer is active, disable records to avoid pop-up records prompt.
                    if (m_invApp.UserInterfaceManager.ActiveEnvironment.InternalName == m_ribbonHandler.RennetorMultiphysicsAnalyzeEnvironment.InternalName)
                    {
                        activateAnalyzer = true;
                        m_ribbonHandler.DeactivateAnalyzeEnvironment();
                    }
                    // The pause and message pump let pending window messages be processed before
                    // the document is closed.
                    Thread.Sleep(200);
                    System.Windows.Forms.Application.DoEvents();
                    // The name is read before Close because the document is looked up by this name
                    // afterwards.
                    var displayName = m_fileHandler.ModelingDocument.DisplayName;

                    m_fileHandler.ModelingDocument.Close(false);

                    // The flag starts true and is cleared if a document with the same display name
                    // is still open after Close, meaning the document did not close.
                    bool legacyDocument = true;
                    foreach (Inventor.Document document in m_invApp.Documents)
                    {
                        if (document.DisplayName == displayName)
                        {
                            legacyDocument = false;
                            break;
                        }
                    }

                    // The document is gone, so the dirty flag is cleared and the method falls
                    // through to return false, letting the close proceed.
                    if (legacyDocument)
                    {
                        CsCommands.SetDirty.Invoke(false);
                        Thread.Sleep(200);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        //Rennetor Analyzer remains active after cancellation.
                        if(activateAnalyzer)
                        {
                            m_ribbonHandler.ActivateAnalyzeEnvironment();
                        }
                        // The document is still open, so true tells the caller to suppress the
                        // close.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged. The method then returns false, so the close is not
                // stopped.
                LogHandler.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// When Inventor quits, marks the event handled and releases any window hook held in
        /// dialogPopupHandling, detaching it from the window.
        /// </summary>
        private void ApplicationEvents_OnQuit(Inventor.EventTimingEnum BeforeOrAfter, Inventor.NameValueMap Context, out Inventor.HandlingCodeEnum HandlingCode)
        {
            HandlingCode = Inventor.HandlingCodeEnum.kEventHandled;
            if (dialogPopupHandling != null)
            {
                dialogPopupHandling.ReleaseHandle();
                dialogPopupHandling = null;
            }
        }

        public void SetBlockingClose(string viewId, bool blockingClose)
        {

        }

        public void ModelBuilderEnableChanged(bool oldValue, bool newValue)
        {
            ModelBuilderEnabled = newValue;
            // ModelInitialized runs only on a change from disabled to enabled. A true to true call
            // does not run it again.
            if (!oldValue && newValue && ModelInitialized != null)
                ModelInitialized();

            // Blocked is the opposite of the new state, so waiting code is held back while the
            // model builder is disabled.
            Blocked = !ModelBuilderEnabled;
        }

        internal static bool Blocked
        {
            get
            {
                return blocked;
            }
            set
            {
                blocked = value;
            }
        }

        /// <summary>
        /// Waits until Blocked is false and then runs the action, unless the token is cancelled
        /// first.
        /// </summary>
        internal static async Task DoAfterUnBlocked(Action action, CancellationToken cancellationToken)
        {
            // The wait polls Blocked on a thread pool thread without pausing. If the token is
            // already cancelled, Task.Run gives a cancelled task and the await throws.
            await Task.Run(() =>
            {
                while (Blocked)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        LogHandler.Log("CancellationRequested");
                        // The OperationCanceledException leaves the loop and propagates out of the
                        // await, so the action never runs.
                        cancellationToken.ThrowIfCancellationRequested();
                        break;
                    }
                }
            }, cancellationToken);

            // Covers a cancellation that arrives after the loop has seen Blocked turn false.
            if (!cancellationToken.IsCancellationRequested)
            {
                LogHandler.Log("Unblocked! Running action!");
                // The action runs on the thread pool, not the caller's thread, and its exceptions
                // come back through the returned task.
                await Task.Run(action);
            }
        }

        /// <summary>
        /// Does nothing when no progress container exists.
        /// </summary>
        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip)
        {
            if (EmbeddedControlsHandler.ProgressContainer != null)
                EmbeddedControlsHandler.ProgressContainer.SetCancel(visible, enabled, icon, cancelTooltip, progressTooltip);
        }

        /// <summary>
        /// Nothing happens when no action has been set. The same holds for CloseIxteTia.
        /// </summary>
        public void CloseDesktopView(string viewID, bool silent)
        {
            if (CloseDesktopViewAction != null)
                CloseDesktopViewAction(viewID, silent);
        }

        public void CloseIxteTia()
        {
            if (ClosingAction != null)
                ClosingAction();
        }
    }

    /// <summary>
    /// Subclasses an existing window through NativeWindow, so its messages reach WndProc before
    /// default handling.
    /// </summary>
    class DialogPopupHandling : NativeWindow
    {
        public Func<bool> OnWM_CLOSE { get; set; }
        IntPtr mainWindowHandle = IntPtr.Zero;
		/// <summary>
		/// WM_CLOSE is the standard Win32 message a window receives when asked to close.
		/// </summary>
		uint WM_CLOSE = 0x0010;

        public DialogPopupHandling(IntPtr mainWindowHandle)
        {
            this.mainWindowHandle = mainWindowHandle;
            // After AssignHandle, this object receives the window's messages until the handle is
            // released.
            AssignHandle(this.mainWindowHandle);
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void OnHandleChange()
        {
            // Keeps the stored handle in step with the one NativeWindow now holds.
            mainWindowHandle = Handle;
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLOSE)
            {
                if(OnWM_CLOSE != null)
                {
                    // A true result swallows the message and the window stays open. With no
                    // callback or a false result, the message goes on to the default procedure.
                    bool close = OnWM_CLOSE();
                    if (close)
                    {
                        return;
                    }
                }
            }

    		base.WndProc(ref m);
        }
    }
}
