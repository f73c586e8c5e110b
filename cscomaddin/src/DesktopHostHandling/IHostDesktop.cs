using System;
using System.AddIn.Contract;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// What the embedded desktop asks of the CAD host: titles, views, status bar, progress,
    /// dialogs and the CAD callbacks. The host's window (002's CadDesktopHostWindow) implements it;
    /// HostDesktopWrapper and HostDesktopCommunicator carry the calls across the application
    /// domains.
    /// </summary>
    public interface IHostDesktop
    {
        void ModelBuilderEnableChanged(bool oldValue, bool newValue);
        void SetTitle(string title);
        void SetTitle(string viewID, string title);
        void SetIcon(string viewID, string icon);
        void ShowView(string viewID);
        void ViewCreated(string viewID);
        int GetWidth();
        int GetHeight();
        int[] GetDesktopLocation();
        void SetSymbolsRenderMode(bool renderSymbols);
        void FullWindowViewIsClosedNotify();
        void StatusBarDataUpdated();
        void ShowProgress(int work);
        void HideProgress(bool operationalCancelButton);
        void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip);
        void OpenModelLibraryModel(string fileName);
        void ExecuteTestCommand(string command, string[] parameters);
        void UpdateToolbarContext(string toolbar);
        void TransferGeometryToCad(string cadFile, long geomId);
        void StoreRealToVirtualMap(Int32[][] realToVirtualMap);
        bool ShowGeometryInCad(long geomId);
        void PostApplicationStartup();
        void SetBlockingClose(string viewId, bool blockingClose);
        void RenderContext();
        void HighlightSelected(int type, int[] partIds, bool flag, int changedDomain, bool clearAll);
        void ChangeMouseListener(string mouseListenerType);
        void ChangeSelectionFilter(int selectionDimension);
        void SetRenderMode(int renderMode);

        /// <summary>
        /// Shows a desktop dialog's content, handed over as a view contract, as a dialog of the host.
        /// </summary>
        void ShowWindowGridAsDialog(INativeHandleContract windowGrid, string iconPath, string title, bool isErrorDialog);
        void DialogContentDisabled();
        void CloseDialogWindow();
    }
}
