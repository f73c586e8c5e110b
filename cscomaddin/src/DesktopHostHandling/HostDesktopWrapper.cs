/*
 * Passes each IHostDesktop call to the object returned by Host, with the same arguments and order,
 * and returns any result unchanged. Because the class derives from MarshalByRefObject, a caller in
 * another application domain holds a proxy, and the calls run where the wrapper lives. Host
 * returns the object given to the constructor, and a subclass can override it to redirect every
 * call at once. HostDesktopCommunicator does this: it passes null to this constructor and returns
 * its HostDesktopWrapper property instead.
 */
using System;
using System.AddIn.Contract;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// Made by the launcher in the CAD host's application domain around the host's window
    /// (CadDesktopHostWindow, which is serializable and would otherwise be copied): the desktop's
    /// calls reach the host's window by reference, on the host's side.
    /// </summary>
    public class HostDesktopWrapper : MarshalByRefObject, IHostDesktop
    {
        /// <summary>
        /// Assigned only in the constructor. When it is null, as HostDesktopCommunicator passes,
        /// any call throws NullReferenceException unless Host is overridden.
        /// </summary>
        private readonly IHostDesktop hostDesktop;

        public HostDesktopWrapper(IHostDesktop hostDesktop)
        {
            this.hostDesktop = hostDesktop;
        }

        /// <summary>
        /// Where every call goes.
        /// </summary>
        protected virtual IHostDesktop Host
        {
            // Every forwarding method reads Host on each call, so an override that returns a newly
            // set target takes effect on the next call.
            get { return hostDesktop; }
        }

        public override object InitializeLifetimeService()
        {
            // A null lifetime service gives the remoting proxy no lease, so the wrapper does not
            // expire while the other domain still holds it.
            return null;
        }

        /// <summary>
        /// Every IHostDesktop member needs a matching one-line forwarder here; a new interface
        /// member without one stops the class from compiling.
        /// </summary>
        public void ModelBuilderEnableChanged(bool oldValue, bool newValue) { Host.ModelBuilderEnableChanged(oldValue, newValue); }
        public void SetTitle(string title) { Host.SetTitle(title); }
        public void SetTitle(string viewID, string title) { Host.SetTitle(viewID, title); }
        public void SetIcon(string viewID, string icon) { Host.SetIcon(viewID, icon); }
        public void ShowView(string viewID) { Host.ShowView(viewID); }
        public void ViewCreated(string viewID) { Host.ViewCreated(viewID); }
        /// <summary>
        /// These three return the host's values without checking them; a null from
        /// GetDesktopLocation reaches the caller as null.
        /// </summary>
        public int GetWidth() { return Host.GetWidth(); }
        public int GetHeight() { return Host.GetHeight(); }
        public int[] GetDesktopLocation() { return Host.GetDesktopLocation(); }
        public void SetSymbolsRenderMode(bool renderSymbols) { Host.SetSymbolsRenderMode(renderSymbols); }
        public void FullWindowViewIsClosedNotify() { Host.FullWindowViewIsClosedNotify(); }
        public void StatusBarDataUpdated() { Host.StatusBarDataUpdated(); }
        public void ShowProgress(int work) { Host.ShowProgress(work); }
        public void HideProgress(bool operationalCancelButton) { Host.HideProgress(operationalCancelButton); }
        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip) { Host.SetCancel(visible, enabled, icon, cancelTooltip, progressTooltip); }
        public void OpenModelLibraryModel(string fileName) { Host.OpenModelLibraryModel(fileName); }
        public void ExecuteTestCommand(string command, string[] parameters) { Host.ExecuteTestCommand(command, parameters); }
        public void UpdateToolbarContext(string toolbar) { Host.UpdateToolbarContext(toolbar); }
        public void TransferGeometryToCad(string cadFile, long geomId) { Host.TransferGeometryToCad(cadFile, geomId); }
        /// <summary>
        /// The jagged array is handed on as received; any copying follows from the remoting
        /// boundary, not from this code.
        /// </summary>
        public void StoreRealToVirtualMap(Int32[][] realToVirtualMap) { Host.StoreRealToVirtualMap(realToVirtualMap); }
        public bool ShowGeometryInCad(long geomId) { return Host.ShowGeometryInCad(geomId); }
        public void PostApplicationStartup() { Host.PostApplicationStartup(); }
        public void SetBlockingClose(string viewId, bool blockingClose) { Host.SetBlockingClose(viewId, blockingClose); }
        public void RenderContext() { Host.RenderContext(); }
        /// <summary>
        /// Five arguments pass in declared order, and three of them are ints, so a misordered call
        /// site still compiles.
        /// </summary>
        public void HighlightSelected(int type, int[] partIds, bool flag, int changedDomain, bool clearAll) { Host.HighlightSelected(type, partIds, flag, changedDomain, clearAll); }
        public void ChangeMouseListener(string mouseListenerType) { Host.ChangeMouseListener(mouseListenerType); }
        public void ChangeSelectionFilter(int selectionDimension) { Host.ChangeSelectionFilter(selectionDimension); }
        public void SetRenderMode(int renderMode) { Host.SetRenderMode(renderMode); }
        /// <summary>
        /// The view contract, icon path, title and error flag go to the host as one call; this
        /// wrapper neither shows nor keeps the content.
        /// </summary>
        public void ShowWindowGridAsDialog(INativeHandleContract windowGrid, string iconPath, string title, bool isErrorDialog) { Host.ShowWindowGridAsDialog(windowGrid, iconPath, title, isErrorDialog); }
        public void DialogContentDisabled() { Host.DialogContentDisabled(); }
        public void CloseDialogWindow() { Host.CloseDialogWindow(); }
    }
}
