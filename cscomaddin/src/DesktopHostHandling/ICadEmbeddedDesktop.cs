using System;
using System.ComponentModel;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// The CAD host's side of the embedded desktop (e.g. the Inventor One-Window add-in's
    /// IxteTiaHandler): where the desktop's views, title, status bar and progress go. Every call
    /// from the desktop reaches it on the thread of SynchronizationControl.
    /// </summary>
    public interface ICadEmbeddedDesktop
    {
        ISynchronizeInvoke SynchronizationControl { get; }
        bool HandleManagedEvents { get; }
        IManagedRenderCommands ManagedCommandsHandler { get; }

        /// <summary>Set by the launcher: the host calls it when it closes the desktop.</summary>
        Action ClosingAction { get; set; }
        Action<string, bool> CloseDesktopViewAction { get; set; }
        /// <summary>Run once the desktop has started.</summary>
        Action PostApplicationStartupAction { get; set; }
        /// <summary>Run once a loaded model has been initialized (the model builder is enabled).</summary>
        Action ModelInitialized { get; set; }

        Control GetHostForView(string viewID);
        void SetTitle(string title);
        void SetTitle(string viewID, string title);
        void SetIcon(string viewID, string icon);
        void ShowView(string viewID);
        int GetWidth();
        int GetHeight();
        int[] GetDesktopLocation();
        void SetStatusBar(string statusbarText, string serverMemoryToolTip);
        void SetProgress(int work);
        void HideProgress(bool operationalCancelButton);
        void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip);
        void SetBlockingClose(string viewId, bool blockingClose);
        void ModelBuilderEnableChanged(bool oldValue, bool newValue);
    }
}
