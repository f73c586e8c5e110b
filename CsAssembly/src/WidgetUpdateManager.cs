/*
 * Applies batches of widget change records to the WPF desktop owned by a MainWindow. UpdateWidgets
 * is the entry point. It forwards CAD toolbar tab selections and drops changes aimed at dead views
 * or not meant for the GUI. The rest pass through GetNewSections (fetch missing sections, drop
 * changes they cover), UpdateForms (section cycling), AddCards (fetch or add cards, drop changes
 * inside them) and then ModifyWidgets, which dispatches each change by change type and widget type
 * to an Update helper. The ribbon tab is stored before that pipeline and restored after it, and
 * perspective switches and desktop resets are gathered in the loop and applied once at the end.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using MineLia;
using IxteTia.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Rennetor.NData;
using System.Linq;
using System;
using IxteTia.Util;
using IxteTia.Bridge;
using Rennetor.Command;
using IxteTia.ControlsImpl;
using RallaVik;
using MineLia.Controls;
using System.Xml.Linq;
using Util;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.Windows.Controls.Ribbon;
using System.Windows.Automation;

namespace IxteTia
{
    /// <summary>
    /// Holds no state of its own beyond the window reference. Every view, dialog manager, command
    /// manager and model it touches is reached through that MainWindow, so one instance can serve
    /// any number of UpdateWidgets calls.
    /// </summary>
    public class WidgetUpdateManager
    {
        /// <summary>
        /// Owning window: the source of MainView, ViewManager, DialogViewManager, CommandManager,
        /// CodeEditorModel and the dead-view and special-state collections used by the helpers
        /// below.
        /// </summary>
        private MainWindow mainWindow;

        public WidgetUpdateManager(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
        }

        /// <summary>
        /// Runs one batch. The list passed in is not modified; filtering produces a copy, and later
        /// stages may drop more entries from that copy. The stages run in a fixed order: sections
        /// and cards are created first, so that ModifyWidgets can find their controls through
        /// GetLogicalControl.
        /// </summary>
        public void UpdateWidgets(List<NWidgetChange> list)
        {
            List<NWidgetChange> newList = new List<NWidgetChange>();
            // CAD toolbar tab selections are checked on the unfiltered list, so they are forwarded
            // even when the change would be dropped by the dead-view filter below.
            if (mainWindow.MainView.IsCadWindowView())
            {
                ProcessCadSpecificChanges(list);
            }

            foreach (NWidgetChange change in list)
            {
                // A change survives only if its container is not among the window's dead views and
                // it reports itself as aimed at the GUI. Changes for views that have already been
                // torn down never reach the control lookup.
                if (!mainWindow.GetDeadViews().Contains(change.ViewContainer) && change.IsTargetGUI())
                {
                    newList.Add(change);
                }
            }

            // Brackets every later stage, so the ribbon tab selected before the batch is put back
            // by RestoreCurrentRibbonTab at the end. Tab visibility changes made along the way
            // therefore do not leave the user on a different tab.
            mainWindow.MainView.StoreCurrentRibbonTab();

            // GetNewSections returns a new list. The reassignment matters: the changes it drops,
            // those covered by a freshly fetched section, must not be applied again by the stages
            // that follow.
            newList = GetNewSections(newList);
            UpdateForms(newList);
            // AddCards removes entries from newList in place. That is why it runs before
            // ModifyWidgets: changes for widgets inside a card that was just fetched or added
            // never reach the dispatcher.
            AddCards(newList);

            ModifyWidgets(newList);

            mainWindow.MainView.RestoreCurrentRibbonTab();
        }

        /// <summary>
        /// For the CAD window view only: when a TAB widget in the "maincoretoolbar" view receives a
        /// SELECT change, its tag is reported to the external bridge as the new toolbar context.
        /// Every other change is ignored here.
        /// </summary>
        public void ProcessCadSpecificChanges(List<NWidgetChange> list)
        {
            foreach (NWidgetChange change in list)
            {
                if ("maincoretoolbar".Equals(change.ViewTag))
                {

                    if (NWidgetChange.WidgetType.TAB.Equals(change.GetWidgetType()) &&
                        NWidgetChange.ChangeType.SELECT.Equals(change.GetChangeType()))
                    {
                        mainWindow.MainView.ExternalBridge.ToolBarContextChanged(change.Tag);
                    }
                }
            }
        }

        /// <summary>
        /// Central dispatcher. Desktop-wide changes (visibility, title, icon, reset, code
        /// recording) are tested first. Any other change first updates the special-state set. It is
        /// then routed by widget or change type: form editor, method editor, perspective, browser,
        /// view, or an individual control looked up by path. Perspective, desktop reset and
        /// temporary-view closing are only recorded inside the loop and acted upon after it.
        /// </summary>
        private void ModifyWidgets(List<NWidgetChange> list)
        {
            // Holds the last PERSPECTIVE value seen in the batch. If a batch carries several, only
            // the final one is applied after the loop.
            PerspectiveUtil.PerspectiveType? newPerspective = null;
            bool resetDesktop = false;
            bool closeTempViews = false;

            foreach (NWidgetChange change in list)
            {
                if (NWidgetChange.ChangeType.DESKTOP_VISIBLE.Equals(change.GetChangeType()))
                {
                    // The value is compared with "True" exactly and case-sensitively. For example
                    // "true" or "1" hides the desktop.
                    mainWindow.MainView.SetVisible(change.GetValue() == "True");
                }
                else if (NWidgetChange.ChangeType.DESKTOP_TITLE.Equals(change.GetChangeType()))
                {
                    mainWindow.MainView.SetTitle(change.GetValue());
                }
                else if (NWidgetChange.ChangeType.DESKTOP_ICON.Equals(change.GetChangeType()))
                {
                    mainWindow.MainView.SetIcon(change.GetValue());
                }
                else if (NWidgetChange.ChangeType.RESET_DESKTOP.Equals(change.GetChangeType()))
                {
                    // A RESET_DESKTOP change is consumed by this branch, which reverts the window
                    // to factory settings right away.
                    mainWindow.RevertToFactorySettings();
                }
                else if (NWidgetChange.ChangeType.IS_RECORDING_CODE.Equals(change.GetChangeType()))
                {
                    // Any value other than the exact string "True" switches recording off.
                    if (change.GetValue().Equals("True")){
                        mainWindow.MainView.SetIsRecordingCode(true);
                    } else { 
                        mainWindow.MainView.SetIsRecordingCode(false);
                    }
                }
                else
                {
                    // Entering and leaving a special state are plain if-statements rather than
                    // else-if branches. After the state set is updated, the same change still
                    // falls through to the widget-type dispatch below.
                    if (NWidgetChange.ChangeType.ENTER_SPECIAL_STATE.Equals(change.GetChangeType()))
                    {
                        mainWindow.SpecialStates.Add(change.Tag);
                    }

                    if (NWidgetChange.ChangeType.EXIT_SPECIAL_STATE.Equals(change.GetChangeType()))
                    {
                        // Removing a tag that is not in the set is tolerated by the collection, so
                        // a repeated EXIT for the same state is harmless here.
                        mainWindow.SpecialStates.Remove(change.Tag);
                    }

                    if (NWidgetChange.WidgetType.FORMEDITOR.Equals(change.GetWidgetType()))
                    {
                        if (change.GetChangeType() == NWidgetChange.ChangeType.GET_OPEN_EDITORS)
                        {
                            // Only a MainWindowView can list its open editors itself. For any
                            // other main view, a WidgetDataCommand with an empty list is run
                            // instead, so the request still gets an answer.
                            if (mainWindow.MainView is MainWindowView)
                            {
                                (mainWindow.MainView as MainWindowView).HandleOpenEditorsRequest();
                            }
                            else
                            {
                                mainWindow.CommandManager.Run(new WidgetDataCommand(mainWindow, new List<string>(), null));
                            }
                        }
                        else
                        {
                            // Every form editor change other than GET_OPEN_EDITORS is handed to
                            // the view manager as a whole.
                            mainWindow.ViewManager.ApplyFormEditorChanges(change);
                        }
                    }
                    else if (NWidgetChange.ChangeType.METHODEDITOR.Equals(change.GetChangeType()))
                    {
                        mainWindow.CodeEditorModel.ApplyChanges(change.MethodEditor);
                    }
                    else if (NWidgetChange.ChangeType.METHODEDITORCOMMAND.Equals(change.GetChangeType()))
                    {
                        // Method editor commands are addressed by view tag and path tag, with the
                        // command carried in the change's value string.
                        mainWindow.CodeEditorModel.ApplyCommand(change.ViewTag, change.PathTag, change.GetValue());
                    }
                    else if (NWidgetChange.ChangeType.PERSPECTIVE.Equals(change.GetChangeType()))
                    {
                        // Only converted here. The perspective is switched after the loop, once
                        // every change of the batch has been applied.
                        newPerspective = PerspectiveUtil.String2Type(change.GetValue());
                    }
                    else if (NWidgetChange.ChangeType.RESET_DESKTOP.Equals(change.GetChangeType()))
                    {
                        resetDesktop = true;
                    }
                    else if (NWidgetChange.ChangeType.CLOSE_TEMPORARY_VIEWS.Equals(change.GetChangeType()))
                    {
                        // Acted upon only inside the perspective block after the loop. A batch
                        // that closes temporary views without also changing perspective closes
                        // none.
                        closeTempViews = true; 
                    } 
                    else
                    {
                        if (NWidgetChange.WidgetType.BROWSER.Equals(change.GetWidgetType()))
                        {
                            // Browser-level changes move between views or activate the main view.
                            // Change types other than these three are ignored for a BROWSER
                            // widget.
                            switch (change.GetChangeType())
                            {
                                 case NWidgetChange.ChangeType.CYCLE_TO_NEXT: mainWindow.MainView.CycleView(true); break;
                                 case NWidgetChange.ChangeType.CYCLE_TO_PREVIOUS: mainWindow.MainView.CycleView(false); break;
                                 case NWidgetChange.ChangeType.ACTIVATE: mainWindow.MainView.Activate(); break;
                            }
                        }
                        else if (NWidgetChange.WidgetType.VIEW.Equals(change.GetWidgetType()))
                        {
                            // Skips a CLOSE_DIALOG that is aimed at the "fullwindow" container.
                            // Every other combination reaches the switch, including CLOSE_DIALOG
                            // for any other container and any change type for "fullwindow".
                            if (!NWidgetChange.ChangeType.CLOSE_DIALOG.Equals(change.GetChangeType()) || !"fullwindow".Equals(change.ViewContainer))
                            switch (change.GetChangeType())
                            {
                                case NWidgetChange.ChangeType.ACTIVATE:
                                    mainWindow.MainView.ActivateView(change.ViewContainer, ViewUtil.ShowViewOperation.EXPLICIT_ACTIVATE, null);
                                    // If the view lives in a non-modal dialog window, that window
                                    // is brought forward as well. NonModalWindows maps the
                                    // container tag to the key used in Windows.
                                    if (mainWindow.DialogViewManager.NonModalWindows.ContainsKey(change.ViewContainer))
                                    {
                                        mainWindow.DialogViewManager.Windows[mainWindow.DialogViewManager.NonModalWindows[change.ViewContainer]].Activate();
                                    }
                                    break;
                                case NWidgetChange.ChangeType.ACTIVATE_NOFOCUS:
                                    // Shows the view as a passive tool window. Unlike ACTIVATE, it
                                    // neither passes a control nor brings a non-modal window
                                    // forward.
                                    mainWindow.MainView.ActivateView(change.ViewContainer,
                                        ViewUtil.ShowViewOperation.PASSIVE_TOOL_WINDOW, 
                                        null);
                                    break;
                                case NWidgetChange.ChangeType.HIDE_CONTAINER:
                                    // Only the CAD window view closes anything here, and only the
                                    // "fullwindow" container. In any other case HIDE_CONTAINER
                                    // does nothing.
                                    if (mainWindow.MainView.IsCadWindowView() &&
                                        "fullwindow" == change.ViewContainer)
                                    {
                                        mainWindow.MainView.CloseView(change.ViewContainer);
                                    }
                                    break;
                                // KILL and REMOVE_VIEW share one cleanup path. Canvases tied to
                                // the view tag are disposed first, then any web browsers found in
                                // the view's main grid. The view itself is closed only in the CAD
                                // window view and only for containers whose tag starts with
                                // "window".
                                case NWidgetChange.ChangeType.KILL:
                                case NWidgetChange.ChangeType.REMOVE_VIEW:
                                    var view = mainWindow.MainView.GetView(change.ViewContainer);
                                    if (view != null)
                                    {
                                        mainWindow.DisposeCanvases(view, change.ViewTag);
                                        var grid = view.GetMainGrid();
                                        if (grid != null)
                                        {
                                            WidgetUtil.DisposeWebBrowsers(grid);
                                        }
                                    }
                                    if (mainWindow.MainView.IsCadWindowView() && change.ViewContainer.StartsWith("window"))
                                    {
                                        mainWindow.MainView.CloseView(change.ViewContainer);
                                    }
                                    break;
                                case NWidgetChange.ChangeType.CLOSE_DIALOG:
                                        // Three kinds of container are told apart: the shared
                                        // "dialog" container, whose window is hidden by view tag;
                                        // containers the dialog manager knows as non-modal, which
                                        // are closed; and ordinary desktop views, which are closed
                                        // through the main view.
                                        if ("dialog".Equals(change.ViewContainer))
                                        {
                                            mainWindow.DialogViewManager.HideDialogViewWindow(change.ViewTag);
                                        }
                                        else if (mainWindow.DialogViewManager.IsNonModalContainer(change.ViewContainer))
                                        {
                                            mainWindow.DialogViewManager.CloseNonModalWindow(change.ViewContainer);
                                        }
                                        else
                                        {
                                            mainWindow.MainView.CloseView(change.ViewContainer);
                                        }
                                        break;
                                case NWidgetChange.ChangeType.ICON:
                                        // A view that cannot be found for the container is skipped
                                        // silently. The same guard applies to the TEXT and
                                        // SET_VIEW_FOCUS cases below.
                                        var viewicon = mainWindow.MainView.GetView(change.ViewContainer);
                                        if (viewicon != null)
                                        {
                                            viewicon.SetIcon(change.GetValue());
                                        }
                                        break;
                                case NWidgetChange.ChangeType.MOVE_TO_VIEW:
                                    // Moves a view by tag into the view named by the change's
                                    // value, not the container.
                                    mainWindow.MainView.MoveViewToView(change.ViewTag, change.GetValue());
                                    break;
                                case NWidgetChange.ChangeType.TEXT:
                                    var viewtitle = mainWindow.MainView.GetView(change.ViewContainer);
                                    if (viewtitle != null)
                                    {
                                        viewtitle.SetTitle(change.GetValue());
                                    }
                                    break;
                                case NWidgetChange.ChangeType.SET_VIEW_FOCUS:
                                    var viewFocus = mainWindow.MainView.GetView(change.ViewContainer);
                                    if (viewFocus != null)
                                    {
                                        viewFocus.SetFocus();
                                    }
                                    break;
                                case NWidgetChange.ChangeType.SEND_SHOW_COMMAND:
                                    // Runs the open/close command with this view tag in the first
                                    // array and an empty second array.
                                    mainWindow.CommandManager.Run(new OpenCloseViewCommand(mainWindow, new string[] { change.ViewTag }, new string[] { }));
                                    break;
                                case NWidgetChange.ChangeType.STACK:
                                    mainWindow.MainView.StackViews(change.ViewTag);
                                    break;
                                case NWidgetChange.ChangeType.TILE_VERTICALLY:
                                    // TILE_VERTICALLY passes false and TILE_HORIZONTALLY passes
                                    // true as TileView's flag.
                                    mainWindow.MainView.TileView(change.ViewTag, false);
                                    break;
                                case NWidgetChange.ChangeType.TILE_HORIZONTALLY:
                                    mainWindow.MainView.TileView(change.ViewTag, true);
                                    break;
                            }
                        }
                        else
                        {
                            // Any change not handled above is aimed at one control, located from
                            // its path tag, view tag and container. If the lookup returns null,
                            // for example because the widget was never built, the change is
                            // dropped without error.
                            System.Windows.FrameworkElement control = mainWindow.ViewManager.GetLogicalControl(change.PathTag, change.ViewTag, change.ViewContainer);
                            if (control != null)
                            {
                                // Raw value string of the change. Several cases below compare it
                                // with "True" exactly, so any other text counts as false.
                                string value = change.GetValue();

                                ((WidgetPath)control.Tag).IsMute = true;
                                // The control's WidgetPath is marked mute for the whole switch.
                                // The finally block clears the flag even when a handler throws.
                                // The cast assumes every looked-up control carries a WidgetPath in
                                // its Tag.
                                try
                                {
                                    switch (change.GetChangeType())
                                    {
                                        case NWidgetChange.ChangeType.LISTITEMS:
                                        case NWidgetChange.ChangeType.LISTBOX_DELTA:
                                            UpdateListItems(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.BACKGROUND:
                                            UpdateBackground(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.BACKGROUND_IMAGE:
                                            UpdateBackgroundImage(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.EDITABLE:
                                            // Editability is applied by SetWidgetEditable, which
                                            // only acts on text boxes, non-growing text boxes and
                                            // text areas. Other controls are left as they are.
                                            bool editable = value.Equals("True");
                                            SetWidgetEditable(control, editable);
                                            break;
                                        case NWidgetChange.ChangeType.ENABLE:
                                            bool enabled = value.Equals("True");
                                            FrameworkElement toEnable = control;

                                            //
                                            // Sets the state of the ribbontab to be used later
                                            // when the tab is dynamically added into the ribbon.
                                            //
                                            mainWindow.UpdateRibbonTabEnableMap(toEnable, enabled);

                                            // Quick-access menu items are recognised by a name
                                            // prefix built from the WIDGET context type
                                            // followed by "quickmenu". Their enabled state is
                                            // routed through the main view instead of being set
                                            // directly.
                                            if (toEnable.Name != null 
                                                && toEnable.Name.StartsWith(NAction.ActionContextType.WIDGET.ToString() + "quickmenu"))
                                            {
                                                mainWindow.MainView.SetQuickAccessMenuItemEnable(toEnable, enabled);
                                            }
                                            else
                                            {
                                                // A TextBox nested inside an ExpressionCompletionBox
                                                // is not enabled on its own. The enclosing
                                                // completion box is enabled instead, so its other
                                                // parts follow the same state.
                                                if (toEnable is TextBox)
                                                {
                                                    Controls.ExpressionCompletionBox parent = WidgetUtil.GetParentOfType<Controls.ExpressionCompletionBox>(toEnable);
                                                    if (parent != null)
                                                    { 
                                                        toEnable = parent;
                                                    }
                                                }
                                                toEnable.IsEnabled = enabled;
                                                // Besides IsEnabled, the requested state is also
                                                // stored in an attached property on the same
                                                // element.
                                                AttachedProperties.SetWidgetSetEnabledState(toEnable, enabled);
                                            }
                                            break;
                                        case NWidgetChange.ChangeType.FOCUS:
                                            // Focusing a control in a view other than the active
                                            // one activates that view and passes the control
                                            // along. The shared "dialog" container, and controls
                                            // in the active view, get focus directly through the
                                            // main window.
                                            if (!mainWindow.MainView.GetActiveView().Equals(change.ViewContainer) && 
                                                !"dialog".Equals(change.ViewContainer))
                                            {
                                                mainWindow.MainView.ActivateView(change.ViewContainer, 
                                                    ViewUtil.ShowViewOperation.EXPLICIT_ACTIVATE, control);
                                            }
                                            else
                                            {
                                                mainWindow.SetFocus(control);
                                            }
                                            if (change.GetWidgetType() == NWidgetChange.WidgetType.TABLE)
                                            {
                                                IxteTia.Controls.Table table = (IxteTia.Controls.Table)control;
                                                // For tables, editing starts at the first two
                                                // entries of ValueIntArray. The array must hold at
                                                // least two values.
                                                table.StartEditing(change.ValueIntArray[0], change.ValueIntArray[1]);
                                            }
                                            break;
                                        case NWidgetChange.ChangeType.FONT:
                                            UpdateFont(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.FOREGROUND:
                                            UpdateForeground(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.ICON:
                                            // The icon can come as a plain name in the value or as
                                            // an NIcon object. UpdateIcon prefers the object when
                                            // both are present.
                                            UpdateIcon(control, value, change.ValueIcon);
                                            break;
                                        case NWidgetChange.ChangeType.LINE_WRAP:
                                            UpdateLineWrap(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.MAX_CHARS:
                                            UpdateMaxChars(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.MENU:
                                            UpdateMenu(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.PRECISION_FORMAT:
                                            UpdatePrecisionFormat(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.BORDER_TEXT:
                                            UpdateCheckBorderText(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.TEXT:
                                            UpdateText(change, control);
                                            break;
                            
                                        case NWidgetChange.ChangeType.TEXT_ALIGNMENT:
                                            AlignText(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.COMPILE_ERRORS:
                                            UpdateCodeAreaSetErrors(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.REFRESH:
                                            UpdateRefresh(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.APPEND:
                                            UpdateAppendText(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.INSERT:
                                            UpdateInsertText(change, control, mainWindow, false);
                                            break;
                                        case NWidgetChange.ChangeType.INSERT_ALWAYS:
                                            UpdateInsertText(change, control, mainWindow, true);
                                            break;
                                        case NWidgetChange.ChangeType.TEXT_ENCLOSE:
                                            UpdateEncloseText(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.TOOLBAR:
                                            UpdateToolBar(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.TOOLITEMS:
                                            // Whether the container is a dialog is decided here
                                            // and passed down, because toolbar items are built
                                            // differently inside dialogs.
                                            UpdateToolItems(change, control, mainWindow.ViewManager.IsDialogContainer(change.ViewContainer));
                                            break;
                                        case NWidgetChange.ChangeType.TOOLTIP:
                                            UpdateToolTip(control, value);
                                            break;
                                        case NWidgetChange.ChangeType.VISIBLE_COLLAPSE:
                                        case NWidgetChange.ChangeType.VISIBLE:
                                        case NWidgetChange.ChangeType.HIDE:
                                            // VISIBLE, VISIBLE_COLLAPSE and HIDE all read a
                                            // "True"/other value. They differ only in how a false
                                            // value hides the element, chosen further down.
                                            bool visible = value.Equals("True");
                                            FrameworkElement element = control;
                                            // As with ENABLE, a TextBox wrapped in an
                                            // ExpressionCompletionBox is shown or hidden through
                                            // the wrapper, so the whole composite appears or
                                            // disappears together.
                                            if (element is TextBox)
                                            {
                                                Controls.ExpressionCompletionBox parent = WidgetUtil.GetParentOfType<Controls.ExpressionCompletionBox>(element);
                                                if (parent != null)
                                                {
                                                    element = parent;
                                                }
                                            }
                                            if (visible)
                                            {
                                                // Showing a contextual ribbon tab that is not yet
                                                // visible, while the ribbon is expanded, first asks
                                                // the main view to allow the next contextual tab
                                                // switch. The cast assumes such a tab's parent is a
                                                // Ribbon.
                                                if (
                                                    (element is CsRibbonTab) &&
                                                    ((CsRibbonTab)element).IsContextualTab && // is Contextual tab and
                                                    !((System.Windows.Controls.Ribbon.Ribbon)element.Parent).IsMinimized && // Ribbon is not minimized and
                                                    element.Visibility != System.Windows.Visibility.Visible) // contextual tab is not currently selected
                                                {
                                                    // Open contextual tab for the next switching, but don't select it.
                                                    mainWindow.MainView.AllowNextContextualTabSwitch();
                                                }

                                                element.Visibility = System.Windows.Visibility.Visible;
                                                // After a ribbon tab becomes visible, the ribbon's
                                                // visible items are counted, along with how many of
                                                // those are enabled.
                                                if ((control is CsRibbonTab) && 
                                                    ((control as CsRibbonTab).Parent is System.Windows.Controls.Ribbon.Ribbon))
                                                {
                                                    System.Windows.Controls.Ribbon.Ribbon ribbon = (control as CsRibbonTab).Parent as System.Windows.Controls.Ribbon.Ribbon;

                                                    int numVisible = 0;
                                                    int numVisibleEnabled = 0;
                                                    for (int i = 0; i < ribbon.Items.Count; i++)
                                                    {
                                                        if (ribbon.Items[i] is FrameworkElement && (ribbon.Items[i] as FrameworkElement).Visibility == System.Windows.Visibility.Visible)
                                                        {
                                                            numVisible++;
                                                            if ((ribbon.Items[i] as FrameworkElement).IsEnabled)
                                                            {
                                                                numVisibleEnabled++;
                                                            }
                                                        }
                                                    }
                                                    
                                                    // The && binds tighter than ||. The tab is selected
                                                    // when it is the only visible item, or when exactly
                                                    // one visible item is enabled and this tab is
                                                    // enabled. Example: tab A is visible but disabled
                                                    // and tabs B and C are hidden; showing enabled tab B
                                                    // gives numVisible 2 and numVisibleEnabled 1, so B
                                                    // is selected.
                                                    if ((numVisible == 1) || (numVisibleEnabled == 1) && control.IsEnabled)
                                                    {
                                                        ribbon.SelectedItem = control;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // HIDE uses Hidden, which keeps the element's layout
                                                // space in WPF. VISIBLE and VISIBLE_COLLAPSE with a
                                                // false value use Collapsed, which frees that space.
                                                element.Visibility = change.GetChangeType() == NWidgetChange.ChangeType.HIDE ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Collapsed;
                                            }
                                            break;
                                        case NWidgetChange.ChangeType.VALUE:
                                            UpdateValue(change, control, value);
                                            break;
                                        case NWidgetChange.ChangeType.SCROLL_TO_END:
                                            UpdateScrollToEnd(control);
                                            break;
                                        case NWidgetChange.ChangeType.SELECT:
                                            UpdateSelect(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.SLIDER_MAX:
                                            // SLIDER_MAX and SLIDER_MIN share one helper. After
                                            // the limit changes, the helper rebuilds the tick
                                            // marks from the new range.
                                            UpdateSliderLimit(change, control, true);
                                            break;
                                        case NWidgetChange.ChangeType.SLIDER_MIN:
                                            UpdateSliderLimit(change, control, false);
                                            break;
                                        case NWidgetChange.ChangeType.SORTING:
                                            UpdateSorting(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.TAB:
                                            // Like TOOLITEMS, tab content is built with knowledge
                                            // of whether it sits in a dialog container.
                                            UpdateTab(change, control, mainWindow.ViewManager.IsDialogContainer(change.ViewContainer));
                                            break;
                                        case NWidgetChange.ChangeType.TITLE:
                                            UpdateTitle(change, control);
                                            break;
                                        
                                        case NWidgetChange.ChangeType.TREE_DELTA:
                                            UpdateTreeDelta(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.TABLE_DELTA:
                                            UpdateTableDelta(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.ADD_ROW:
                                            AddRow(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.SET_ROW:
                                            SetRow(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.REMOVE_ROW:
                                            RemoveRow(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.SCROLL_TO_ROW:
                                            ScrollToRow(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.ADD_COLUMNS:
                                            AddColumns(change, control);
                                            break;
                                        case NWidgetChange.ChangeType.SETURLSTRING:
                                            // The three navigation cases use different paths.
                                            // SETURLSTRING and SETPAGE go through BrowserUtil
                                            // helpers (URI and string content), while SETLOCATION
                                            // calls Navigate on the unwrapped WebBrowser directly.
                                            IxteTia.Util.BrowserUtil.NavigateToURI(unWrapBrowserWidget(control), value);
                                            break;
                                        case NWidgetChange.ChangeType.SETLOCATION:
                                            unWrapBrowserWidget(control).Navigate(value);
                                            break;
                                        case NWidgetChange.ChangeType.SETPAGE:
                                            IxteTia.Util.BrowserUtil.NavigateToStringSafe(unWrapBrowserWidget(control), value);
                                            break;
                                        case NWidgetChange.ChangeType.BACK:
                                            // Back and forward navigation are attempted only when
                                            // the browser reports that history exists in that
                                            // direction. Otherwise the change is ignored.
                                            if (unWrapBrowserWidget(control).CanGoBack)
                                            {
                                                unWrapBrowserWidget(control).GoBack();
                                            }
                                            break;
                                        case NWidgetChange.ChangeType.FORWARD:
                                            if (unWrapBrowserWidget(control).CanGoForward)
                                            {
                                                unWrapBrowserWidget(control).GoForward();
                                            }
                                            break;
                                        case NWidgetChange.ChangeType.COOKIE:
                                            // Cookies are not tied to this control. The whole
                                            // value array is handed to the common browser utility.
                                            global::Util.CommonBrowserUtil.setCookie(change.ValueArray);
                                            break;
                                        case NWidgetChange.ChangeType.URL:
                                            ((CsHyperlink)control).URL = change.GetValue();
                                            break;
                                    }
                                }
                                finally
                                {
                                    ((WidgetPath)control.Tag).IsMute = false;
                                }
                            }
                        }
                    }
                }
            }
            // Applied once after the loop. The current perspective defaults to White when the main
            // view reports none. Entering full-window mode and leaving it take their own paths;
            // any other switch goes straight to SetPerspective.
            if (newPerspective != null)
            {

                PerspectiveUtil.PerspectiveType newPerspectiveType = PerspectiveUtil.PerspectiveType.White;
                if (mainWindow.MainView.GetPerspective() != null)
                {
                    newPerspectiveType = (PerspectiveUtil.PerspectiveType)mainWindow.MainView.GetPerspective();
                }
                if (newPerspective == PerspectiveUtil.PerspectiveType.fullwindow)
                {
                    mainWindow.EnterFullWindowMode();
                }
                else if (newPerspectiveType == PerspectiveUtil.PerspectiveType.fullwindow)
                {
                    mainWindow.LeaveFullWindowMode(newPerspective);
                }
                else
                {
                    mainWindow.MainView.SetPerspective(newPerspective);
                }

                // Temporary views are closed only as part of a perspective change in the same
                // batch, after the new perspective has been set.
                if (closeTempViews)
                {
                    this.closeTemporaryViews(); 
                }
            }

            // The flag set in the loop is checked last, so the desktop reset follows every other
            // change of the batch.
            if (resetDesktop)
            {
                mainWindow.MainView.ResetDesktop();
            }
        }

        /// <summary>
        /// Only TextArea controls are affected. Wrapping is set on the inner TextAreaBox, and any
        /// other control type is ignored.
        /// </summary>
        private void UpdateLineWrap(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            bool value = change.GetValue().Equals("True");
            TextArea area = control as TextArea;
            if (area != null)
            {
                TextBox box = area.TextAreaBox;
                box.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap;
            }
        }

        /// <summary>
        /// Read-only state is applied to the actual TextBox. For a NonGrowingTextBox that is its
        /// TextField, and for a TextArea its TextAreaBox. The parent of a text box is laid out
        /// again right after the change. Controls of other types are left unchanged.
        /// </summary>
        private void SetWidgetEditable(System.Windows.FrameworkElement control, bool editable)
        {
            if ((control is TextBox) || (control is NonGrowingTextBox))
            {
                TextBox tf = control as TextBox;
                if (tf == null)
                { 
                    NonGrowingTextBox ngtb = control as NonGrowingTextBox;
                    if (ngtb != null)
                    {
                        tf = ngtb.TextField;
                    }
                }
                if (tf != null)
                {
                    tf.IsReadOnly = !editable;
                    ((FrameworkElement)control.Parent).UpdateLayout();
                }
            } 
            else if (control is TextArea)
            {
                TextArea ta = control as TextArea;
                TextBox box = ta.TextAreaBox;
                box.IsReadOnly = !editable;
                box.IsReadOnlyCaretVisible = ta.IsReadOnly;
                // Undo on the inner box follows its read-only state as set just above.
                box.IsUndoEnabled = box.IsReadOnly; 
            }
        }

        /// <summary>
        /// Browser widgets are either a WebBrowser itself or a Panel whose first child is the
        /// WebBrowser. Any other shape makes the casts throw.
        /// </summary>
        private static System.Windows.Controls.WebBrowser unWrapBrowserWidget(System.Windows.FrameworkElement control)
        {
            WebBrowser browser = control as WebBrowser;
            if (browser == null)
            {
                browser = (WebBrowser)((Panel)control).Children[0];
            }
            return browser;
        }

        /// <summary>
        /// The control must be an ExpressionTreeFilterView, or the cast throws. The REFRESH change
        /// only rebuilds its menu.
        /// </summary>
        private void UpdateRefresh(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            ((ExpressionTreeFilterView)control).RefreshMenu();
        }

        /// <summary>
        /// Gathers the temporary-view tags of every perspective definition into one set, so a tag
        /// shared by several perspectives is handled once. The "testrunner" tag is excluded. Every
        /// open view whose tag starts with one of the remaining tags is then closed by its
        /// container tag.
        /// </summary>
        private void closeTemporaryViews()
        {
            HashSet<string> tempViews = new HashSet<string>();
            foreach (PerspectiveDefinition perspective in mainWindow.MainView.GetPerspectiveDefinitionContainer().
                PerspectiveDefinition.Values)
            {
                tempViews.UnionWith(perspective.TemporaryViews.Keys);
            }
            tempViews.Remove("testrunner");
            foreach (string viewTag in tempViews)
            {
                foreach (IDesktopView view in mainWindow.MainView.GetViewsStartingWith(viewTag))
                {
                    mainWindow.MainView.CloseView(view.GetViewContainerTag());
                }
            }
        }

        /// <summary>
        /// Builds a converter bound to the target view, container, view tag and dialog flag. It
        /// adds the tab carried by the change to the TabPane, which the cast requires the control
        /// to be.
        /// </summary>
        private void UpdateTab(NWidgetChange change, System.Windows.FrameworkElement control, bool inDialogBox)
        {
            TabPane tbx = (TabPane)control;
            NWidgetToWpf widgetConverter = new NWidgetToWpf(mainWindow, mainWindow.MainView.GetView(change.ViewContainer), change.ViewContainer, change.ViewTag, inDialogBox);
            widgetConverter.AddTabToTabbedPane(tbx, change.Tab);
        }

        /// <summary>
        /// Title changes are routed by widget type. Other widget types are ignored.
        /// </summary>
        private void UpdateTitle(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            switch (change.GetWidgetType())
            {
                case NWidgetChange.WidgetType.TABBEDPANE:
                    TabPane tabControl = (TabPane)control;
                    foreach (TabItem item in tabControl.Items)
                    {
                        // Tabs are matched on their widget tag against ValueArray[0], and the
                        // header text is taken from ValueArray[1]. Only headers that are
                        // TextBlocks are updated, and every matching tab is changed.
                        if (((WidgetPath)(item).Tag).WidgetTag == change.ValueArray[0])
                        {
                            if (item.Header is TextBlock)
                            {
                                ((TextBlock)(item).Header).Text = change.ValueArray[1];
                            }
                        }
                    }
                    break;

                case NWidgetChange.WidgetType.TAB:
                    BorderPanel IBP =  control as BorderPanel;
                    if (IBP != null)
                    {
                        string content = change.GetValue();
                        if (content.Length > 0)
                        {
                            // In WPF label content a single underscore marks an access key.
                            // Doubling each one makes it display literally; for example
                            // "Load_Data" becomes "Load__Data" and shows as "Load_Data".
                            content = content.Replace("_", "__");
                        }
                        IBP.LabelContent = content;
                    }
                    break;

                case NWidgetChange.WidgetType.SECTION:
                    Section IS = control as Section;
                    if (IS != null)
                    {
                        IS.SectionLabel.Text = change.GetValue();
                    }
                    break;
            }
        }

        /// <summary>
        /// The table's DataContext must be its TableModel. The grid is muted while the model
        /// applies the deltas, and the finally block unmutes it even if applying fails.
        /// </summary>
        private static void UpdateTableDelta(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            IxteTia.Controls.Table table = (IxteTia.Controls.Table)control;
            IxteTia.Controls.TableModel tableModel = (IxteTia.Controls.TableModel)table.DataContext;
            table.TableGrid.IsMute = true;
            try
            {
                tableModel.ApplyChanges(table, change.TableDeltas);
            }
            finally
            {
                table.TableGrid.IsMute = false;
            }
        }

        /// <summary>
        /// Tree deltas are handed to the MultiTreeViewModel set as the tree's DataContext. Unlike
        /// the table case, no muting happens here.
        /// </summary>
        private static void UpdateTreeDelta(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            MultiTreeView treeView = (MultiTreeView)control;
            MultiTreeViewModel treeViewModel = (MultiTreeViewModel)treeView.DataContext;
            treeViewModel.ApplyChanges(change.TreeChange);
        }

        /// <summary>
        /// Shows exactly the SimpleToolBar whose Name equals the widget name derived from the
        /// value, and collapses every other SimpleToolBar in the panel. Children of other types
        /// keep their visibility.
        /// </summary>
        private static void UpdateToolBar(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            StackPanel sp = (StackPanel)control;
            foreach (UIElement element in sp.Children)
            {
                SimpleToolBar tb = element as SimpleToolBar;
                if (tb != null)
                {
                    if (tb.Name == WidgetUtil.GetWidgetName(change.GetValue()))
                    {
                        tb.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        tb.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// The ribbon quick access toolbar is rebuilt by the main view from the menu. Any other
        /// control must be a SimpleToolBar, which is refilled by a converter created without a
        /// view.
        /// </summary>
        private void UpdateToolItems(NWidgetChange change, System.Windows.FrameworkElement control, bool inDialogBox)
        {
            NMenu menu = change.Toolbar;
            if (control is System.Windows.Controls.Ribbon.RibbonQuickAccessToolBar)
            {
                mainWindow.MainView.UpdateRibbonQuickAccessToolbar(menu);
            }
            else
            {
                IxteTia.Controls.SimpleToolBar toolBar = (IxteTia.Controls.SimpleToolBar)control;
                NWidgetToWpf genComp = new NWidgetToWpf(mainWindow, null, change.ViewContainer, change.ViewTag, inDialogBox);
                genComp.FillToolbar(toolBar, menu);
            }
        }

        /// <summary>
        /// Selection is routed by widget type. Each branch uses the selection mechanism native to
        /// its control, and other widget types are ignored.
        /// </summary>
        private void UpdateSelect(NWidgetChange change, System.Windows.FrameworkElement control)

        {
            switch (change.GetWidgetType())
            {
                case NWidgetChange.WidgetType.TABBEDPANE:
                    TabPane shc = control as TabPane;
                    if (shc != null)
                    {
                        foreach (TabItem item in shc.Items)
                        {
                            if (((WidgetPath)item.Tag).PathTag == change.GetValue())
                            {
                                // Selection is changed only when it differs.
                                // ProcessingChangeFromServer is raised first, so the TabPane can
                                // tell this selection change apart from one made by the user.
                                if (shc.SelectedItem != item)
                                {
                                    shc.ProcessingChangeFromServer = true;
                                    shc.SelectedItem = item;
                                }
                            }
                        }
                    }
                    break;

                case NWidgetChange.WidgetType.OUTLINE:
                    IxteTia.Controls.MultiTreeView treeView = (IxteTia.Controls.MultiTreeView)control;
                    IxteTia.Controls.MultiTreeViewModel treeViewModel = (IxteTia.Controls.MultiTreeViewModel)treeView.DataContext;
                    // The model is muted only for the SetSelection call, and the finally block
                    // clears the flag even if selection throws.
                    treeViewModel.Mute = true;
                    try
                    {
                        treeViewModel.SetSelection(change.ValueArray, true);
                    }
                    finally
                    {
                        treeViewModel.Mute = false;
                    }
                    break;

                case NWidgetChange.WidgetType.PUSH_BUTTON:
                    // Checked state of a push button is applied to whichever of four control kinds
                    // it was built as. For any other kind the change has no effect.
                    if (control is ToolBarButton)
                    {
                        ToolBarButton tbtn = control as ToolBarButton;
                        tbtn.IsChecked = change.GetValue().Equals("True");
                    }
                    else if (control is System.Windows.Controls.Ribbon.RibbonToggleButton)
                    {
                        System.Windows.Controls.Ribbon.RibbonToggleButton tbtn = control as System.Windows.Controls.Ribbon.RibbonToggleButton;
                        tbtn.IsChecked = change.GetValue().Equals("True");
                    }
                    else if (control is System.Windows.Controls.Ribbon.RibbonSplitButton)
                    {
                        System.Windows.Controls.Ribbon.RibbonSplitButton sbtn = control as System.Windows.Controls.Ribbon.RibbonSplitButton;
                        sbtn.IsChecked = change.GetValue().Equals("True");
                    }
                    else if (control is System.Windows.Controls.MenuItem)
                    {
                        System.Windows.Controls.MenuItem menuItem = control as System.Windows.Controls.MenuItem;
                        menuItem.IsChecked = change.GetValue().Equals("True");
                    }
                    break;

                case NWidgetChange.WidgetType.TAB:
                    // Tab selection is only acted on for the "maincoretoolbar" view, where the
                    // ribbon tab with the change's tag is selected.
                    if ("maincoretoolbar" == change.ViewTag)
                    {
                        mainWindow.MainView.SelectRibbonTab(change.Tag);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets one end of the range, then rebuilds ticks at every whole step strictly inside it.
        /// Example: Minimum 0 and Maximum 4 give ticks 1, 2 and 3. If Maximum is at most Minimum+1,
        /// the tick collection is empty. Non-slider controls are ignored.
        /// </summary>
        private static void UpdateSliderLimit(NWidgetChange change, System.Windows.FrameworkElement control, bool isMax)
        {
            Slider slider = control as Slider;
            if (slider != null)
            {
                if (isMax)
                {
                    slider.Maximum = change.ValueInt;
                }
                else
                {
                    slider.Minimum = change.ValueInt;
                }
                DoubleCollection ticks = new DoubleCollection();
                for (double i = slider.Minimum + 1; i < slider.Maximum; i++)
                {
                    ticks.Add(i);
                }
                slider.Ticks = ticks;
            }
        }

        /// <summary>
        /// Marks the column at ValueInt as the sorted one. Controls other than Table are ignored.
        /// </summary>
        private static void UpdateSorting(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            Controls.Table tbl = control as Controls.Table;
            if (tbl != null)
            {
                tbl.SetSortedColumn(change.ValueInt);
            }
        }

        /// <summary>
        /// Public because other code, for example UpdateText here, sets tooltips through it. An
        /// existing ToolTip object is reused, or a new one is attached. Ribbon tooltips receive the
        /// text as their Title, other tooltips as Content. Tooltips are shown on disabled controls
        /// too.
        /// </summary>
        public static void UpdateToolTip(System.Windows.FrameworkElement control, string value)
        {
            ToolTip tt = control.ToolTip as ToolTip;
            if (tt == null)
            {
                tt = new ToolTip();
                control.ToolTip = tt;
            }
            ToolBarButton tbtn = control as ToolBarButton;
            if (tbtn != null)
            {
                // A toolbar button that shows text, because it has no icon or text is forced, gets
                // no tooltip repeating that same text. A value equal to the button text becomes
                // null.
                if ((tbtn.Icon == null) || (tbtn.ForceText))
                {
                    if (string.Equals(value, tbtn.Text))
                    {
                        value = null;
                    }
                }
            }

            if (tt is System.Windows.Controls.Ribbon.RibbonToolTip)
            {
                (tt as System.Windows.Controls.Ribbon.RibbonToolTip).Title = value;
            }
            else
            {
                tt.Content = value;
            }

            ToolTipService.SetShowOnDisabled(control, true);
        }

        /// <summary>
        /// The control must implement ICodeArea. The error matrix from the change is passed on
        /// unchanged.
        /// </summary>
        private static void UpdateCodeAreaSetErrors(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            ICodeArea codeArea = (ICodeArea)control;
            codeArea.SetErrors(change.ValueMatrix);
        }

        /// <summary>
        /// Text is written to the property that each control kind displays: Label, Header, Text,
        /// Content, LinkText or Equation. Branch order matters, because the first match wins.
        /// RibbonApplicationMenuItem is a MenuItem, and RibbonButton and RibbonToggleButton derive
        /// from ButtonBase, so they are tested before those base types. Unlisted control types are
        /// ignored.
        /// </summary>
        private static void UpdateText(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            if (control is ToolBarButton)
            {
                ToolBarButton tbtn = (ToolBarButton)control;
                // Menu-type toolbar buttons also get the text as their tooltip. The visible text
                // is replaced only when the button shows text at all.
                if (tbtn.ButtonType == ToolBarButton.Type.Menu)
                {
                    UpdateToolTip(tbtn, change.GetValue());
                }

                if ((tbtn.Icon == null) || (tbtn.ForceText))
                {
                    tbtn.Text = change.GetValue();
                }
            }
            else if (control is System.Windows.Controls.Ribbon.RibbonApplicationMenuItem)
            {
                System.Windows.Controls.Ribbon.RibbonApplicationMenuItem menuItem = control as System.Windows.Controls.Ribbon.RibbonApplicationMenuItem;
                // A TextBlock header keeps its element and only its text changes. Any other header
                // is replaced by the plain string.
                if (menuItem.Header is TextBlock)
                {
                    ((TextBlock)menuItem.Header).Text = change.GetValue();
                }
                else
                {
                    menuItem.Header = change.GetValue();
                }
            }
            else if (control is System.Windows.Controls.Ribbon.RibbonMenuButton)
            {
                System.Windows.Controls.Ribbon.RibbonMenuButton ribbonMenuButton = control as System.Windows.Controls.Ribbon.RibbonMenuButton;
                ribbonMenuButton.Label = change.GetValue();
            }
            else if (control is System.Windows.Controls.Ribbon.RibbonToggleButton)
            {
                System.Windows.Controls.Ribbon.RibbonToggleButton ribbonToggleButton = control as System.Windows.Controls.Ribbon.RibbonToggleButton;
                ribbonToggleButton.Label = change.GetValue();
            }
            else if (control is System.Windows.Controls.Ribbon.RibbonGroup)
            {
                System.Windows.Controls.Ribbon.RibbonGroup ribbonMenuButton = control as System.Windows.Controls.Ribbon.RibbonGroup;
                ribbonMenuButton.Header = change.GetValue();
            }
            else if (control is IxteTia.CsRibbonTab)
            {
                IxteTia.CsRibbonTab tab = control as IxteTia.CsRibbonTab;
                tab.Header = change.GetValue();
            }
            else if (control is RibbonToolBarButton)
            {
                RibbonToolBarButton btn = control as RibbonToolBarButton;
                btn.Text = change.GetValue();
            }
            else if (control is System.Windows.Controls.MenuItem)
            {
                System.Windows.Controls.MenuItem menuItem = control as System.Windows.Controls.MenuItem;
                menuItem.Header = change.GetValue();
            }
            else if (control is System.Windows.Controls.Ribbon.RibbonButton)
            {
                System.Windows.Controls.Ribbon.RibbonButton button = control as System.Windows.Controls.Ribbon.RibbonButton;
                button.Label = change.GetValue();
            }
            else if (control is ButtonBase)
            {
                ButtonBase b = control as ButtonBase;
                b.Content = change.GetValue();
            }
            else if (control is CsHyperlink)
            {
                CsHyperlink cl = control as CsHyperlink;
                cl.LinkText = change.GetValue();
            }
            else if (control is TextBlock)
            {
                TextBlock tb = control as TextBlock;
                tb.Text = change.GetValue();
            }
            else if (control is Divider)
            {
                Divider divider = control as Divider;
                divider.Text = change.GetValue();
            }
            else if (control is EquationLabel)
            {
                EquationLabel el = control as EquationLabel;
                el.Equation = change.GetValue();
            }
        }

        /// <summary>
        /// Alignment is converted from the integer in ValueInt by TextAlignmentHelper. It is
        /// applied to a TextBox directly or to a TextArea's inner box, and other controls are
        /// ignored.
        /// </summary>
        private static void AlignText(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            if (control is TextBox)
            {
                ((TextBox)control).TextAlignment = TextAlignmentHelper.getAlignment(change.ValueInt);
            }
            else if (control is TextArea)
            {
                TextArea area = (TextArea)control;
                TextBox box = area.TextAreaBox;
                box.TextAlignment = TextAlignmentHelper.getAlignment(change.ValueInt);
            }
        }

        /// <summary>
        /// Sets the content of the check box in a CheckBorderPanel. Other controls are ignored.
        /// </summary>
        private static void UpdateCheckBorderText(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            CheckBorderPanel cbr = control as CheckBorderPanel;
            if (cbr != null)
            {
                cbr.CheckBoxContent = change.GetValue();
            }
        }

        /// <summary>
        /// Appends text to a TextArea and caps its length when MaxCharacters is positive. The step
        /// is timed and logged with a description of the mode and delta length. The timer is
        /// stopped and logged even when the control is not a TextArea.
        /// </summary>
        private static void UpdateAppendText(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            TimerGroup timerGroup = new TimerGroup("UpdateAppendText");

            TextArea area = control as TextArea;
            if (area != null)
            {
                TextBox box = area.TextAreaBox;

                int maxChars = area.MaxCharacters;
                string valToAdd = change.GetValue();
                if (maxChars > 0)
                {
                    // Incoming text longer than the cap replaces the whole content: the current
                    // text is cleared and only the tail of the new text is kept.
                    if (valToAdd.Count() > maxChars)
                    {
                        valToAdd = valToAdd.Substring(valToAdd.Count() - maxChars - 1);
                        area.TextAreaBox.Text = "";
                    }
                    else
                    {
                        // Existing text already over the cap is trimmed from the front by 10% of
                        // the cap plus the incoming length. If that would remove everything, only
                        // 10% of the cap is removed. Example: cap 100, current length 120,
                        // incoming 15 gives cutOff 10+15=25, so 95 characters remain and appending
                        // gives 110.
                        int oldLength = area.TextAreaBox.Text.Count();
                        if (oldLength > maxChars)
                        {
                            int cutOff = (int)(0.1 * maxChars) + valToAdd.Count();
                            if (cutOff >= oldLength)
                            {
                                cutOff = (int)(maxChars * 0.1);
                            }
                            string oldText1 = area.TextAreaBox.Text;
                            area.TextAreaBox.Text = oldText1.Substring(cutOff);
                        }
                    }
                }
                // Read-only areas are appended to without taking focus. Editable ones are focused,
                // appended to and have the caret moved to the end.
                if (area.IsReadOnly)
                {
                    timerGroup.Description = "ReadOnly";
                    area.TextAreaBox.AppendText(valToAdd);
                    timerGroup.Description += ", DeltaLen=" + valToAdd.Length;
                }
                else
                {
                    box.Focus();
                    box.AppendText(valToAdd);
                    box.SelectionStart = box.Text.Length;
                    timerGroup.Description = "DeltaLen=" + valToAdd.Length;
                }
                // PreviousValue records the text as it stands after the append, the same as after
                // VALUE and INSERT updates.
                area.PreviousValue = area.TextAreaBox.Text;                        
            }
  
            timerGroup.Stop();
            TimerUtil.GetInstance().UpdateLog(timerGroup, "\n");
        }

        /// <summary>
        /// Only TextArea controls store a character cap. UpdateAppendText enforces it when it is
        /// positive, and zero or below means no cap.
        /// </summary>
        private static void UpdateMaxChars(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            TextArea TA = control as TextArea;
            if (TA != null)
            {
                TA.MaxCharacters = change.ValueInt;
            }
        }

        /// <summary>
        /// Inserts the value at the caret in plain text controls, replacing any selection. Tables
        /// and styled text areas get the text through their own InsertText. Only the Table variant
        /// receives the insertAlways flag.
        /// </summary>
        private static void UpdateInsertText(NWidgetChange change, System.Windows.FrameworkElement control,
            MainWindow mainWindow, bool insertAlways)
        {
            if ((control is TextBox) || (control is TextArea) || (control is NonGrowingTextBox))
            {
                // TextArea and NonGrowingTextBox wrap the real TextBox, so edits go to the inner
                // box. A bare TextBox is used as is.
                FrameworkElement c = control is TextArea ? ((TextArea)control).TextAreaBox : 
                    (control is NonGrowingTextBox ? ((NonGrowingTextBox)control).TextField : control);
                TextBox textBox = (TextBox)c;

                // Records the control's full path tag on the window as the last text field used,
                // before the text is changed.
                mainWindow.LastTextFieldMouseDown = IxteTia.Controls.WidgetUtil.GetWidgetFullPathTag(control);

                textBox.Focus();
                // Works on the string: the selected range is removed, then the value is inserted
                // at the old caret. Example: "abcdef" with selection start 2 and length 2 becomes
                // "abef", then inserting "XY" gives "abXYef" with the caret at 4.
                int caretbefore = textBox.SelectionStart;
                string newString = textBox.Text;
                newString = newString.Remove(caretbefore, textBox.SelectionLength);

                newString = newString.Insert(caretbefore, change.GetValue());

                textBox.Text = newString;
                
                textBox.SelectionStart = caretbefore + change.GetValue().Length;
                if (control is TextArea)
                {
                    ((TextArea)control).PreviousValue = textBox.Text;
                }
            }
            else if (control is Table)
            {
                Table tab = (Table)control;

                tab.InsertText(change.GetValue(), insertAlways);
            }
            else if (control is StyledTextArea)
            {
                StyledTextArea sta = (StyledTextArea)control;
                sta.InsertText(change.GetValue());
            }
        }

        /// <summary>
        /// Encloses the selection of a StyledTextArea between ValueArray[0] and ValueArray[1].
        /// Other controls are ignored.
        /// </summary>
        private static void UpdateEncloseText(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            if (control is StyledTextArea)
            {
                StyledTextArea sta = control as StyledTextArea;
                sta.EncloseText(change.ValueArray[0], change.ValueArray[1]);
            }
        }

        /// <summary>
        /// Scrolls a TextArea to its last line. Other control types are ignored.
        /// </summary>
        private static void UpdateScrollToEnd(System.Windows.FrameworkElement control)
        {
            if (control is TextArea)
            {
                TextArea area = control as TextArea;
                area.ScrollToLastLine();
            }
        }

        /// <summary>
        /// Asks the bridge synchronously for the context menu at this path, with the value as
        /// argument. If a menu comes back, it is built into the control's existing ContextMenu,
        /// which must not be null, and opened only when WidgetUtil reports that it was set.
        /// </summary>
        private void UpdateMenu(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            BridgeCommand getWidgetCmd = new GetContextMenuCommand(mainWindow,
                change.PathTag, change.GetValue(), null, change.ViewTag);
            Rennetor.NData.CommandAnswer result = mainWindow.CommandManager.RunAndWait(getWidgetCmd);
            if (result.Menu != null)
            {
                bool contextMenuWasSet = WidgetUtil.GetContextMenu(mainWindow, control.ContextMenu, result.Menu, change.ViewTag);
                control.ContextMenu.IsOpen = contextMenuWasSet;
            }
        }

        /// <summary>
        /// The icon name is taken from the NIcon when one is given. Otherwise an NIcon is made from
        /// the value, so both forms are available below. Ribbon button, toggle and application menu
        /// types are excluded from the generic branches and fall through to the main view's ribbon
        /// icon update.
        /// </summary>
        private void UpdateIcon(System.Windows.FrameworkElement control, string value, NIcon newIcon)
        {
            if (newIcon != null)
            {
                value = newIcon.Name;
            }
            else
            {
                newIcon = new NIcon { Name = value };
            }
            if (control is ToolBarButton)
            {
                ToolBarButton tbtn = (ToolBarButton)control;
                // Removing the icon (empty name) from a button that had one brings back its
                // tooltip text as the button text, so the button does not end up blank.
                if ((tbtn.Icon != null) && (newIcon.Name == "") && 
                    (tbtn.ToolTip is System.Windows.Controls.ToolTip) && 
                    ((tbtn.ToolTip as System.Windows.Controls.ToolTip).Content is String))
                {
                    tbtn.Text = (tbtn.ToolTip as System.Windows.Controls.ToolTip).Content as string;
                }
                BitmapSource bs = WidgetUtil.GetImageSource(newIcon);
                tbtn.Icon = bs;

                // Once a non-empty icon is shown, the text is cleared unless the button is forced
                // to show text.
                if ((newIcon != null) && (newIcon.Name != "") && (!tbtn.ForceText))
                {
                    tbtn.Text = "";
                }
            }
            else if (control is System.Windows.Controls.Label)
            {
                System.Windows.Controls.Label picLabel = (System.Windows.Controls.Label)control;
                // Label images are loaded at their own size (-1). The Image element is reused if
                // present and sized to the bitmap's pixel size. It is set to NaN, meaning
                // automatic size, when no bitmap could be loaded.
                BitmapImage panelImage = WidgetUtil.GetImageSource(value, -1);
                Image img;
                if (picLabel.Content is Image)
                {
                    img = (Image)picLabel.Content;
                }
                else
                {
                    img = new Image();
                    picLabel.Content = img;
                }
                if (panelImage != null)
                {
                    img.Width = panelImage.PixelWidth;
                    img.Height = panelImage.PixelHeight;
                }
                else
                {
                    img.Width = double.NaN;
                    img.Height = double.NaN;
                }
                img.Source = panelImage;
            }
            else if ((control is System.Windows.Controls.Button) && !(control is ToggleButton) && !(control is System.Windows.Controls.Ribbon.RibbonButton))
            {
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)control;
                // Big buttons keep their large icon in an attached property. Small buttons get an
                // image as their content, from a helper whose name suggests a variant that
                // reflects the disabled state.
                if (((WidgetPath)button.Tag).BigButton)
                {
                    Controls.AttachedProperties.SetIcon(button, 
                        WidgetUtil.GetLargeImageSource(value));
                }
                else
                {
                    button.Content = WidgetUtil.GetDisablableImage(value);
                }
            }
            else if ((control is ToggleButton) && !(control is System.Windows.Controls.Ribbon.RibbonToggleButton))
            {
                ToggleButton button = (ToggleButton)control;
                if (((WidgetPath)button.Tag).BigButton)
                {
                    Controls.AttachedProperties.SetIcon(button, 
                        WidgetUtil.GetLargeImageSource(value));
                }
                else
                {
                    button.Content = WidgetUtil.GetDisablableImage(value);
                }
            }
            else if ((control is System.Windows.Controls.MenuItem) && !(control is System.Windows.Controls.Ribbon.RibbonApplicationMenuItem))
            {
                System.Windows.Controls.MenuItem menuItem = control as System.Windows.Controls.MenuItem;
                Image img;
                if (menuItem.Icon is Image)
                {
                    img = (Image)menuItem.Icon;
                }
                else
                {
                    img = new Image();
                    menuItem.Icon = img;
                }
                // Menu item icons are requested at 16, and sizing follows the same
                // pixel-size-or-NaN rule as labels.
                BitmapImage src = WidgetUtil.GetImageSource(value, 16);
                if (src != null)
                {
                    img.Width = src.PixelWidth;
                    img.Height = src.PixelHeight;
                }
                else
                {
                    img.Width = double.NaN;
                    img.Height = double.NaN;
                }
                img.Source = src;
            }
            else
            {
                mainWindow.MainView.UpdateRibbonIcon(control, value);
            }
        }

        /// <summary>
        /// The colour is resolved through NWidgetToWpf and applied to whatever displays the text.
        /// Branch order matters: TextArea and Section are tested before the generic Control branch.
        /// TextBlock is not a Control, so it has its own branch.
        /// </summary>
        private void UpdateForeground(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            if (NWidgetChange.WidgetType.DISPLAYTABLE == change.GetWidgetType())
            {                
                IxteTia.Controls.Table t = (IxteTia.Controls.Table)control;
                // Display tables colour a single cell. ValueIntArray[0] selects the row and [1]
                // the column of the model. The grid is laid out first.
                t.TableGrid.UpdateLayout();
                IxteTia.Controls.TableModel model = (IxteTia.Controls.TableModel)t.DataContext;
                model.Rows.ElementAt(change.ValueIntArray[0]).Data.ElementAt(change.ValueIntArray[1]).Foreground = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
            }
            else if (control is EquationLabel)
            {
                ((EquationLabel)control).Color = NWidgetToWpf.GetColor(change.ValueColor);
            }
            else if (control is TextArea)
            {
                TextArea textArea = control as TextArea;
                textArea.Foreground = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
                // The inner box copies the area's new brush, because the text is drawn by the
                // inner box.
                textArea.TextAreaBox.Foreground = ((TextArea)control).Foreground;
            }
            else if (control is Section)
            {              
                Section section = control as Section;
                section.SectionLabel.Foreground = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
            }
            else if (control is Control)
            {
                ((Control)control).Foreground = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
            }
            else if (control is TextBlock)
            {
                TextBlock tb = control as TextBlock;
                tb.Foreground = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
            }
        }

        /// <summary>
        /// Before a new colour replaces the background, the control's stored background image info
        /// is read. If there was one, the image is applied again on top of the new colour, so a
        /// colour change does not remove an existing background image.
        /// </summary>
        private void UpdateBackground(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            Control cc = control as Control;
            NWidgetToWpf.BgImageInfoHolder.BgImageInfo imgInfo = null;
            if (cc is NonGrowingTextBox)
            {
                imgInfo = NWidgetToWpf.BgImageInfoHolder.GetBgImageInfo(control);
                ((NonGrowingTextBox)cc).TextField.Background = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
            }
            else if (cc != null)
            {
                imgInfo = NWidgetToWpf.BgImageInfoHolder.GetBgImageInfo(control);
                cc.Background = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
            }
            else if (control is TextBlock)
            {
                ((TextBlock)control).Background = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
            }
            else if (control is Panel)
            {
                Panel panel = (Panel)control;
                imgInfo = NWidgetToWpf.BgImageInfoHolder.GetBgImageInfo(control);
                panel.Background = NWidgetToWpf.GetColorBrush(mainWindow, change.ValueColor);
                // A Panel whose visual parent is a Grid tagged with a path ending in
                // "_bgFromChild" passes the same colour up to that Grid. The recursion continues
                // while such tagged Grids follow each other.
                DependencyObject parent = VisualTreeHelper.GetParent(control);
                if (parent is System.Windows.Controls.Grid)
                {
                    object container = ((System.Windows.Controls.Grid)parent).Tag;
                    if (container is WidgetPath && ((WidgetPath)container).PathTag.EndsWith("_bgFromChild"))
                    {
                        UpdateBackground(change, (FrameworkElement)parent);
                    }
                }
            }
            if (imgInfo != null)
            {
                UpdateBackgroundImage(control, imgInfo.bgImage, imgInfo.horMode, imgInfo.verMode);
            }
        }

        /// <summary>
        /// ValueArray must hold the image, the horizontal mode and the vertical mode, in that
        /// order.
        /// </summary>
        private void UpdateBackgroundImage(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            string bgImage = change.ValueArray[0];
            string horMode = change.ValueArray[1];
            string verMode = change.ValueArray[2];
            UpdateBackgroundImage(control, bgImage, horMode, verMode);
        }

        /// <summary>
        /// Stores the image info on the control first, so a later colour change can apply it again.
        /// The painted element is then found: a BorderPanel's content, or an UntitledBorderPanel's
        /// border child, and inside a ScrollViewer its content.
        /// </summary>
        private void UpdateBackgroundImage(System.Windows.FrameworkElement control, string bgImage, string horModeStr, string verModeStr)
        {
            NWidgetToWpf.BgImageInfoHolder.SetBgImageInfo(control, bgImage, horModeStr, verModeStr);

            BgImageHorizontalMode horMode = NAbstractContainer.GetBgImgHorizontalMode(horModeStr);
            BgImageVerticalMode verMode = NAbstractContainer.GetBgImgVerticalMode(verModeStr);
            FrameworkElement panel = control;
            if (panel is BorderPanel)
            {
                panel = (FrameworkElement)((BorderPanel)control).PanelContent;
            }
            else if (panel is UntitledBorderPanel)
            {
                panel = (FrameworkElement)((UntitledBorderPanel)control).PanelBorder.Child;
            }

            if (panel is ScrollViewer)
            {
                panel = (FrameworkElement)((ScrollViewer)panel).Content;
            }

            Brush oldBg = null;
            if (panel is Panel)
            {
                oldBg = ((Panel)panel).Background;
            }
            else if (panel is Control)
            {
                oldBg = ((Control)panel).Background;
            }

            Brush bgColor = null;
            // An old VisualBrush over a Grid is how a combined image and colour background is
            // recognised here. The Grid's background is kept as the colour underneath the new
            // image.
            if (oldBg is VisualBrush)
            {
                System.Windows.Media.Visual visual = ((VisualBrush)oldBg).Visual;
                if (visual is System.Windows.Controls.Grid)
                {
                    bgColor = ((System.Windows.Controls.Grid)visual).Background;
                }
            }
            
            if (panel is Panel)
            {
                // With an image, the brush is built from image, colour and modes. Without one, the
                // background becomes the recovered colour, which is null if the old brush was not
                // such a VisualBrush.
                if (bgImage != null)
                {
                    WidgetUtil.ApplyBgImageBrush((Panel)panel, bgImage, bgColor, horMode, verMode);
                }
                else
                {
                    ((Panel)panel).Background = bgColor;
                }
            }
            else if (panel is Control)
            {
                if (bgImage != null)
                {
                    WidgetUtil.ApplyBgImageBrush((Control)panel, bgImage, bgColor, horMode, verMode);
                }
                else
                {
                    ((Control)panel).Background = bgColor;
                }
            }
        }

        /// <summary>
        /// Font handling is delegated entirely to NWidgetToWpf.SetFont with the change's font
        /// value.
        /// </summary>
        private void UpdateFont(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            NWidgetToWpf.SetFont(control, change.ValueFont);
        }

 
        /// <summary>
        /// Updates combo box and list box items. Combo boxes get full value and description arrays.
        /// Other widget types are ignored.
        /// </summary>
        private void UpdateListItems(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            switch (change.GetWidgetType())
            {
                case NWidgetChange.WidgetType.COMBOBOX:
                    {
                        if (control is System.Windows.Controls.ComboBox)
                        {
                            System.Windows.Controls.ComboBox cbx = control as System.Windows.Controls.ComboBox;
                            NWidgetToWpf.setComboItems(cbx, change.ValueArray, change.DescriptionArray);
                        }
                    }
                    break;

                case NWidgetChange.WidgetType.LISTBOX:
                    MultiListBox mlb = control as MultiListBox;
                    if (mlb != null)
                    {
                        // The list delta is completed with the change's binary data, a string-pair
                        // array, before it is read.
                        NListBoxDelta delta = change.ListBoxChange;
                        string[][] kvpairs = (string[][])change.SourceWidgetBinaryData;
                        delta.setSourceWidgetBinaryData(kvpairs);
                        // AllItems replaces the whole list with the added values and descriptions.
                        // Missing arrays count as empty, so the list can be cleared.
                        if (delta.AllItems)
                        {
                            string[] added = delta.AddedValues != null ? delta.AddedValues : new string[] { };
                            string[] descrs = delta.AddedDescrs != null ? delta.AddedDescrs : new string[] { };
                            NWidgetToWpf.setListItems(mlb, added, descrs);
                        }
                        else
                        {
                            if (delta.Removed != null)
                            {
                                ObservableCollection<ListBoxModelItem> items = (ObservableCollection<ListBoxModelItem>)mlb.ItemsSource;
                                // Removals are indexed against the current list and applied from
                                // the end of the array backwards. With ascending indices, each
                                // removal leaves the smaller pending indices valid. Example:
                                // removing [1,3] from a,b,c,d,e takes d, then b, leaving a,c,e.
                                for (int i = delta.Removed.Length - 1; i >= 0; i--)
                                {
                                    items.RemoveAt(delta.Removed[i]);
                                }
                                // Insertions are applied in array order, each at its own index in
                                // the list as it stands at that moment, with a display name looked
                                // up for the value.
                                for (int i = 0; i < delta.Added.Length; i++)
                                {
                                    string name = WidgetUtil.GetListItemName(delta.AddedValues[i], mlb);
                                    string value = delta.AddedValues[i];
                                    string description = delta.AddedDescrs[i];
                                    ListBoxModelItem node = new ListBoxModelItem(name, value, description);
                                    items.Insert(delta.Added[i], node);
                                }
                            }
                        }

                        // Selection is restored after the item update. Extended mode either
                        // selects all or selects the listed indices after clearing. Other modes
                        // take the first listed index, or -1 for none.
                        if (mlb.SelectionMode == System.Windows.Controls.SelectionMode.Extended)
                        {
                            if (delta.SelectAll)
                            {
                                mlb.SelectAll();
                            }
                            else
                            {
                                mlb.SelectedItems.Clear();
                                IList<ListBoxModelItem> itms = new List<ListBoxModelItem>(delta.Selection.Count());
                                foreach (int i in delta.Selection)
                                {
                                    itms.Add((ListBoxModelItem)mlb.Items[i]);
                                }
                                mlb.SelectItems(itms);
                            }
                        }
                        else
                        {
                            if (delta.Selection.Length == 0)
                            {
                                mlb.SelectedIndex = -1;
                            }
                            else
                            {
                                mlb.SelectedIndex = delta.Selection[0];
                            }

                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Value changes are routed by widget type, and each branch writes the value in the form
        /// its control expects. Most branches use a soft cast and skip other control types. COLOR,
        /// QUALITYHISTOGRAM, CARDPANEL, TABBEDPANE and DISPLAYTABLE cast or use the control
        /// directly.
        /// </summary>
        private void UpdateValue(NWidgetChange change, System.Windows.FrameworkElement control, string value)
        {
            switch (change.GetWidgetType())
            {
                case NWidgetChange.WidgetType.COLOR:
                    Xceed.Wpf.Toolkit.ColorPicker cp = control as Xceed.Wpf.Toolkit.ColorPicker;
                    cp.SelectedColor = NWidgetToWpf.GetColor(change.ValueColor);
                    break;

                case NWidgetChange.WidgetType.COMBOBOX:
                    System.Windows.Controls.ComboBox cbx = control as System.Windows.Controls.ComboBox;
                    if (cbx != null)
                    {
                        // The value is mapped to the combo item name. If an editable combo has no
                        // matching item, the raw value is shown as typed text instead.
                        cbx.SelectedValue = WidgetUtil.GetComboItemName(value, cbx);
                        if (cbx.IsEditable && cbx.SelectedValue == null)
                        {
                            cbx.Text = value;
                        }
                    }

                    break;

                case NWidgetChange.WidgetType.CHECKBORDERPANEL:
                    CheckBorderPanel cbr = control as CheckBorderPanel;
                    if (cbr != null)
                    {
                        cbr.IsCheckBoxChecked = value.Equals("True");
                    }
                    break;

                case NWidgetChange.WidgetType.CANVAS3D:
                    ICanvas3D c3d = control as ICanvas3D;
                    if (c3d != null)
                    {
                        // Moves the 3D canvas cursor to ValueInt, with false passed as
                        // SetCanvasCursor's second argument.
                        c3d.SetCanvasCursor(change.ValueInt, false);
                    }
                    break;

                case NWidgetChange.WidgetType.QUALITYHISTOGRAM:
                    PaintPanel pp = control as PaintPanel;
                    // DescriptionArray[0] names the painter to update. The value array, if
                    // present, is converted to integers as the new distribution. The panel is
                    // repainted only when a painter of that name exists.
                    string name = change.DescriptionArray[0];
                    int[] distrValues = null;
                    if(change.ValueArray != null)
                    {
                        distrValues = CsArrayUtil.toInt(change.ValueArray.ToArray());
                    }
                    if (pp.HasPainter(name))
                    {
                        IxteTia.Util.Painter painter = pp.GetPainter(name);
                        if (painter is IxteTia.Util.QualityHistogramPainter)
                        {
                            ((IxteTia.Util.QualityHistogramPainter)painter).Distr = distrValues;
                        }
                        pp.Repaint();
                    }
                    break;

                case NWidgetChange.WidgetType.CHECKBOX:
                case NWidgetChange.WidgetType.IMAGEBUTTON:
                case NWidgetChange.WidgetType.RADIO:
                    ToggleButton tbtn = control as ToggleButton;
                    if (tbtn != null)
                    {
                        tbtn.IsChecked = value.Equals("True");
                    }
                    break;

                case NWidgetChange.WidgetType.LABEL:
                    TextBlock textBlock = control as TextBlock;
                    if (textBlock != null)
                    {
                        textBlock.Text = value;
                    }
                    break;

                case NWidgetChange.WidgetType.SECTION:
                    Section section = control as Section;
                    if (section != null)
                    {
                        section.SectionExpander.IsExpanded = value.Equals("True");
                    }
                    break;


                case NWidgetChange.WidgetType.SLIDER:
                    Slider slider = control as Slider;
                    if (slider != null)
                    {
                        // A slider bound to a SliderModel is updated through the model so its
                        // binding carries the value. Unbound sliders are set directly. The SLIDER
                        // case also serves progress bars.
                        SliderModel model = slider.DataContext as SliderModel;
                        if (model != null)
                        {
                            model.Value = change.ValueInt;                                
                        }
                        else
                        {
                            slider.Value = change.ValueInt;
                        }
                    }

                    ProgressBar pgBar = control as ProgressBar;
                    if (pgBar != null)
                    {
                        pgBar.Value = change.ValueInt;
                    }
                    break;

                case NWidgetChange.WidgetType.CODEAREA:
                    ICodeArea codeArea = control as ICodeArea;
                    if (codeArea == null)
                    {
                        break;
                    }

                    codeArea.SetContent(value);
                    break;

                case NWidgetChange.WidgetType.TEXTAREA:
                    if (control is StyledTextArea)
                    {
                        // Styled text areas are updated through their TextModel. Plain TextAreas
                        // get the text and PreviousValue in one step, so the new text is also
                        // recorded as their previous value.
                        TextModel model = control.DataContext as TextModel;
                        if (model == null)
                        {
                            break;
                        }
                        model.Text = value;
                    }
                    else
                    {
                        if (!(control is TextArea))
                        {
                            break;
                        }
                        TextArea textArea = (TextArea)control;
                        textArea.TextAreaBox.Text = value;
                        textArea.PreviousValue = value;
                    }
                    break;

                case NWidgetChange.WidgetType.TEXTFIELD:
                    TextBox tf = control as TextBox;
                    if (tf == null)
                    {
                        NonGrowingTextBox ngtb = control as NonGrowingTextBox;
                        if (ngtb != null)
                        {
                            tf = ngtb.TextField;
                        }
                    }
                    if (tf != null)
                    {
                        // The raw value is stored before formatting. UpdatePrecisionFormat later
                        // reformats from this stored value, so a precision change never works from
                        // already rounded text.
                        Controls.AttachedProperties.SetUnformattedValue(tf, value);
                        UpdateTextField(tf, value);
                    }
                    else
                    {
                        // A text field that is not a text box may be a PasswordBox, which gets the
                        // value as its password.
                        PasswordBox pwbx = control as PasswordBox;
                        if (pwbx == null)
                        {
                            break;
                        }
                        pwbx.Password = value;
                    }
                    break;

                case NWidgetChange.WidgetType.CARDPANEL:
                    Panel cardPane = (Panel)control;
                    foreach (var path in cardPane.Children)
                    {
                        FrameworkElement child = path as FrameworkElement;
                        if (child != null)
                        {
                            // Shows the child whose CardTag equals the value. Other cards are
                            // Collapsed when their CardPackToVisible flag is set, freeing space,
                            // and Hidden otherwise, keeping it.
                            if (change.GetValue() == ((WidgetPath)child.Tag).CardTag)
                            {
                                child.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                child.Visibility = ((WidgetPath)child.Tag).CardPackToVisible ? Visibility.Collapsed : Visibility.Hidden;
                            }
                        }
                    }
                    break;


                case NWidgetChange.WidgetType.TABBEDPANE:
                    TabPane tabControl = (TabPane)control;
                    int pathInd = -1;
                    // For a tabbed pane, VALUE removes the tab whose PathTag equals the value. If
                    // several match, the last one is removed, and if none match nothing changes.
                    for (int i = 0; i < tabControl.Items.Count; i++)
                    {
                        if (((WidgetPath)((TabItem)tabControl.Items[i]).Tag).PathTag == value)
                        {
                            pathInd = i;
                        }
                    }
                    if (pathInd < 0)
                    {
                        break;
                    }
                    ((TabPane)control).Items.RemoveAt(pathInd);
                    break;

                case NWidgetChange.WidgetType.DISPLAYTABLE:            
                    TableModel tableModel = (TableModel)((Controls.Table)control).DataContext;
                    List<int> selectedRows = new List<int>();
                    // Row selection is saved by index before the content is replaced and restored
                    // afterwards. Indices that no longer exist are skipped. Single selection is
                    // restored only when exactly one row was selected.
                    DataGrid tableGrid = ((Controls.Table)control).TableGrid;
                    
                    if (tableGrid.SelectionMode == DataGridSelectionMode.Extended)
                    {
                        foreach (TableRowModel model in tableGrid.SelectedItems)
                        {
                            int index = tableModel.Rows.IndexOf(model);
                            if (index >= 0)
                            {
                                selectedRows.Add(index);
                            }
                        }
                    }
                    else
                    {
                        if (tableGrid.SelectedItem != null)
                        {
                            int index = tableModel.Rows.IndexOf((TableRowModel)tableGrid.SelectedItem);
                            if (index >= 0)
                            {
                                selectedRows.Add(index);
                            }
                        }
                    }
                    tableModel.SetTableContent(
                        (string[][])change.SourceWidgetBinaryData);
                    if (tableGrid.SelectionMode == DataGridSelectionMode.Extended)
                    {
                        foreach (int index in selectedRows)
                        {
                            if (index < tableModel.Rows.Count)
                            {
                                tableGrid.SelectedItems.Add(tableModel.Rows[index]);
                            }
                        }
                    }
                    else
                    {
                        if (selectedRows.Count == 1 && selectedRows[0] < tableModel.Rows.Count)
                        {
                            tableGrid.SelectedItem = tableModel.Rows[selectedRows[0]];
                        }
                    }

                    // Auto-width columns are set to 0, laid out, then returned to Auto and laid
                    // out again. This forces them to be measured afresh against the new content.
                    foreach (DataGridColumn column in tableGrid.Columns)
                    {
                        if (column.Width == DataGridLength.Auto)
                        {
                            column.Width = 0;
                        }
                    }
                    tableGrid.UpdateLayout();
                    foreach (DataGridColumn column in tableGrid.Columns)
                    {
                        if (column.Width == 0)
                        {
                            column.Width = DataGridLength.Auto;
                        }
                    }
                    tableGrid.UpdateLayout();
                    break;
            }
        }

        /// <summary>
        /// Numbers are formatted only when a precision format is set (non-negative after parsing)
        /// and no short value is attached. Values that do not parse as a double are shown
        /// unchanged. A focused box gets the shown text as its old value and the caret at the end.
        /// </summary>
        private static void UpdateTextField(TextBox textBox, string value)
        {
            string shortValue = AttachedProperties.GetShortValue(textBox);
            int precisionFormat = AttachedProperties.GetPrecisionFormat(textBox);

            precisionFormat = ParseUtil.parsePrecisionFormat(precisionFormat);
            if (precisionFormat >= 0 && shortValue == null)
            {
                string formattedValue = value;
                double doubleValue;
                if (Double.TryParse(value, out doubleValue))
                {
                    formattedValue = ParseUtil.formatInputString(value, doubleValue, precisionFormat);
                }
                textBox.Text = formattedValue;
            }
            else
            {
                textBox.Text = value;
            }
            if (textBox.IsFocused)
            {
                AttachedProperties.SetOldValue(textBox, textBox.Text);
                textBox.SelectionStart = textBox.Text.Length;
            }
        }

        /// <summary>
        /// An index below the current row count means the row already exists, so the change is
        /// applied as SetRow. Otherwise a new row is appended with one text cell per value. A value
        /// of "True" scrolls to the last grid item.
        /// </summary>
        private static void AddRow(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            Controls.Table tableView = (Controls.Table)control;
            TableModel tableModel = (TableModel)tableView.DataContext;
            if (change.ValueInt < tableModel.Rows.Count())
            {
                SetRow(change, control);
                return;
            }
            tableView.TableGrid.IsMute = true;
            
            try
            {
                var rowModel = new TableRowModel();
                foreach (string value in change.ValueArray)
                {
                    rowModel.Data.Add(new TableCellTextModel(tableModel, value, false, tableModel.DefaultCellForeground));
                }
                tableModel.Rows.Add(rowModel);
                if (change.GetValue() != null &&
                    change.GetValue().Equals("True"))
                {
                    tableView.TableGrid.UpdateLayout();
                    var items = tableView.TableGrid.Items;
                    if (items.Count > 0)
                    {
                        tableView.TableGrid.ScrollIntoView(items[items.Count - 1]);
                    }
                }
            }
            finally
            {
                tableView.TableGrid.IsMute = false;
            }
        }

        /// <summary>
        /// Overwrites the cells of row ValueInt in order, one per value. The row must hold at least
        /// as many cells as values, and every cell must be a TableCellTextModel. A value of "True"
        /// scrolls to that row.
        /// </summary>
        private static void SetRow(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            Controls.Table tableView = (Controls.Table)control;
            TableModel tableModel = (TableModel)tableView.DataContext;
            tableView.TableGrid.IsMute = true;
            try
            {
                TableRowModel rowModel = tableModel.Rows[change.ValueInt];
                for (int i = 0; i < change.ValueArray.Count; i++)
                {
                    TableCellTextModel cellModel = (TableCellTextModel)rowModel.Data[i];
                    cellModel.Data = change.ValueArray[i];
                }
                
                if (change.GetValue() != null &&
                    change.GetValue().Equals("True"))
                {
                    tableView.TableGrid.UpdateLayout();
                    var items = tableView.TableGrid.Items;
                    if (items.Count > 0)
                    {
                        tableView.TableGrid.ScrollIntoView(items[change.ValueInt]);
                    }
                    
                }
            }
            finally
            {
                tableView.TableGrid.IsMute = false;
            }
        }


        /// <summary>
        /// Removes the model row at ValueInt with the grid muted. The finally block unmutes the
        /// grid even if the index is out of range.
        /// </summary>
        private static void RemoveRow(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            Controls.Table tableView = (Controls.Table)control;
            TableModel tableModel = (TableModel)tableView.DataContext;
            tableView.TableGrid.IsMute = true;
            try
            {
                tableModel.Rows.RemoveAt(change.ValueInt);
            }
            finally
            {
                tableView.TableGrid.IsMute = false;
            }
        }

        /// <summary>
        /// The requested index is clamped to the last item. Example: 5 items and a request for row
        /// 9 scroll to row 4. An empty grid gives -1, and nothing scrolls.
        /// </summary>
        private static void ScrollToRow(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            Controls.Table tableView = (Controls.Table)control;
            TableModel tableModel = (TableModel)tableView.DataContext;
            tableView.TableGrid.IsMute = true;
            try
            {
                tableView.TableGrid.UpdateLayout();
                var items = tableView.TableGrid.Items;
                int ind = change.ValueInt;
                if (ind >= items.Count)
                {
                    ind = items.Count - 1;
                }
                if (ind >= 0)
                {
                    tableView.TableGrid.ScrollIntoView(items[ind]);
                }
            }
            finally
            {
                tableView.TableGrid.IsMute = false;
            }
        }

        /// <summary>
        /// When ValueInt equals the current column count, the named columns are appended. For any
        /// other start index, the headers already at that position must equal the names, or an
        /// exception is thrown. Example: 3 columns and ValueInt 1 with [B,C] compares columns 1 and
        /// 2.
        /// </summary>
        private void AddColumns(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            Controls.Table tableView = (Controls.Table)control;
            TableModel tableModel = (TableModel)tableView.DataContext;
            NWidgetToWpf converter = new NWidgetToWpf(mainWindow, null, change.ViewContainer, change.ViewTag, false);
            tableView.TableGrid.IsMute = true;
            try
            {
                List<string> list = change.ValueArray;
                if (list != null)
                {
                    if (change.ValueInt == tableView.TableGrid.Columns.Count)
                    {
                        converter.AddDisplayTableColumns(change.ValueArray, null, tableView, tableView.TableGrid, tableModel);
                    }
                    else
                    {
                        var colls = tableView.TableGrid.Columns;
                        for (int i = 0; i < list.Count(); i++)
                        {
                            if (!colls[i+change.ValueInt].Header.Equals(list[i]))
                            {
                                throw new Exception("Error in table column transfer");
                            }
                        } 
                    }
                }
            }
            finally
            {
                tableView.TableGrid.IsMute = false;
            }
        }

        /// <summary>
        /// Handles CARDPANEL changes in live views before dispatch. A VALUE that names a card the
        /// panel lacks triggers a synchronous fetch of the panel. A CARD change adds the sent card.
        /// Either way, changes for widgets inside that card are then dropped from the list.
        /// </summary>
        private void AddCards(List<NWidgetChange> list)
        {
            List<NWidgetChange> removeList = new List<NWidgetChange>();
            foreach (NWidgetChange change in list)
            {
                if (change.GetChangeType() == NWidgetChange.ChangeType.VALUE || change.GetChangeType() == NWidgetChange.ChangeType.CARD)
                {
                    if (change.GetWidgetType() == NWidgetChange.WidgetType.CARDPANEL)
                    {
                        if (!mainWindow.IsViewKilled(change.ViewContainer))
                        {
                            FrameworkElement logicalControl = mainWindow.ViewManager.GetLogicalControl(change.PathTag, change.ViewContainer);
                            if (logicalControl != null)
                            {
                                Panel panelControl = (Panel)logicalControl;
                                if (change.GetChangeType() == NWidgetChange.ChangeType.VALUE)
                                {
                                    bool containsCard = false;
                                    foreach (var path in panelControl.Children)
                                    {
                                        FrameworkElement child = path as FrameworkElement;
                                        if (child != null && change.GetValue() != null && change.GetValue().Equals(((WidgetPath)child.Tag).CardTag))
                                        {
                                            containsCard = true;
                                        }
                                    }
                                    // No fetch happens when the card already exists, when the
                                    // value is null or empty, or when it equals the no-card
                                    // marker.
                                    if (containsCard == false &&
                                        (change.GetValue() != null && change.GetValue().Length > 0 &&
                                        change.GetValue() != WidgetUtil.NOCARDSELECTED))
                                    {
                                        mainWindow.CommandManager.RunAndWait(new GetWidgetCommand(mainWindow,
                                               change.PathTag, change.ViewTag));
                                        fillRemoveListAfterAddingCard(list, removeList, panelControl, change.GetValue());
                                    }
                                }
                                else
                                {
                                    mainWindow.ViewManager.AddWidget(change.AddedCard);
                                    fillRemoveListAfterAddingCard(list, removeList, panelControl, change.GetValue());
                                }
                            }
                        }
                    }
                }               
            }
            // Removal waits until the loop is over, because changing a List while enumerating it
            // with foreach throws.
            foreach (NWidgetChange change in removeList)
            {
                list.Remove(change);
            }
        }

        /// <summary>
        /// Finds the panel child whose CardTag matches. Every change in the list whose widget name
        /// occurs in that card's logical tree is marked for removal, and each change is listed only
        /// once. If no such child exists, nothing is marked.
        /// </summary>
        private void fillRemoveListAfterAddingCard(List<NWidgetChange> list, List<NWidgetChange> removeList, 
            Panel cardPanel, string cardTag)
        {
            FrameworkElement cardFE = null;
            foreach (var item in cardPanel.Children)
            {
                FrameworkElement fe = item as FrameworkElement;
                if (fe != null && fe.Tag is WidgetPath && ((WidgetPath)fe.Tag).CardTag == cardTag)
                {
                    cardFE = fe;
                    break;
                }
            }
            if (cardFE != null)
            {
                foreach (NWidgetChange change in list)
                {
                    if (change.PathTag != null && 
                        ((FrameworkElement)WidgetUtil.FindLogicalNode(
                        cardFE, WidgetUtil.GetWidgetName(change.PathTag))) != null &&
                        !removeList.Contains(change))
                    {
                        removeList.Add(change);
                    }
                }
            }
        }

        /// <summary>
        /// For VALUE changes on PROPERTY and PROPERTY_TABLE widgets, removes the first child of the
        /// located panel whose CardTag equals the value. The control found must be a Panel.
        /// </summary>
        public void RemoveCards(List<NWidgetChange> list)
        {
            foreach (NWidgetChange change in list)
            {
                if (change.GetChangeType() == NWidgetChange.ChangeType.VALUE)
                {
                    if (change.GetWidgetType() == NWidgetChange.WidgetType.PROPERTY || 
                        change.GetWidgetType() == NWidgetChange.WidgetType.PROPERTY_TABLE)
                    {
                        FrameworkElement logicalControl = mainWindow.ViewManager.GetLogicalControl(change.PathTag, change.ViewContainer);
                        if (logicalControl != null)
                        {
                            Panel panelControl = (Panel)logicalControl;
                            foreach (var path in panelControl.Children)
                            {
                                FrameworkElement child = path as FrameworkElement;
                                if (child != null && change.GetValue() != null && change.GetValue().Equals(((WidgetPath)child.Tag).CardTag))
                                {
                                    panelControl.Children.Remove(child);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If a new section would stuck another section sitting in the same place in this invocation the new section's update
        /// gets removed from the changes.
        /// This can happen if the active invocation would not call reloadGUI but the new one does.
        /// </summary>
        /// <param name="list"></param>
        private List<NWidgetChange> GetNewSections(List<NWidgetChange> list)
        {
            // The filters pile up as deferred Where clauses and run only when the list is built at
            // the end, after every GetSectionCommand has run. Each lambda captures its own loop
            // change.
            IEnumerable<NWidgetChange> newList = new List<NWidgetChange>(list);
            foreach (NWidgetChange change in list)
            {
                if (NWidgetChange.ChangeType.VISIBLE == change.GetChangeType() &&
                    NWidgetChange.WidgetType.SECTION == change.GetWidgetType() &&
                    mainWindow.ViewManager.GetLogicalControl(change.PathTag, change.ViewContainer) == null)
                {
                    mainWindow.CommandManager.RunAndWait(new GetSectionCommand(mainWindow, change.PathTag, change.ViewTag));
                    // The prefix is the form path, "__", and the path tag without its trailing
                    // "section". Example: form "form1" and path "detailssection" give
                    // "form1__details", and changes in the same container whose path tag starts
                    // with it are dropped.
                    string ptag = change.FormPathTag + "__" + change.PathTag.Substring(0, change.PathTag.Length - "section".Length);
                    newList = newList.Where(c => c.ViewContainer != change.ViewContainer || c.PathTag == null || !c.PathTag.StartsWith(ptag));
                }
            }
            return new List<NWidgetChange>(newList);
        }

        /// <summary>
        /// Handles only FORM widgets. The form's "wpf_form_panel" stack panel is located, and focus
        /// is moved to the next or previous section on CYCLE_TO_NEXT or CYCLE_TO_PREVIOUS.
        /// </summary>
        private void UpdateForms(List<NWidgetChange> list)
        {
            foreach (NWidgetChange change in list)
            {
                if (change.GetWidgetType() == NWidgetChange.WidgetType.FORM)
                {
                    FrameworkElement logicalControl = mainWindow.ViewManager.GetLogicalControl(change.ViewTag, change.ViewContainer);
                    if (logicalControl != null)
                    {
                        StackPanel stackPanel = (StackPanel)LogicalTreeHelper.FindLogicalNode(logicalControl, "wpf_form_panel");
                        if (change.GetChangeType() == NWidgetChange.ChangeType.CYCLE_TO_NEXT)
                        {
                            CycleSection(stackPanel, true);
                        }
                        else if (change.GetChangeType() == NWidgetChange.ChangeType.CYCLE_TO_PREVIOUS)
                        {
                            CycleSection(stackPanel, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the child holding keyboard focus and moves to its neighbour, wrapping at both
        /// ends. Example with 3 children: focus in 2 going down gives (2+1)%3 = 0, and focus in 0
        /// going up gives 2. If no child holds focus, the first child is focused.
        /// </summary>
        private void CycleSection(StackPanel stackPanel, bool down)
        {
            FrameworkElement focused = (FrameworkElement)Keyboard.FocusedElement;
            int dir = down ? 1 : -1;
            int next = 0;
            for (int i = 0; i < stackPanel.Children.Count; i++)
            {
                FrameworkElement c = (FrameworkElement)stackPanel.Children[i];
                if (WidgetUtil.IsVisualChildOf(focused, c))
                {
                    if (dir > 0)
                    {
                        next = (i + dir) % stackPanel.Children.Count;
                        break;
                    }
                    else
                    {
                        if (i + dir >= 0)
                        {
                            next = i + dir;
                            break;
                        }
                        else
                        {
                            next = stackPanel.Children.Count - 1;
                            break;
                        }
                    }
                }
            }
            mainWindow.SetFocus((FrameworkElement)stackPanel.Children[next]);
        }

        /// <summary>
        /// Stores the new precision on the text box and redisplays the stored unformatted value
        /// with it. A value such as "3.14159" can therefore be shown at a different precision
        /// without losing digits.
        /// </summary>
        private void UpdatePrecisionFormat(NWidgetChange change, System.Windows.FrameworkElement control)
        {
            TextBox tf = control as TextBox;
            if (tf == null)
            {
                NonGrowingTextBox ngtb = control as NonGrowingTextBox;
                if (ngtb != null)
                {
                    tf = ngtb.TextField;
                }
            }
            if (tf != null)
            {
                AttachedProperties.SetPrecisionFormat(tf, change.ValueInt);
                string value = AttachedProperties.GetUnformattedValue(tf);
                UpdateTextField(tf, value);
            }
        }
    }
}
