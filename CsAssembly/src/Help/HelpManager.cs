/*
 * Turns help requests into GetContextHelpCommand runs, choosing the GUI context and help key from
 * the perspective, from the ribbon button under the mouse, or from the active view tag. Help keys
 * live in the HelpKey attached property on visual elements and are found by walking up the visual
 * tree until the main window view is reached. UpdateHelpViewState opens or closes the dockable
 * "helpview" and then refreshes its content. A separate map keeps one help view per perspective
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MineLia;
using Rennetor.Logging;
using System.ServiceModel;
using static MineLia.Controls.PerspectiveUtil;
using Rennetor.Command;
using IxteTia.Bridge;
using RallaVik;
using System.Windows.Input;
using System.Windows.Controls.Ribbon;
using System.Windows.Media;
using IxteTia.Controls;

namespace IxteTia.Help {
  public class HelpManager {
    /// <summary>
    /// The source of the command manager, main view and view manager that every help request uses.
    /// </summary>
    MainWindow mainWindow;

    /// <summary>
    /// Marked volatile so a value written on one thread is seen by reads on another. The property
    /// reads and writes it without other logic.
    /// </summary>
    volatile private bool showingHelpView = false;

    public bool IsShowingHelpView {
      get {
        return showingHelpView;
      }
      set {
        showingHelpView = value;
      }
    }

    /// <summary>
    /// Holds at most one help view per perspective. AddHelpView replaces any earlier entry.
    /// </summary>
    private Dictionary<PerspectiveType, IDesktopView> helpViewMap = new Dictionary<PerspectiveType, IDesktopView>();

    public HelpManager(MainWindow mainWindow) { 
      this.mainWindow = mainWindow;
    }

    #region Context help

    public void GetCompletionHelp(string topic) {
      // Completion help always uses the COMPLETION context with the given topic, and never asks
      // for a refresh-only or a focus-change request.
      mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.COMPLETION, topic, false, false, null));
    }

    public void UpdateContextHelpOnFocusChange() {
      // The empty override makes GetContextHelp fall back to the main view's active view.
      GetContextHelp(true, true, "", null);
    }

    public void GetContextHelp(bool refreshOnly) {
      GetContextHelp(refreshOnly, "");
    }

    public void GetContextHelp(bool refreshOnly, string overrideActiveViewTag) {
      GetContextHelp(refreshOnly, false, overrideActiveViewTag, null);
    }

    /// <summary>
    /// The checks run in a fixed order. A full-window perspective wins first, then a ribbon button
    /// with an F1 tooltip under the mouse, then the active view tag.
    /// </summary>
    public void GetContextHelp(bool refreshOnly, bool focusChanged, string overrideActiveViewTag, string synchWithHelpInThisWindow) {
      IMainWindowView mainView = mainWindow.MainView;

      if (mainView.IsFullWindowPerspective()) {
        mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, mainWindow.ViewManager.GUIContext, null, refreshOnly, focusChanged, synchWithHelpInThisWindow));
        return;
      }

      // Elements under the mouse that are not FrameworkElements give null, and the request then
      // falls through to the view-tag path.
      DependencyObject tooltipObject = GetTooltipObject(Mouse.DirectlyOver as FrameworkElement);
      if (tooltipObject != null) { // get help from a ribbon button
        // The key is null when the button has no HelpKey set.
        var tooltipHelpKey = (string)tooltipObject.GetValue(HelpManager.HelpKeyProperty);
        mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.RIBBON, tooltipHelpKey, refreshOnly, focusChanged, synchWithHelpInThisWindow));
      } else { //desktop view and control
        // A null or empty override falls back to the main view's active view tag.
        string activeViewTag = overrideActiveViewTag != null && overrideActiveViewTag.Length > 0 ? overrideActiveViewTag : mainView.GetActiveView();

        if (activeViewTag.Equals("settings")) {
          mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.SETTINGS, null, refreshOnly, focusChanged, synchWithHelpInThisWindow));
        } else if (activeViewTag.Equals("properties")) {
          mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.PROPERTIES, null, refreshOnly, focusChanged, synchWithHelpInThisWindow));
        } else if (activeViewTag.Equals("add_physics")) {
          mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.ADDPHYSICSVIEW, null, refreshOnly, focusChanged, synchWithHelpInThisWindow));
        } else if (activeViewTag.Equals("add_study")) {
          mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.ADDSTUDYVIEW, null, refreshOnly, focusChanged, synchWithHelpInThisWindow));
	} else if (activeViewTag.StartsWith("methodeditorcodeview")) {
          mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.DESKTOPVIEW, "view_methodeditorcodeview", refreshOnly, focusChanged, synchWithHelpInThisWindow));
        } else if (activeViewTag.Equals("modeltree") ||
                  activeViewTag.Equals("application_builder_model_tree") ||
                  activeViewTag.Equals("form_editor_modeltree") ||
                  activeViewTag.Equals("method_editor_left_view") ||
                  activeViewTag.StartsWith("form_editor_editor") ||  // NOTE: this is used also in tests, change there if changed here
                  activeViewTag.StartsWith("application_editor_view") || SystemUtil.IsCadDesktop) { // NOTE: this is used also in tests, change there if changed here

          mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.MODELTREE, null, refreshOnly, focusChanged, synchWithHelpInThisWindow));
        } else {
          string focusedViewTag = mainView.GetActiveView();
          DependencyObject helpControl = mainView.GetActiveDependencyObject();
          // When no view tag is focused, the key comes from the active control or its nearest
          // ancestor carrying HelpKey. Otherwise it is "view_" plus activeViewTag, for example
          // "view_graphics", or just "view_" when there is no active control.
          string helpViewTag = "".Equals(focusedViewTag) ? GetHelpKey(helpControl) : "view_" + (helpControl != null ? activeViewTag : "");
          mainWindow.CommandManager.Run(new GetContextHelpCommand(mainWindow, GUIContext.DESKTOPVIEW, helpViewTag, refreshOnly, focusChanged, synchWithHelpInThisWindow));
        }
      }
    }

    private DependencyObject GetTooltipObject(DependencyObject obj) {
      // Stops at the main window view or at the root, where the parent is null, and returns null
      // in both cases.
      if (obj is IMainWindowView || obj == null) { //walked through ribbon authority and did not find one
        return null;
      }
      if (HasF1Tooltip(obj)) {
        return obj;
      }
      return GetTooltipObject(VisualTreeHelper.GetParent(obj));
    }

    private bool HasF1Tooltip(DependencyObject obj) {
      // Only these three ribbon button types can supply context help.
      if (!(obj is RibbonButton || obj is RibbonToggleButton || obj is RibbonMenuButton)) {
        return false;
      }

      string tooltipFooterTitle = obj is RibbonButton ? ((RibbonButton)obj).ToolTipFooterTitle : (obj is RibbonToggleButton ? ((RibbonToggleButton)obj).ToolTipFooterTitle : ((RibbonMenuButton)obj).ToolTipFooterTitle);
      // The footer title must contain " F1" with a leading space.
      return tooltipFooterTitle != null && tooltipFooterTitle.Contains(" F1");
    }

    #endregion

    #region Help views

    // Must only be called on main GUI thread, because it uses mainWindows and GUI objects
    public bool UpdateHelpViewState(string activeViewTag, bool isShowingHelpView) {
      // Returns false only when showing is requested but no "helpview" is registered. In that case
      // a non-refresh help request is still sent.
      IMainWindowView mainView = mainWindow.MainView;
      if (!isShowingHelpView) { // Hide help view
        var helpDockableView = mainView.GetView("helpview");
        if (helpDockableView != null && helpDockableView.IsViewVisible()) {
          mainView.RequestClose("helpview");
        }
      } else { // Show help view if updated to show
        var helpDockableView = mainView.GetView("helpview");
        // In this branch isShowingHelpView is already true, so only the view's existence matters.
        if (isShowingHelpView && helpDockableView != null) {
          if (!helpDockableView.IsViewVisible()) {
            mainView.ShowView("helpview", helpDockableView.GetMainGrid());
          }
          GetContextHelp(true, activeViewTag);
        } else {
          GetContextHelp(false, activeViewTag);
          return false; // we failed to show the help view (this means the help has not indexed this perspective yet)!
        }
      }
      return true;
    }

    #endregion

    #region Desktop view handling

    public void ShowHelpDesk() {
      // Runs the "help_desk" action through WidgetUtil.
      WidgetUtil.RunAction(mainWindow, "help_desk");
    }

    #endregion

    /// <summary>
    /// Get help ID from view
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private static string GetHelpKey(DependencyObject obj) {
      // Returns the first non-empty HelpKey found walking up from obj. It returns null when it
      // reaches the main window view or the root.
      if (obj is IMainWindowView || obj == null) { //walked through all dependency objects and did not find one
        return null;
      }
      var helpKey = (string)obj.GetValue(HelpKeyProperty);
      if (!string.IsNullOrEmpty(helpKey)) {
        return helpKey;
      }
      return HelpManager.GetHelpKey(VisualTreeHelper.GetParent(obj));
    }

    public static void SetHelpKey(DependencyObject obj, string value) {
      obj.SetValue(HelpKeyProperty, value);
    }

    /// <summary>
    /// Registered as an attached string property with no explicit default, so unset elements read
    /// null.
    /// </summary>
    public static readonly DependencyProperty HelpKeyProperty = DependencyProperty.RegisterAttached("HelpKey", typeof(string), typeof(HelpManager));

    public void AddHelpView(PerspectiveType type, IDesktopView helpView) {
      // Removing first lets Add replace an earlier view for the same perspective without throwing.
      if (helpViewMap.ContainsKey(type)) {
        helpViewMap.Remove(type);
      }
      helpViewMap.Add(type, helpView);
    }

    public Dictionary<PerspectiveType, IDesktopView> GetHelpViewMap() {
      // Returns a new dictionary, so callers cannot change the stored mapping. The view objects in
      // it are still the same instances.
      return new Dictionary<PerspectiveType, IDesktopView>(helpViewMap);
    }
  }
}
