/*
 * Hosts a TextBox given to AttachTextBox and adds expression completion to it. Ctrl+Space or
 * Ctrl+? sends a context-menu command to the main window, waits for the answer, and shows the
 * returned menu in a tree popup. While the popup is open, arrow keys, Enter and Escape drive the
 * tree, and each other key release refilters the tree by the fragment before the caret. When
 * AttachedToTable is set, Text is bound two-way to the text box, and the popup's open and close
 * bracket the table's external edit. On close, focus goes back to ReturnAddress.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rennetor.Command;
using Rennetor.NData;
using IxteTia.Bridge;

namespace IxteTia.Controls
{
    /// <summary>
    /// Interaction logic for ExpressionCompletionBox.xaml
    /// </summary>
    public partial class ExpressionCompletionBox : UserControl, IExternalWidget
    {
        /// <summary>
        /// The default is null. This property is used only as the binding source created in
        /// AttachTextBox when a table is attached.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register("Text", typeof(string), typeof(ExpressionCompletionBox),
        new UIPropertyMetadata(null));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// The parameterless constructor leaves this unset, so it must be assigned before OpenPopup
        /// runs.
        /// </summary>
        public NWidgetToWpf widgetFactory { get; set; }
        private string expressionEditTag;
        private NTextField.ExpressionCompletionType expressionCompletionType;
        private string expressionCompletionMenuTag;

        public TextBox ExpressionEdit { get; private set; }

        /// <summary>
        /// Must be set before AttachTextBox, because the two-way Text binding is only created if
        /// this is non-null at that point.
        /// </summary>
        public Table AttachedToTable { get; set; }
        /// <summary>
        /// Stays null until the popup opens or SetReturnAddress is called. It is reset to null
        /// after each close.
        /// </summary>
        public FrameworkElement ReturnAddress { get; private set; }

        public ExpressionCompletionBox()
        {
            InitializeComponent();
        }

        public ExpressionCompletionBox(NWidgetToWpf widgetFactory) : this()
        {
            this.widgetFactory = widgetFactory;
        }

        public void AttachTextBox(TextBox expressionEdit,
            string expressionEditTag,
            NTextField.ExpressionCompletionType expressionCompletionType,
            string expressionCompletionMenuTag)
        {
            this.ExpressionEdit = expressionEdit;

            this.expressionEditTag = expressionEditTag;
            this.expressionCompletionType = expressionCompletionType;
            this.expressionCompletionMenuTag = expressionCompletionMenuTag;

            // Adding the box to the grid makes this control its parent, so it must not already
            // belong to another panel.
            this.ExpressionCompletionGrid.Children.Add(expressionEdit);

            expressionEdit.KeyUp += ExpressionEdit_KeyUp;
            expressionEdit.PreviewKeyDown += ExpressionEdit_PreviewKeyDown;

            if (this.AttachedToTable != null)
            {
                System.Windows.Data.Binding binding = new System.Windows.Data.Binding();
                binding.Source = this;
                binding.Path = new PropertyPath("Text");
                binding.Mode = System.Windows.Data.BindingMode.TwoWay;
                this.ExpressionEdit.SetBinding(TextBox.TextProperty, binding);
            }
        }

        /// <summary>
        /// Optional call to change popup return address. Normally return address should hold since it focusses the TextBox itself,
        /// but when embedding inside a TreeView this doesn't hold.
        /// </summary>
        public void SetReturnAddress(FrameworkElement returnAddress)
        {
            this.ReturnAddress = returnAddress;
            if (this.ReturnAddress != null)
            {
                // Marks the target with the RETURNING widget transition.
                AttachedProperties.SetWidgetTransition(this.ReturnAddress, AttachedProperties.WidgetTransition.RETURNING);
            }
        }

        /// <summary>
        /// Evaluated before KeyDown event, to get around the issue of the tab key, arrow keys etc having a special meaning and do other things (and not
        /// getting all the way to the KeyDown event). Handles shortcuts to open and to navigate the popup.
        /// </summary>
        public void ExpressionEdit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var mod = Keyboard.Modifiers;

            // Modifiers must be exactly Control, so Ctrl+Shift+Space does not open the popup. The
            // key is consumed even when the popup is not opened.
            if (mod == ModifierKeys.Control && e.Key == Key.Space || mod == ModifierKeys.Control && e.Key == Key.OemQuestion)
            {
                // No popup opens while the attached table's own popup window is open.
                if (this.AttachedToTable == null || !this.AttachedToTable.PopupWindow.IsOpen)
                {
                    OpenPopup();
                }
                e.Handled = true;
            }

            // Each branch acts only while the popup is open. Otherwise the key is left unhandled
            // and reaches the text box as usual.
            if (e.Key == Key.Enter)
            {
                if (this.TreePopup.IsOpen)
                {
                    // The selection is set to the fragment typed since the last operator before
                    // the tree's selected expression is added.
                    SelectReplacePart();
                    this.ExpressionTree.AddSelectedExpression();
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Key == Key.Left)
            {
                if (this.TreePopup.IsOpen)
                {
                    this.ExpressionTree.CollapseExpressionNode();
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Key == Key.Right)
            {
                if (this.TreePopup.IsOpen)
                {
                    this.ExpressionTree.ExpandExpressionNode();
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Key == Key.Down)
            {
                if (this.TreePopup.IsOpen)
                {
                    this.ExpressionTree.SelectNextExpression();
                    e.Handled = true;
                    return;
                }
            }

            else if (e.Key == Key.Up)
            {
                if (this.TreePopup.IsOpen)
                {
                    this.ExpressionTree.SelectPreviousExpression();
                    e.Handled = true;
                    return;
                }
            }

            else if (e.Key == Key.Escape)
            {
                if (this.TreePopup.IsOpen)
                {
                    this.TreePopup.IsOpen = false;
                    e.Handled = true;
                }
            }
        }

        public void OpenPopup()
        {
            // RunAndWait blocks until the answer arrives. A null Menu in the answer means nothing
            // is shown.
            BridgeCommand bridgeCommand = new GetContextMenuCommand(widgetFactory.GetMainWindow(), expressionEditTag, null, widgetFactory.viewTag, null, null, expressionCompletionMenuTag, null, false);

            CommandAnswer answer = widgetFactory.GetMainWindow().CommandManager.RunAndWait(bridgeCommand);

            if (answer.Menu != null)
            {
                ShowExpressionTreePopup(answer.Menu);
            }
        }

        private void ExpressionEdit_KeyUp(object sender, KeyEventArgs e)
        {
            // These keys were already acted on in PreviewKeyDown. Their release is consumed only
            // while the popup is open and never triggers a refilter. After Escape closes the
            // popup, its release is left unhandled.
            if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Escape || e.Key == Key.Enter)
            {
                e.Handled = this.TreePopup.IsOpen;
                return;
            }

            if (this.TreePopup.IsOpen)
            {
                this.ExpressionTree.FilterExpressionTree(GetSearchString(), true);
            }
        }

        private void TreePopup_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                TreePopup.IsOpen = false;
                e.Handled = true;
            }
        }

        private void TreePopup_Opened(object sender, EventArgs e)
        {
            // Paired with ExitExternalEdit in TreePopup_Closed.
            if (this.AttachedToTable != null)
            {
                this.AttachedToTable.EnterExternalEdit();
            }
            // Opening the popup makes the text box the place focus returns to, unless another target was set.
            if (this.ReturnAddress == null)
            {
                this.ReturnAddress = this.ExpressionEdit;
            }
        }

        private void TreePopup_Closed(object sender, EventArgs e)
        {
            if (this.AttachedToTable != null)
            {
                this.AttachedToTable.ExitExternalEdit();
            }
            if (this.ReturnAddress != null)
            {
                // The selection is read before focusing and written back afterwards, so moving
                // focus leaves the caret and selection where they were.
                try
                {
                    var selectionStart = 0;
                    var selectionLength = 0;

                    if (this.ReturnAddress is TextBox)
                    {
                        var target = this.ReturnAddress as TextBox;
                        selectionStart = target.SelectionStart;
                        selectionLength = target.SelectionLength;
                    }

                    Keyboard.Focus(this.ReturnAddress);

                    if (this.ReturnAddress is TextBox)
                    {
                        var target = this.ReturnAddress as TextBox;
                        target.SelectionStart = selectionStart;
                        target.SelectionLength = selectionLength;
                    }
                }
                finally
                {
                    // Clearing in finally means a target set by SetReturnAddress is used for one
                    // close only. The next open falls back to the text box.
                    this.ReturnAddress = null;
                }
            }
        }

        private String GetSearchString()
        {
            // In FULL mode the filter is empty and the whole tree shows. SelectReplacePart
            // likewise leaves the selection alone in this mode.
            if (expressionCompletionType == NTextField.ExpressionCompletionType.FULL)
            {
                return "";
            }

            // The '.' separator is included here but not in SelectReplacePart. For "sum(x.ab" with
            // the caret at the end, the filter is "ab", while the replaced part is "x.ab".
            char[] separateExpressionChars = { '.', '+', '-', '*', '/', '(' };

            // Only the text before the caret is searched. Text after it is ignored.
            string searchString = this.ExpressionEdit.Text.Substring(0, this.ExpressionEdit.SelectionStart);
            int lastIndex = searchString.LastIndexOfAny(separateExpressionChars);

            if (lastIndex < 0)
            {
                // With no separator, the whole text before the caret is the filter.
                return searchString;
            }

            return searchString.Substring(lastIndex + 1, searchString.Length - lastIndex - 1);
        }

        public void SelectReplacePart()
        {
            // An existing selection is kept as the part to replace.
            if (this.ExpressionEdit.SelectionLength > 0 || expressionCompletionType == NTextField.ExpressionCompletionType.FULL)
            {
                return;
            }

            char[] separateExpressionChars = { '+', '-', '*', '/', '(' };

            string searchString = this.ExpressionEdit.Text.Substring(0, this.ExpressionEdit.SelectionStart);
            int lastIndex = searchString.LastIndexOfAny(separateExpressionChars);

            if (lastIndex < 0)
            {
                // With no separator, everything from the start up to the caret is selected.
                int selectionEnd = this.ExpressionEdit.SelectionStart;
                this.ExpressionEdit.SelectionStart = 0;
                this.ExpressionEdit.SelectionLength = selectionEnd;
                return;
            }

            int start = this.ExpressionEdit.SelectionStart;

            // Example: "sum(x.ab" with the caret at 8 has its last '(' at 3. The selection then
            // starts at 4 with length 8 - 3 - 1 = 4, covering "x.ab".
            this.ExpressionEdit.SelectionStart = lastIndex + 1;
            this.ExpressionEdit.SelectionLength = start - lastIndex - 1;
        }

        public void ShowExpressionTreePopup(NMenu menu)
        {
            // The tree is given its popup, factory, contents and owner before IsOpen is set, which
            // raises Opened and runs TreePopup_Opened.
            ExpressionTree.SetPopup(TreePopup);
            ExpressionTree.SetWidgetFactory(widgetFactory);
            ExpressionTree.PopulateExpressionTree(menu);
            ExpressionTree.SetExpressionCompletionBox(this);
            TreePopup.IsOpen = true;
        }

        private void PopupThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            var thumb = (System.Windows.Controls.Primitives.Thumb)sender;

            // The thumb's cursor selects the axis: SizeNWSE resizes both. The popup is never made
            // narrower than 120 or shorter than 80.
            if (thumb.Cursor == Cursors.SizeWE || thumb.Cursor == Cursors.SizeNWSE)
            {
                TreePopup.Width = Math.Max(120, TreePopup.Width + e.HorizontalChange);
            }
            if (thumb.Cursor == Cursors.SizeNS || thumb.Cursor == Cursors.SizeNWSE)
            {
                TreePopup.Height = Math.Max(80, TreePopup.Height + e.VerticalChange);
            }
        }

        /// <summary>
        /// Feeds key events from outside into the same handlers used for the attached text box,
        /// passing that box as the sender.
        /// </summary>
        public void PreviewKeyDown(KeyEventArgs e)
        {
            ExpressionEdit_PreviewKeyDown(ExpressionEdit, e);
        }
        public void KeyUp(KeyEventArgs e)
        {
            ExpressionEdit_KeyUp(ExpressionEdit, e);
        }

        /// <summary>
        /// Hands the text and the attached box to WidgetUtil.InsertText.
        /// </summary>
        public void InsertText(string text)
        {
            WidgetUtil.InsertText(text, ExpressionEdit);
        }
    }
}
