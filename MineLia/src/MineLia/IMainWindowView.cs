/*
 * Abstracts the main desktop window for the rest of the program. It covers window state and size,
 * and the layout grids that host each area. It handles finding, showing, tiling, stacking, moving
 * and closing views by id, as well as full-window mode and perspectives. It also covers the ribbon
 * and quick-access toolbar, the status bar and taskbar progress, and the graphics context. The
 * ExternalBridge and the WPF Dispatcher are exposed too, so other parts of the program can reach
 * both through the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using RallaVik;
using static RallaVik.ViewUtil;
using MineLia.Controls;
using System.Windows.Threading;

/// <summary>
/// MainWindow is the main window of the entire RENNETOR desktop application.
/// Several views can be opened side by side in the main window.
/// </summary>
namespace MineLia
{

    public interface IMainWindowView
    {
        ExternalBridge ExternalBridge { get; }

        Window GetOwner();

        /// <summary>
        /// WPF elements may only be touched on their owning thread, so work started on other
        /// threads should be routed through this Dispatcher.
        /// </summary>
        Dispatcher GetDispatcher();

        bool Activate();

        void SetVisible(bool visible);

        bool GetVisible();

        void SetWindowStateAndSize(WindowState state, double width, double height, bool exactSize);

        void SetSize(double width, double height);

        bool IsClosed();

        bool IsTopmost();

        double GetWidth();

        double GetHeight();

        double GetLeft();

        double GetTop();

        WindowState GetWindowState();

        void CompleteBlock(bool block);

        void ForceClose(bool mayContactServer, bool shutdownServer);

        void CloseDesktopWindow();

        List<string> GetOpenOptionalViews();

        object FindResource(string resourceKey);

        object TryFindResource(string resourceKey);

        Grid GetFullWindowGrid();

        Grid GetModelBuilderGrid();

        Grid GetResultsTableGrid();

        Grid GetSelectListGrid();

        Grid GetSettingsGrid();

        Grid GetGraphicsGrid();

        Grid GetMessageGrid();

        Grid GetProgressGrid();

        Grid GetLogGrid();

        Grid GetExternalProcessGrid();

        Grid GetBuilderAreaGrid();

        Grid GetPreviewGrid();

        Grid GetMaterialPickerGrid();

        Grid GetHelpGrid();

        WebBrowser GetHelpBrowser();

        Control GetFocusControl();

        /// <summary>
        /// Looks up a single view by its id, such as one of the default ids in Views.
        /// </summary>
        IDesktopView GetView(string viewID);

        /// <summary>
        /// Matches on the start of the id rather than the whole id, so it can yield several views
        /// or none.
        /// </summary>
        IEnumerable<IDesktopView> GetViewsStartingWith(string viewID);

        void ActivateView(string viewID, ShowViewOperation operation, FrameworkElement control);

        void ShowView(string viewID, Grid grid);

        void ShowView(string viewID, Grid grid, ShowViewOperation operation);

        string GetActiveView();

        DependencyObject GetActiveDependencyObject();

        void CloseView(string viewID);

        void RequestClose(string viewID);

        void EnterFullWindowMode();

        /// <summary>
        /// The nullable parameter lets a caller pass null; how null is handled is up to the
        /// implementer.
        /// </summary>
        void LeaveFullWindowMode(PerspectiveUtil.PerspectiveType? newPerspective);

        void CycleView(bool next);

        void TileView(string viewID, bool vertical);

        void MoveViewToView(string viewID, string targetViewID);

        void StackViews(string viewID);

        void SetTitle(string title);

        void SetIcon(string icon);

        /// <summary>
        /// Wraps the given WPF content in an IDesktopView for a view container tag and a widget
        /// blocking method.
        /// </summary>
        IDesktopView MakeDesktopView(string viewContainerTag, string widgetBlockingMethod, FrameworkElement content);

        IStatusBar GetStatusBar();

        ITaskBarProgress GetTaskBarProgress();

        void ResetDesktop();

        void SetPerspective(PerspectiveUtil.PerspectiveType? perspectiveType);

        /// <summary>
        /// GetPerspective and GetLastPerspective may return null, because both use the nullable
        /// perspective type.
        /// </summary>
        PerspectiveUtil.PerspectiveType? GetPerspective();

        PerspectiveUtil.PerspectiveType? GetLastPerspective();

        IPerspectiveDefinitionContainer GetPerspectiveDefinitionContainer();

        void SetMainCanvasProperties(string targetAxis, string viewTag, string widgetTag, string pathTag);

        void CreateGraphicsContext();

        void DestroyGraphicsContext();

        bool IsCadWindowView();

        /// <summary>
        /// Reset method for RENNETOR Desktop event handling
        /// </summary>
        void InitExternalBridge();

        void StoreCurrentRibbonTab();

        void RestoreCurrentRibbonTab();

        void SelectRibbonTab(string name);

        void UpdateRibbonIcon(FrameworkElement control, string icon);

        FrameworkElement GetRibbonControl(string name);

        /// <summary>
        /// This method and FillRibbon take a plain object, so the argument's real type is not
        /// checked at compile time.
        /// </summary>
        void UpdateRibbonQuickAccessToolbar(Object o);

        void UpdateRibbonQuickAccessPosition(bool above);

        void SetQuickAccessMenuItemEnable(FrameworkElement control, bool enabled);

        void UpdateRibbonMinimize(bool minimized);

        void FillRibbon(Object nMainWindow);

        List<FrameworkElement> GetBlockingElements();

        List<FrameworkElement> GetBlockingRibbonElements();

        List<FrameworkElement> GetViewPanels();

        void PostApplicationStartup(bool shareWithPrimary, bool show);

        bool IsFullWindowPerspective();

        void ShowDialog(Window dialog);

        void SetFallbackFocus();

        void SetIsRecordingCode(bool isRecordingCode);

        /// <summary>
        /// Has the shape of a WPF KeyEventHandler, so it can be attached directly to a dialog's key
        /// events.
        /// </summary>
        void HandleDialogKeypress(object sender, System.Windows.Input.KeyEventArgs e);

        void AllowNextContextualTabSwitch();
    }
}
