/*
 * Builds WPF controls from NWidget descriptions for text fields, breadcrumb headers and toolbars,
 * adds them to a panel and, when AddListeners is set, wires handlers that send widget changes and
 * menu requests through mainWindow.CommandManager. Text fields share focus and mouse state through
 * mainWindow.LastTextFieldMouseDown and LastTextFieldMouseUp, and keep per-field state (old, short
 * and unformatted values, tab transition) in AttachedProperties. That state links GotFocus,
 * PreviewMouseUp and LostFocus into one edit cycle. Toolbars are filled from NMenu items. Each
 * separator's visibility is bound through a MultiBinding to the visibility of the buttons in its
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Rennetor.NData;
using System.Windows;

using System.Windows.Shapes;
using IxteTia.Util;
using Rennetor.Command;
using IxteTia.Bridge;
using System.Windows.Data;

namespace IxteTia.Controls
{
    public partial class NWidgetToWpf
    {
        /// <summary>
        /// Returns the element that was placed in the panel: the result of AddPasswordTextField for
        /// password fields, an ExpressionCompletionBox wrapping the field when a completion type is
        /// set, or the field control itself otherwise.
        /// </summary>
        public FrameworkElement AddTextField(Panel panel, NWidget widget)
        {
            NTextField textField = (NTextField) widget;
            // Password fields are handed off entirely, so none of the sizing, formatting or
            // listener setup below applies to them.
            if (textField.Password)
            {
                return AddPasswordTextField(panel, textField);
            }
            else
            {
                Control control;
                TextBox textBox;

                // control is what gets sized, named, tagged and added to the grid, while textBox
                // is what receives text and events. They are the same object except for
                // NonGrowingTextBox, where the inner TextField is the text box.
                if (textField.ShortcutInput)
                {
                    textBox = new ShortcutTextField();
                    control = textBox;
                }
                else if (textField.NoGrowOnType == true)
                {
                    control = new NonGrowingTextBox();
                    textBox = ((NonGrowingTextBox)control).TextField;
                }
                else
                {
                    textBox = new TextBox();
                    control = textBox;
                }
      
                textBox.TextAlignment = TextAlignmentHelper.getAlignment(textField.TextAlignment);
                textBox.IsReadOnly = !textField.IsEditable;
                
                if (!textField.NoGrowOnType)
                {
                    // Fields that may grow and have Width -1, or a fill policy other than NONE or
                    // MINIMUM, stretch with their layout. All other fields get fixed size
                    // settings.
                    if (textField.Width == -1 || (!Rennetor.NData.NLayoutInfo.SizePolicy.NONE.Equals(widget.LayoutInfo.FillPolicy()) && !Rennetor.NData.NLayoutInfo.SizePolicy.MINIMUM.Equals(widget.LayoutInfo.FillPolicy())))
                    {
                        // In a dialog box, the width is frozen at the first laid-out size through
                        // MaxWidth, so typing cannot widen the field. MinWidth is only applied
                        // when a real width (0 or more) was given.
                        if (forDialogBox)
                        {
                            if (textField.Width >= 0)
                            {
                                control.MinWidth = textField.Width;
                            }
                            control.Loaded += (s, e) => {
                                control.MaxWidth = control.ActualWidth;
                            };
                        }
                        else
                        {
                            SetSizeSettings(control, textField.Width, -1, textField);
                        }
                    }
                    else
                    {
                        SetSizeSettings(control, textField.Width, -1, textField);
                    }
                }
                else
                {
                    SetSizeSettings(control, textField.Width, -1, textField);
                }
                
                // Text holds the displayed and possibly shortened value, while UnformattedValue
                // keeps the full value. The focus handlers swap between them when PrecisionFormat
                // parses to 0 or more.
                textBox.Text = textField.Text;
                AttachedProperties.SetUnformattedValue(textBox, textField.UnformattedText);
                AttachedProperties.SetPrecisionFormat(textBox, textField.PrecisionFormat);

                if (AddListeners)
                {
                    // Records which field took the mouse press, so the GotFocus handler can tell a
                    // click from keyboard focus and skip select-all when the field was clicked.
                    textBox.PreviewMouseDown += (s, e) =>
                    {
                        mainWindow.LastTextFieldMouseDown = WidgetUtil.GetWidgetFullPathTag(control);
                    };

                    textBox.GotFocus += (s, e) =>
                    {
                        WidgetPath path = (WidgetPath)control.Tag;
                        // For precision fields, focus stores the short text as ShortValue and
                        // shows the full value for editing, for example "3.14" shown becomes
                        // "3.14159". PreviewMouseUp later uses ShortValue to map the caret.
                        if (ParseUtil.parsePrecisionFormat(AttachedProperties.GetPrecisionFormat(textBox)) >= 0)
                        {
                            AttachedProperties.SetShortValue(textBox, textBox.Text);
                            textBox.Text = AttachedProperties.GetUnformattedValue(textBox);
                        }
                        AttachedProperties.WidgetTransition widgetTransitionType = AttachedProperties.GetWidgetTransition(textBox);
                        // The value to compare on lost focus is always recorded. Without a
                        // transition such as tabbing, any leftover transition state is
                        // cleared.
                        AttachedProperties.SetOldValue(textBox, textBox.Text);
                        if (widgetTransitionType == AttachedProperties.WidgetTransition.NONE)
                        {
                            AttachedProperties.ClearWidgetTransition(textBox);
                        }
                        // Select-all happens only when focus arrived by keyboard or program, not
                        // when this field was the last one pressed with the mouse. That way a
                        // click still places the caret.
                        if (WidgetUtil.GetWidgetFullPathTag(control) != mainWindow.LastTextFieldMouseDown)
                        {
                            textBox.SelectAll();
                        }
                    };

                    // Tab sets TABBING_OUT, which makes LostFocus send the change even when focus
                    // lands on a completion menu.
                    textBox.PreviewKeyDown += (s, e) =>
                    {
                        if (e.Key == System.Windows.Input.Key.Tab)
                        {
                            AttachedProperties.SetWidgetTransition(textBox, AttachedProperties.WidgetTransition.TABBING_OUT);
                        }
                    };

                    // Runs its selection mapping only on the first mouse-up after focus in this
                    // field, because LastTextFieldMouseUp is set here and reset to null in
                    // LostFocus. It adjusts the caret, which was placed on the short text, to the
                    // full text now shown.
                    textBox.PreviewMouseUp += (s, e) =>
                    {
                        mainWindow.LastTextFieldMouseDown = null;
                        string tag = WidgetUtil.GetWidgetFullPathTag(control);
                        if (tag != mainWindow.LastTextFieldMouseUp)
                        {
                            mainWindow.LastTextFieldMouseUp = tag;
                            if (ParseUtil.parsePrecisionFormat(AttachedProperties.GetPrecisionFormat(textBox)) >= 0)
                            {
                                int selectionStart = textBox.SelectionStart;
                                int selectionLength = textBox.SelectionLength;
                                string oldValue = AttachedProperties.GetShortValue(textBox);
                                string newValue = textBox.Text;
                                
                                if (oldValue != null)
                                {
                                    // With short "3.14" (4) and full "3.14159" (7), a caret at 4
                                    // or beyond moves to 7. A selection from 0 covering 4 to 6
                                    // characters becomes select-all.
                                    if (selectionStart >= oldValue.Length && selectionLength == 0)
                                    {
                                        textBox.SelectionStart = newValue.Length;
                                    }
                                    else if (selectionStart == 0 && selectionLength >= oldValue.Length
                                        && selectionLength < newValue.Length)
                                    {
                                        textBox.SelectAll();
                                    }
                                }
                            }
                        }
                    };

                    textBox.LostFocus += (s, e) =>
                    {
                        // The transition is read into a local before it is cleared, and the check
                        // further down still uses the TABBING_OUT value.
                        AttachedProperties.WidgetTransition widgetTransitionType = AttachedProperties.GetWidgetTransition(textBox);
                        if (widgetTransitionType == AttachedProperties.WidgetTransition.TABBING_OUT)
                        {
                            AttachedProperties.ClearWidgetTransition(textBox);
                        }
                        mainWindow.LastTextFieldMouseUp = null;
                        string oldValue = AttachedProperties.GetOldValue(textBox);
                        string newValue = textBox.Text;
                        int precisionFormat = ParseUtil.parsePrecisionFormat(AttachedProperties.GetPrecisionFormat(textBox));
                        double newDoubleValue;
                        // Only text that parses as a double and has no comma is reformatted.
                        // newValue keeps the pre-format text, so the comparison and
                        // UnformattedValue below use the typed value, and reformatting alone never
                        // counts as a change.
                        if (precisionFormat >= 0 && double.TryParse(newValue, out newDoubleValue) && newValue.IndexOf(',') < 0)
                        {
                            textBox.Text = ParseUtil.formatInputString(newValue, newDoubleValue, precisionFormat);
                        }
                        FrameworkElement focusedElement = System.Windows.Input.Keyboard.FocusedElement as FrameworkElement;
                        bool completionMenu = false;
                        // The move counts as going to a completion menu only when focus lands
                        // inside an ExpressionCompletionBox or on an element tagged with a
                        // WidgetPath. Fields whose completion type is NONE never take part.
                        if (focusedElement != null && (WidgetUtil.GetParentOfType<ExpressionCompletionBox>(focusedElement) != null || focusedElement.Tag is WidgetPath)
                            && !Rennetor.NData.NTextField.ExpressionCompletionType.NONE.Equals(textField.GetExpressionCompletionType()))
                        {
                            // A completion button that returns after completion gets this text box
                            // as ReturnAddress, so the popup it opens can write its result back.
                            // The field's own change command is then held back.
                            if (focusedElement is PushButton)
                            {
                                PushButton button = focusedElement as PushButton;
                                if (button.ReturnAfterCompletion)
                                {
                                    completionMenu = true;
                                    button.ReturnAddress = textBox;
                                }
                            }
                            else if(focusedElement is ToolBarButton)
                            {
                                ToolBarButton button = focusedElement as ToolBarButton;
                                if (button.ReturnAfterCompletion)
                                {
                                    completionMenu = true;
                                    button.ReturnAddress = textBox;
                                }
                            }
                            else if (WidgetUtil.GetParentOfType<ExpressionCompletionBox>(focusedElement) != null
                                && focusedElement is MultiTreeViewItem)
                            {
                                completionMenu = true;
                                WidgetUtil.GetParentOfType<ExpressionCompletionBox>(focusedElement).SetReturnAddress(textBox);
                            }
                        }
                        // OldValue was set on GotFocus, so an edit that ends with the same text
                        // sends nothing.
                        if (newValue != oldValue)
                        {
                            WidgetPath path = (WidgetPath)control.Tag;
                            if (!path.IsMute)
                            {
                                AttachedProperties.SetUnformattedValue(textBox, newValue);
                                // When focus went to a completion element, no WidgetChangeCommand
                                // is sent, unless the field was left with Tab.
                                if (!completionMenu || widgetTransitionType == AttachedProperties.WidgetTransition.TABBING_OUT)
                                {
                                    mainWindow.CommandManager.Run(new WidgetChangeCommand(mainWindow, control, path.PathTag,
                                        path.ViewTag, WidgetChangeCommand.ChangeWidgetType.TEXTFIELD, newValue));

                                }
                            }
                        }

                        // Clearing ShortValue means the mouse-up caret mapping only applies again
                        // after the next GotFocus has stored a fresh short value.
                        AttachedProperties.SetShortValue(textBox, null);
                    };
                 
                }

                    // With a completion type set, the field is wrapped in an
                    // ExpressionCompletionBox and the box, not the field, goes into the grid.
                    if(! Rennetor.NData.NTextField.ExpressionCompletionType.NONE.Equals(textField.GetExpressionCompletionType()))
                    {
                        ExpressionCompletionBox expressionCompletion = new ExpressionCompletionBox(this);

                        if (widget.Keys != null)
                        {
                            // Only key values found in this list are kept on the widget. For
                            // example, Keys {10, 5} becomes {10}, and {5} becomes null because
                            // nothing is left.
                            int[] keys = { 10, 162, 128, 129, -1 };
                            List<int> newKeys = new List<int>();

                            foreach (int key in widget.Keys)
                            {
                                if (Array.IndexOf(keys, key) >= 0)
                                {
                                    newKeys.Add(key);
                                }
                            }

                            if (newKeys.Count > 0)
                            {
                                widget.Keys = newKeys.ToArray();
                            }
                            else
                            {
                                widget.Keys = null;
                            }
                        }

                        // Remove context menu
                        widget.HasContextMenu = false;

                        // The inner control gets its name and WidgetPath directly, since addToGrid
                        // below tags the wrapper with "_completion" names. The LostFocus handler
                        // reads the path from control.Tag.
                        control.Name = WidgetUtil.GetWidgetName(widget.PathTag);
                        control.Tag = new WidgetPath(viewTag, widget.Tag, widget.PathTag);

                        expressionCompletion.AttachTextBox(textBox, textField.PathTag, textField.GetExpressionCompletionType(), null);

                        addToGrid(panel, expressionCompletion, widget, widget.Tag + "_completion", widget.PathTag + "_completion");

                        return expressionCompletion;
                    }
                    else
                    {
                        addToGrid(panel, control, widget);
                    }

                    return control;
            }
        }

        /// <summary>
        /// Builds a header from optional text, an optional back/forth toolbar and optional
        /// breadcrumbs, and collapses whichever part has no content. The header is placed at row 0,
        /// column 0 of the panel directly, without addToGrid.
        /// </summary>
        public FrameworkElement AddBreadcrumbHeader(Panel panel, NBreadcrumbHeader nBreadcrumbHeader, string viewTag)
        {
            bool isTextEmpty = true;
            bool isBreadcrumbsEmpty = true;

            BreadcrumbHeader breadcrumbHeader = new BreadcrumbHeader();

            if (nBreadcrumbHeader.Text != null)
            {
                isTextEmpty = false;
                breadcrumbHeader.Text.Content = nBreadcrumbHeader.Text;
            }
            if (nBreadcrumbHeader.ToolBar != null)
            {
                isBreadcrumbsEmpty = false;
                breadcrumbHeader.BreadcrumbBar.BackAndForths.Children.Add(MakeToolBar(nBreadcrumbHeader.ToolBar, nBreadcrumbHeader.ToolBar.Tag, Orientation.Horizontal));
            }
            if(nBreadcrumbHeader.Breadcrumbs != null)
            {
                isBreadcrumbsEmpty = false;

                Style breadcrumbButtonStyle = (Style) mainWindow.MainView.FindResource("BreadcrumbButtonStyle");

                // Every crumb but the last becomes a clickable button followed by a ">" separator,
                // and the last one is plain text. For example, ["A","B","C"] gives button A(0),
                // ">", button B(1), ">", text C.
                for (int i=0; i<nBreadcrumbHeader.Breadcrumbs.Length; i++)
                {
                    if (i < nBreadcrumbHeader.Breadcrumbs.Length - 1)
                    {
                        Button breadcrumb = new Button();
                        breadcrumb.Content = nBreadcrumbHeader.Breadcrumbs[i];
                        breadcrumb.VerticalAlignment = VerticalAlignment.Center;
                        breadcrumb.Style = breadcrumbButtonStyle;
                        // The click handler reads the index from Tag instead of capturing i. A C#
                        // for-loop variable is shared across iterations, so capturing it would
                        // give every button the final value.
                        breadcrumb.Tag = i;
                        breadcrumb.Click += (s, e) =>
                        {
                            // Clicking a crumb waits for a GoToPaneCommand that carries the
                            // crumb's index in this view.
                            mainWindow.CommandManager.RunAndWait(new GoToPaneCommand(mainWindow, viewTag, (int)breadcrumb.Tag));
                        };

                        breadcrumbHeader.BreadcrumbBar.Breadcrumbs.Children.Add(breadcrumb);

                        TextBlock seperator = new TextBlock();
                        seperator.VerticalAlignment = VerticalAlignment.Center;
                        seperator.Text = ">";
                        Style blacky = (Style) mainWindow.MainView.FindResource("BreadcrumbSeparatorStyle");
                        seperator.Style = blacky;

                        breadcrumbHeader.BreadcrumbBar.Breadcrumbs.Children.Add(seperator);
                    }
                    else
                    {
                        TextBlock breadcrumb = new TextBlock();
                        breadcrumb.Text = nBreadcrumbHeader.Breadcrumbs[i];
                        breadcrumb.VerticalAlignment = VerticalAlignment.Center;
                        breadcrumbHeader.BreadcrumbBar.Breadcrumbs.Children.Add(breadcrumb);
                    }
                }
            }

            if (isTextEmpty)
            {
                breadcrumbHeader.Text.Visibility = Visibility.Collapsed;
            }
            if (isBreadcrumbsEmpty)
            {
                breadcrumbHeader.BreadcrumbBar.Visibility = Visibility.Collapsed;
            }
            else
            {
                breadcrumbHeader.BreadcrumbBar.Style = (Style) mainWindow.MainView.FindResource("BreadcrumbBarStyle");
            }

            Grid.SetColumn(breadcrumbHeader, 0);
            Grid.SetColumnSpan(breadcrumbHeader, 1);
            Grid.SetRow(breadcrumbHeader, 0);
            Grid.SetRowSpan(breadcrumbHeader, 1);

            panel.Children.Add(breadcrumbHeader);

            return breadcrumbHeader;
        }

        public FrameworkElement AddToolBar(Panel panel, NWidget widget)
        {
            NToolBar nToolBar = (NToolBar)widget;
            Orientation o = Orientation.Horizontal;
            // Any orientation value other than Vertical leaves the toolbar horizontal.
            switch (nToolBar.getOrientation())
            {
                case NToolBar.ToolbarOrientation.Horizontal:
                    o = Orientation.Horizontal;
                    break;
                case NToolBar.ToolbarOrientation.Vertical:
                    o = Orientation.Vertical;
                    break;
            }

            SimpleToolBar toolBar = MakeToolBar(nToolBar.Menu, widget.PathTag, o);
            addToGrid(panel, toolBar, widget);
            return toolBar;
        }

        public SimpleToolBar MakeToolBar(NMenu nMenu, string toolbarPathTag, Orientation orientation)
        {
            SimpleToolBar toolBar = new SimpleToolBar();
            toolBar.Name = WidgetUtil.GetWidgetName(nMenu.Tag);
            // Tag has to be set before FillToolbar runs, because FillToolbar takes the toolbar's
            // PathTag from it for its buttons' paths.
            toolBar.Tag = new WidgetPath(viewTag, nMenu.Tag, toolbarPathTag);
            toolBar.Orientation = orientation;
            FillToolbar(toolBar, nMenu);

            return toolBar;
        }

        /// <summary>
        /// Fills or extends a toolbar from nMenu. Append false first clears existing children.
        /// Buttons are collected into the current separator binding, so each separator's visibility
        /// follows the buttons added since the previous separator through
        /// SeparatorVisibilityConverter.
        /// </summary>
        public void FillToolbar(SimpleToolBar toolbar, NMenu nMenu)
        {
            string toolbarPathTag = nMenu.Tag;
            if (toolbar.Tag != null) {
                toolbarPathTag = (toolbar.Tag as WidgetPath).PathTag;
            }
            if (!nMenu.Append)
            {
                toolbar.ToolBarPanel.Children.Clear();
            }
            // isFirst is true only when appending, and only until the first GUI-targeted item has
            // been handled. Items not targeted at the GUI are skipped without resetting it.
            bool isFirst = nMenu.Append;
            MultiBinding binding = CreateSeparatorBinding();
            foreach (NMenuItem menuItem in nMenu.Items)
            {
                if (menuItem.IsTargetGUI())
                {
                    if (menuItem is NMenuSeparator)
                    {
                        Separator separator = new Separator();
                        switch (toolbar.Orientation)
                        {
                            case Orientation.Horizontal: 
                                separator.Style = (Style)mainWindow.MainView.FindResource("HorizontalSeparator");
                                break;
                            case Orientation.Vertical:
                                separator.Style = (Style)mainWindow.MainView.FindResource("VerticalSeparator");
                                break;
                        }
                        
                        toolbar.Add(separator);

                        if (isFirst)
                        {
                            // When an appended menu starts with a separator, the loop walks back
                            // from the element just before the new separator to the previous
                            // separator and binds those existing children. The new separator then
                            // also reacts to the buttons that were already there.
                            for (int i = toolbar.ToolBarPanel.Children.Count - 2; i >= 0; i--)
                            {
                                UIElement element = toolbar.ToolBarPanel.Children[i];

                                if (element is Separator)
                                {
                                    break;
                                }

                                AddMultiBinding(binding, element as ToolBarButton);
                            }                    
                        }

                        separator.SetBinding(Separator.VisibilityProperty, binding);
                        // A fresh MultiBinding starts the next group, because WPF does not allow a
                        // binding to be changed once it has been applied. Buttons after the last
                        // separator stay in a binding that is never attached.
                        binding = CreateSeparatorBinding();

                    }
                    else if (menuItem is NAction)
                    {

                        NAction action2 = (NAction)menuItem;
                        ToolBarButton button = makeToolbarButtonForSimpleToolbar();
                        setAction(button, toolbarPathTag, action2, menuItem, nMenu);
                        toolbar.Add(button);
                        AddMultiBinding(binding, button);
                    }
                    else if (menuItem is NMenuWithAction)
                    {
                        NAction action = ((NMenuWithAction)menuItem).Action;

                        ToolBarButton button = makeToolbarButtonForSimpleToolbar();
                        setAction(button, toolbarPathTag, action, menuItem, nMenu);
                        toolbar.Add(button);
                        AddMultiBinding(binding, button);
                    }
                    else if (menuItem is NMenu)
                    {
                        NMenu menu = (NMenu)menuItem;
                        // The menu command is built once here and reused on every open. A context
                        // of exactly "WIDGET" sends ContextPathTag, and any other value sends
                        // ContextTag.
                        BridgeCommand command = new GetContextMenuCommand(mainWindow, menu.Tag, viewContainer,
                                                                        viewTag, menu.Context == "WIDGET" ? menu.ContextPathTag : menu.ContextTag,
                                                                        menu.Context, nMenu.Manager, menu.FullName, menu.HasBlockingGet);
                        ToolBarButton button = makeToolbarButtonForSimpleToolbar();
                        // Expression-tree menus mark the button ReturnAfterCompletion, so a text
                        // field losing focus to it stores itself as ReturnAddress. On open, that
                        // address moves to the popup and is cleared from the button. The popup is
                        // added to the toolbar in place of the button.
                        if (((NMenu)menuItem).ShowAsExpressionTree)
                        {
                            button.ReturnAfterCompletion = true;
                            ExpressionTreePopup exprTreePopup = new ExpressionTreePopup(this);
                            exprTreePopup.AttachButton(button);
                            if (AddListeners)
                            {
                                button.OpenMenu += (s, e) =>
                                {
                                    WidgetPath path = (WidgetPath)button.Tag;
                                    // The menu is fetched synchronously each time it opens, and
                                    // nothing is shown when the answer has no Menu.
                                    CommandAnswer answer = mainWindow.CommandManager.RunAndWait(command);

                                    if (answer.Menu != null)
                                    {
                                        exprTreePopup.SetReturnAddress(button.ReturnAddress);
                                        button.ReturnAddress = null;
                                        exprTreePopup.ShowExpressionTreePopup(answer.Menu);
                                    }
                                };
                            }
                            toolbar.Add(exprTreePopup);
                        }
                        else
                        {
                            WidgetUtil.AddContextMenu(button);
                            if (AddListeners)
                            {
                                button.OpenMenu += (s, e) =>
                                {
                                    WidgetPath path = (WidgetPath)button.Tag;
                                    CommandAnswer answer = mainWindow.CommandManager.RunAndWait(command);

                                    if (answer.Menu != null)
                                    {
                                        // The context menu opens only when GetContextMenu returns
                                        // true.
                                        bool isOpen = WidgetUtil.GetContextMenu(mainWindow, button.ContextMenu, answer.Menu, path.ViewTag);
                                        button.ContextMenu.IsOpen = isOpen;
                                    }
                                };
                            }
                            toolbar.Add(button);
                        }

                        // Tag is set after the handlers are attached, but they read it only when
                        // the menu opens. An icon replaces the text label, while the tooltip
                        // always comes from the text when there is one.
                        button.ButtonType = ToolBarButton.Type.Menu;
                        button.Name = WidgetUtil.GetWidgetName(menu.FullName);
                        button.Tag = new WidgetPath(viewTag, menuItem.Tag, menu.FullName);
                        button.IsEnabled = menu.IsEnabled;
                        if (menu.IsVisible)
                        {
                            button.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            button.Visibility = Visibility.Collapsed;
                        } 
                        if (menu.Icon != null)
                        {
                            button.Icon = WidgetUtil.GetImageSource(menu.Icon);
                        }
                        else
                        {
                            button.Text = menu.Text;
                        }
                        if (menu.Text != null)
                        {
                           WidgetUpdateManager.UpdateToolTip(button, menu.Text);
                        }

                        AddMultiBinding(binding, button);
                    }
                    else
                    {
                        // Any GUI-targeted item that is not a separator, action, menu with action
                        // or menu stops the fill with an exception.
                        throw new NotImplementedException("Unknown menu type");
                    }
                    isFirst = false;
                }
            }
        }
        /// <summary>
        /// Adds one binding to the button's Visibility, which the separator converter combines with
        /// the other buttons in the same group.
        /// </summary>
        private static void AddMultiBinding(MultiBinding multiBinding, ToolBarButton button)
        {
            multiBinding.Bindings.Add(new Binding
            {
                Source = button,
                Path = new PropertyPath(ToolBarButton.VisibilityProperty)
            });
        }
        /// <summary>
        /// Creates a toolbar button whose Foreground follows the nearest SimpleToolBar ancestor.
        /// The binding resolves once the button is in the toolbar's tree.
        /// </summary>
        private ToolBarButton makeToolbarButtonForSimpleToolbar()
        {
            ToolBarButton button = new ToolBarButton();

            Binding bi = new Binding();
            bi.RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(SimpleToolBar), 1);
            bi.Path = new PropertyPath(SimpleToolBar.ForegroundProperty);
            button.SetBinding(ToolBarButton.ForegroundProperty, bi);

            return button;
        }

        private MultiBinding CreateSeparatorBinding()
        {
            MultiBinding binding = new MultiBinding();
            binding.Converter = new SeparatorVisibilityConverter();
            return binding;
        }

        /// <summary>
        /// Configures a toolbar button from an action. A context equal to "widget" in any case
        /// gives the button the toolbar's path tag, and any other context gives it the item's own
        /// tag.
        /// </summary>
        public void setAction(
            ToolBarButton button,
            string buttonPathTag,
            NAction nAction,
            NMenuItem nMenuItem,
            NMenu nMenu
        )
        {
            button.Name = WidgetUtil.GetWidgetName(nAction, nMenu.FullName, nMenuItem);
            button.Tag = new WidgetPath(viewTag, nMenuItem.Tag, "widget".Equals(nAction.Context.ToLower()) ? buttonPathTag : nMenuItem.Tag);
            
            button.IsEnabled = nAction.IsEnabled;
            button.Focusable = nAction.IsFocusable;
            button.ForceText = nAction.ForceText;

            AttachedProperties.SetWidgetBlockingMethod(button, WidgetUtil.GetActionWidgetBlockingMethod(nAction));

            switch (nAction.GetActionType())
            {
                // Arrow buttons fetch their menu when opened, using the button's current Tag and
                // the item as an NMenuWithAction. The context menu is attached and filled here,
                // but not opened explicitly.
                case NAction.ActionType.ARROW:
                    button.ButtonType = ToolBarButton.Type.Arrow;
                    if (AddListeners)
                    {
                        button.OpenMenu += (s, e) =>
                        {
                            WidgetPath path = (WidgetPath)button.Tag;
                            BridgeCommand command = new GetContextMenuCommand(mainWindow, path.PathTag, viewContainer, path.ViewTag, 
                                nAction.WidgetPathTag, nAction.Context, nMenu.Manager, ((NMenuWithAction)nMenuItem).FullName, ((NMenuWithAction)nMenuItem).HasBlockingGet);
                            CommandAnswer answer = mainWindow.CommandManager.RunAndWait(command);

                            if (answer.Menu != null)
                            {
                                WidgetUtil.AddContextMenu(button);
                                WidgetUtil.GetContextMenu(mainWindow, button.ContextMenu, answer.Menu, path.ViewTag);
                            }
                        };
                    }
                    break;
                case NAction.ActionType.PUSH:
                    button.ButtonType = ToolBarButton.Type.Push;
                    break;
                case NAction.ActionType.TOGGLE:
                    button.ButtonType = ToolBarButton.Type.Toggle;
                    button.IsChecked = nAction.IsSelected;
                    break;
                case NAction.ActionType.RADIO:
                    button.ButtonType = ToolBarButton.Type.Radio;
                    button.IsChecked = nAction.IsSelected;
                    break;
            }

            // Tooltip priority with an icon: a non-empty AcceleratedTooltip, then text plus
            // accelerator such as "Save (Ctrl+S)", then plain text unless ForceText already shows
            // it. With ForceText and no accelerator information, the tooltip is null.
            if (nAction.Icon != null)
            {
                button.Icon = WidgetUtil.GetImageSource(nAction.Icon);
                if (nAction.ForceText)
                {
                    button.Text = nAction.Text;
                }

                string tooltip = null;

                if (nAction.AcceleratedTooltip != null && nAction.AcceleratedTooltip.Count() > 0)
                {
                    tooltip = nAction.AcceleratedTooltip;
                }
                else if (nAction.AcceleratorDescription != null)
                {
                    tooltip = nAction.Text + " (" + nAction.AcceleratorDescription + ")";
                }
                else if(!nAction.ForceText)
                {
                    tooltip = nAction.Text;
                }

                WidgetUpdateManager.UpdateToolTip(button, tooltip);
            }
            else
            {
                // Without an icon the text is always shown, so only an AcceleratedTooltip is set
                // as tooltip.
                if (nAction.AcceleratedTooltip != null && nAction.AcceleratedTooltip.Count() > 0)
                {
                    WidgetUpdateManager.UpdateToolTip(button, nAction.AcceleratedTooltip);
                }
                button.Text = nAction.Text;
            }
            // Hidden actions are collapsed, while visible ones keep their default visibility.
            if (!nAction.IsVisible)
            {
                button.Visibility = Visibility.Collapsed;
            }
            if (AddListeners)
            {
                button.Click += (s, e) =>
                {
                    // Clicks are ignored while a command started from this button is still
                    // running.
                    if (AttachedProperties.GetRunningButtonCommand(button, mainWindow) == null)
                    {
                        Action toggle = null;
                        if (button.ButtonType == ToolBarButton.Type.Toggle || (button.ButtonType == ToolBarButton.Type.Radio))
                        {
                            // For toggle and radio buttons, RunAction receives a callback that
                            // flips IsChecked later through the dispatcher. Whether and when it
                            // runs is up to RunAction.
                            toggle = () =>
                            {
                                mainWindow.MainView.GetDispatcher().BeginInvoke(new Action(() =>
                                {
                                    button.IsChecked = !button.IsChecked;
                                }));
                            };
                        }
                        // afterCommand passes the started command to preventDoubleClick for this
                        // button. The target is WidgetPathTag for widget-context actions and
                        // WidgetTag otherwise.
                        Action<BridgeCommand> afterCommand = cmd => WidgetUtil.preventDoubleClick(button, cmd, mainWindow);
                        WidgetUtil.RunAction(mainWindow, nAction.Tag, viewTag, nAction.Context,
                                    nAction.GetContextType() == NAction.ActionContextType.WIDGET ? nAction.WidgetPathTag : nAction.WidgetTag,
                                    null, nAction.IsBlocking, WidgetUtil.GetArguments(mainWindow, nAction), nAction.IsFocusable, false,
     /* toggle */ toggle, afterCommand, false);
                    }
                };
            }
            // Cancel-progress actions get a second click handler that also sends a
            // ProgressCommand, separate from the action run above.
            if (nAction.IsCancelProgress && AddListeners)
            {
                button.Click += (s, e) =>
                {
                    mainWindow.CommandManager.Run(new ProgressCommand(mainWindow, true, -1, false));
                };
            }
        }
    }
}
