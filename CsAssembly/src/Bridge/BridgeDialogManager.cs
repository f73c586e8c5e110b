/*
 * Routes client dialogs to one of two managers that share the HandleClientDialog entry point.
 * BridgeCommonDialogManager takes plain dialogs, shows them through BridgeDialog and sends the
 * response through the main window's CommandManager. BridgeDialogViewManager takes dialog views.
 * It shows non-modal views as free windows recorded by view container, and pushes modal ones on a
 * stack of view tags whose top is the active dialog. Closing a window normally sends a
 * HideDialogViewCommand, and HideDialogViewWindow takes the tag off the stack and re-activates
 * whatever lies below.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rennetor.Command;
using Rennetor.Logging;
using Rennetor.NData;
using RallaVik;
using IxteTia.Controls;
using IxteTia.XFiles;

namespace IxteTia.Bridge {
    
    /// <summary>
    /// Each implementation returns at once for content it does not handle: dialog views on one
    /// side, plain dialogs on the other.
    /// </summary>
    public abstract class BridgeDialogManager {
        public abstract void HandleClientDialog(DialogViewWindow dialog, NDialogContent dialogContent, List<NWidgetChange> widgetChanges);
    }

    public class BridgeCommonDialogManager : BridgeDialogManager {
        private readonly MainWindow mainWindow;

        public BridgeCommonDialogManager(MainWindow mainWindow) {
            this.mainWindow = mainWindow;
        }
        
        public override void HandleClientDialog(DialogViewWindow dialog, NDialogContent dialogContent, List<NWidgetChange> widgetChanges) {
            if (dialogContent == null || !dialogContent.HasDialog() || dialogContent.IsDialogView())
                return;

            Window owner = mainWindow.MainView.GetOwner();
            // With a modal dialog view open, the topmost one becomes the owner, so the new dialog
            // sits above it.
            if (mainWindow.DialogViewManager.DialogWindowStack.Count() > 0)
                owner = mainWindow.DialogViewManager.Windows[mainWindow.DialogViewManager.DialogWindowStack.Peek()];

            var bridgeDialog = new BridgeDialog(dialogContent.GetDialog(), mainWindow, owner);
            var response = bridgeDialog.ShowDialog();
            var exception = response.GetException();
            if (exception == null)
                mainWindow.CommandManager.Run(response.GetResponseCommand(mainWindow));
            else {
                // RunAndWait sends the response, such as a question's escape answer, before the
                // exception leaves this method; the success path uses Run without waiting.
                mainWindow.CommandManager.RunAndWait(response.GetResponseCommand(mainWindow));                
                throw exception;
            }
        }
    }

    public class BridgeDialogViewManager : BridgeDialogManager {
        private readonly MainWindow mainWindow;

        /// <summary>
        /// View tags of open modal dialog views, with the active one on top.
        /// </summary>
        public Stack<string> DialogWindowStack { get; private set; }

        /// <summary>
        /// Maps a view container to the view tag of the non-modal window shown in it; a later
        /// window in the same container replaces the entry.
        /// </summary>
        public Dictionary<string, string> NonModalWindows { get; private set; }
    
        public Dictionary<string, DialogViewWindow> Windows { get; private set; }   

        /// <summary>
        /// Set by Block; newly shown modal dialog views start out blocked while it is true.
        /// </summary>
        public bool BlockDialogs { get; private set; }

        public BridgeDialogViewManager(MainWindow mainWindow) {
            this.mainWindow = mainWindow;
            DialogWindowStack = new Stack<string>();
            NonModalWindows = new Dictionary<string, string>();
            Windows = new Dictionary<string, DialogViewWindow>();
        }

        public void CloseAllNonModalWindows() {            
            // Closing a visible window fires its Closed handler, which sends a
            // HideDialogViewCommand; the NonModalWindows entries themselves are left in place.
            foreach (string viewTag in NonModalWindows.Values) {
                var dialog = Windows[viewTag];
                if (dialog.IsVisible)
                    dialog.Close();
            }
        }

        public void CloseAllModalDialogs() {
            // Each tag is popped before its window closes, so the Closing handler no longer finds
            // it on the stack and neither cancels nor sends a HideDialogViewCommand.
            while (DialogWindowStack.Count > 0) {
                string viewTag = DialogWindowStack.Pop();
                DialogViewWindow dialog = Windows[viewTag];
                if (dialog.IsVisible)
                    dialog.Close();
            }
        }

        public void CloseNonModalWindow(string viewContainer) {
            if (NonModalWindows.ContainsKey(viewContainer) && Windows[NonModalWindows[viewContainer]].IsVisible)
                Windows[NonModalWindows[viewContainer]].Close();
        }

        // Returns whether dialogs remain blocked
        public bool Block(bool block) {
            BlockDialogs = block;

            // Enumeration runs from the top of the stack down. When blocking, every dialog is
            // blocked and the result turns false once a fake-modal dialog is passed. For example,
            // top A normal and then B fake-modal returns false.
            if (DialogWindowStack.Count() > 0) {
                bool dialogBlockRemains = block;
                foreach (string viewTag in DialogWindowStack) {
                    DialogViewWindow dialog = Windows[viewTag];
                    if (block) {
                        dialog.Block(true);
                    }
                    else {
                        // When unblocking, a dialog still blocked beforehand sets the result to
                        // true, but a fake-modal dialog reached later resets it to false. An empty
                        // stack returns false either way.
                        if (dialog.IsBlocked)
                            dialogBlockRemains = true; // sanity-check against being out of sync; you dont know who owns the FakeModalBlock
                        dialog.Block(false);
                    }

                    if (dialogBlockRemains && dialog.IsFakeModal)
                        dialogBlockRemains = false;
                }

                return dialogBlockRemains;
            }

            return false;
        }

        public bool IsDialogViewShown() {
            return DialogWindowStack.Count() > 0;
        }

        public override void HandleClientDialog(DialogViewWindow dialog, NDialogContent dialogContent, List<NWidgetChange> widgetChanges) {
            if (dialogContent == null || !dialogContent.HasDialog() || !dialogContent.IsDialogView())
                return;

            ShowDialogViewWindow(dialog, dialogContent.DialogView.View, widgetChanges);
        }

        private void ShowDialogViewWindow(DialogViewWindow dialog, NView view, List<NWidgetChange> widgetChanges) {
            if (dialog == null)
                dialog = CreateDialogViewWindow(view);

            if (view.ShowAsWindow) {
                // A desktop view is owned by the main view's owner only when that owner is
                // visible; other views get no owner.
                if (view.BelongsToDesktop) {
                    if (mainWindow != null && mainWindow.MainView.GetOwner().IsVisible)
                        dialog.Owner = mainWindow.MainView.GetOwner();
                }
                else
                    dialog.Owner = null;

                // Registered so CloseNonModalWindow and CloseAllNonModalWindows can find the
                // window. The return below skips the modal stack, widget updates and blocking.
                NonModalWindows[view.ViewContainer] = view.ViewTag;
                Windows[view.ViewTag] = dialog;                
                dialog.ShowDialogAsWindow();

                var theViewTag = view.ViewTag;
                dialog.Closed += (s,e) => {
                    var hideCommand = new HideDialogViewCommand(mainWindow, theViewTag);
                    mainWindow.CommandManager.Run(hideCommand);
                };
                return;
            }
            else {
                dialog.IsFakeModal = view.FakeModal;    
                // Opening on top of another modal dialog engages a fake-modal block on the current
                // top; a fake-modal dialog with none beneath blocks the main window instead.
                if (DialogWindowStack.Count > 0) {
                    var prevViewTag = DialogWindowStack.Peek();                           
                    Windows[prevViewTag].EngageFakeModalBlock();
                }
                else if (dialog.IsFakeModal)
                    mainWindow.Block(true, false);

                DialogWindowStack.Push(dialog.ViewTag);
                Windows[dialog.ViewTag] = dialog;

                // Update the widgets in the dialog before showing it
                var dialogWidgetChanges = new List<NWidgetChange>();
                // Keeps only changes whose container is "dialog" and whose tag equals this view's;
                // changes for other views are not applied here.
                foreach (var widgetChange in widgetChanges) {
                    if ("dialog".Equals(widgetChange.ViewContainer) && widgetChange.ViewTag == view.ViewTag) {
                        dialogWidgetChanges.Add(widgetChange);
                    }
                }
            
                if (dialogWidgetChanges.Count > 0)
                    mainWindow.WidgetUpdateManager.UpdateWidgets(dialogWidgetChanges);

                dialog.Closing += (s, e) => {
                    var theDialog = s as DialogViewWindow;
                    // Only dialogs still on the stack react. CloseAllModalDialogs pops the tag
                    // before closing, so its closes pass straight through.
                    if (theDialog != null && DialogWindowStack.Contains(theDialog.ViewTag)) {
                        if (theDialog.FakeModalBlocked) {
                            // A child dialog might need to finish up something, but with this
                            // cancel the closing will not happen
                            e.Cancel = true;                                                
                        }
                        else {
                            theDialog.TriggerFocusLost();
                            var hideCommand = new HideDialogViewCommand(mainWindow, theDialog.ViewTag);
                            mainWindow.CommandManager.Run(hideCommand);
                        }
                    }
                };
                
                if (BlockDialogs)
                    dialog.Block(true);
            }
            
            if (!dialog.IsFakeModal)
                dialog.ShowDialogViewWindow();
            else {
                // These should not be "Parent Owned" OR they will get hidden by the Rennetor main window
                dialog.ShowDialogAsWindow();
            }
        }

        public void HideDialogViewWindow(string viewTag) {
            // Pops every entry, closing each one whose tag matches and parking the rest on
            // tempStack; pushing them back restores the original order. For example, top-first
            // C,B,A with B hidden leaves C,A.
            var tempStack = new Stack<string>();
            while (DialogWindowStack.Count() > 0) {
                var viewTagCandidate = DialogWindowStack.Pop();
                if (string.Equals(viewTagCandidate, viewTag)) {
                    var dialog = Windows[viewTagCandidate];
                    dialog.CloseDialogViewWindow();
                }
                else
                    tempStack.Push(viewTagCandidate);
            }

            while (tempStack.Count() > 0) {
                var viewTagCandidate = tempStack.Pop();
                DialogWindowStack.Push(viewTagCandidate);
            }

            // The new top is activated and released from its fake-modal block; with no modal
            // dialog left, the main window is unblocked and reactivated.
            if (DialogWindowStack.Count > 0) {
                var topDialog = Windows[DialogWindowStack.Peek()];                
                topDialog.Activate();
                topDialog.DisengageFakeModalBlock();
            }
            else {
                mainWindow.Block(false, false);
                mainWindow.MainView.Activate();
            }
        }

        public DialogViewWindow CreateDialogViewWindow(NView view) {
            var dialog = new DialogViewWindow(mainWindow, view.ViewTag, view.ViewContainer, view.ShowAsWindow, view.Documentation, view.RunPostShow, view.RunPostShowBlocking);
            dialog.Title = view.Text;
            dialog.DefaultFocusedWidget = view.DialogDefaultFocusedWidget;

            if (view.Icon != null && view.Icon.Count() > 0)
                dialog.Icon = WidgetUtil.GetImageSource(view.Icon);
            else
                dialog.Icon = WidgetUtil.GetImageSource("rennetor_small.png");

            if (view.DialogStyleTag != null) {
                dialog.ViewPanel.Style = (Style)mainWindow.MainView.TryFindResource(view.DialogStyleTag);
                dialog.ViewPanel.Margin = new Thickness(0);
            }

            // The third argument is true only for a non-resizable dialog without a fixed width.
            var viewElement = mainWindow.ViewManager.GetDialogView(view, dialog, (!view.ResizableDialog && view.DialogWidth < 0));
            System.Windows.Controls.Grid.SetIsSharedSizeScope(viewElement, true);

            if (view.ResizableDialog) {
                dialog.ResizeMode = ResizeMode.CanResize;                
            }

            // A negative width or height means unset. With both set, sizing is Manual; with only
            // width, the height still sizes to content; with only height, the width does.
            if (view.DialogWidth >= 0 || view.DialogHeight >= 0) {
                dialog.SizeToContent = (view.DialogWidth >= 0 && view.DialogHeight >= 0) ? SizeToContent.Manual : (view.DialogWidth >= 0) ? SizeToContent.Height : SizeToContent.Width;
                // Frame and caption sizes are added on top of the given numbers. For example,
                // width 400 becomes 400 plus two resize-frame border widths.
                if (view.DialogWidth >= 0)
                    dialog.Width = view.DialogWidth + 2 * SystemParameters.ResizeFrameVerticalBorderWidth;

                if (view.DialogHeight >= 0)
                    dialog.Height = view.DialogHeight + 2 * SystemParameters.ResizeFrameHorizontalBorderHeight + SystemParameters.WindowCaptionHeight;
            }

            dialog.ViewPanel.Children.Clear();
            dialog.ViewPanel.Children.Add(viewElement);

            AttachedProperties.SetWidgetBlockingMethod(dialog.ViewPanel, WidgetUtil.GetBlockingMethod(view.BlockingMethodStr));
            return dialog;
        }

        public string GetCurrentDialogViewTag() {
            if (DialogWindowStack.Count > 0)
                return DialogWindowStack.Peek();

            return null;
        }

        public bool IsNonModalContainer(string viewContainer) {
            return viewContainer.StartsWith("nonmodaldialog#") || viewContainer.Equals("documentationview");
        }
    }
}
