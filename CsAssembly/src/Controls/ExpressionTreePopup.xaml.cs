/*
 * Hosts the expression tree in a resizable popup and hands keyboard focus back to a chosen element
 * when it closes. ShowExpressionTreePopup gives the inner view the popup, fills it from a menu,
 * opens it and focuses its edit field; SetReturnAddress names the element to refocus. Escape
 * closes the popup, and the Closed handler restores focus and any text-box selection once, then
 * clears the return address.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Rennetor.NData;
using RallaVik;
using TextBox = System.Windows.Controls.TextBox;

namespace IxteTia.Controls
{
    /// <summary>
    /// Interaction logic for ExpressionTreePopup.xaml
    /// </summary>
    public partial class ExpressionTreePopup : UserControl
    {
        /// <summary>
        /// Localized hint, loaded once and shared by all instances.
        /// </summary>
        private static string hintText;

        /// <summary>
        /// Element to refocus when the popup closes; cleared after each close.
        /// </summary>
        public System.Windows.FrameworkElement ReturnAddress
        {
            get;
            private set;
        }

        public ExpressionTreePopup(NWidgetToWpf widgetFactory)
        {
            InitializeComponent();
            ExpressionTreeFilterView.SetWidgetFactory(widgetFactory);
        }

        public void AttachButton(Control button)
        {
            ExpressionTreePopupGrid.Children.Add(button);
        }

        private static void InitLocalizedStrings()
        {
            if (hintText == null)
            {
                hintText = FlLocale.getString("Double-click_or_press_Enter_to_add_selected_expression");
            }
        }

        /// <summary>
        /// The element is also tagged with the RETURNING widget transition; null clears the address
        /// without tagging anything.
        /// </summary>
        public void SetReturnAddress(System.Windows.FrameworkElement returnAddress)
        {
            ReturnAddress = returnAddress;
            if (ReturnAddress != null)
            {
                AttachedProperties.SetWidgetTransition(ReturnAddress, AttachedProperties.WidgetTransition.RETURNING);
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

        /// <summary>
        /// The text-box selection is read before Keyboard.Focus and written back afterwards, so it
        /// stays as it was while the popup was open. The finally block clears the address even if
        /// refocusing throws, so a later close does not return to it.
        /// </summary>
        private void TreePopup_Closed(object sender, EventArgs e)
        {
            if (ReturnAddress != null)
            {
                try {
                    int loc = 0;
                    int length = 0;
                    if (ReturnAddress is TextBox)
                    {
                        TextBox textBox = ReturnAddress as TextBox;
                        loc = textBox.SelectionStart;
                        length = textBox.SelectionLength;
                    }
                    Keyboard.Focus(ReturnAddress);
                    if (ReturnAddress is TextBox)
                    {
                        TextBox textBox = ReturnAddress as TextBox;
                        textBox.SelectionStart = loc;
                        textBox.SelectionLength = length;
                    }
                }
                finally {
                    ReturnAddress = null;
                }
            }
        }

        public void ShowExpressionTreePopup(NMenu menu)
        {
            // The popup is handed to the view before the view is filled, and edit focus is set
            // only after the popup opens.
            ExpressionTreeFilterView.SetPopup(TreePopup);
            InitLocalizedStrings();
            HintText.Text = hintText;
            ExpressionTreeFilterView.InitExpressionFilterView(menu);
            TreePopup.IsOpen = true;
            ExpressionTreeFilterView.SetEditFocus();
        }

        /// <summary>
        /// The thumb's cursor picks the axis: SizeWE widens, SizeNS heightens, SizeNWSE does both.
        /// Width stays at least 120 and height at least 80, so a width of 130 dragged by -30
        /// becomes 120.
        /// </summary>
        private void PopupThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            Thumb thumb = (Thumb)sender;
            if (thumb.Cursor == Cursors.SizeWE || thumb.Cursor == Cursors.SizeNWSE)
            {
                TreePopup.Width = Math.Max(120, TreePopup.Width + e.HorizontalChange);
            }
            if (thumb.Cursor == Cursors.SizeNS || thumb.Cursor == Cursors.SizeNWSE)
            {
                TreePopup.Height = Math.Max(80, TreePopup.Height + e.VerticalChange);
            }
        }
    }
}
