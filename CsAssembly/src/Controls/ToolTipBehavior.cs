/*
 * Attached properties that hook an element's ToolTipOpening event while IsCustomized is true. The
 * handler lets the tooltip open when the row's cell at TableColumnIndex has a user tooltip, and
 * otherwise cancels it for a text block whose text fits. TableColumnIndex keeps its default of -1
 * unless set, and then the cell check never passes.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxteTia.Controls
{
    /// <summary>
    /// The tooltip of a table cell's text: a tooltip the server set for the cell is always shown,
    /// one that only repeats the cell's text only when the text is cut off.
    /// </summary>
    public static class ToolTipBehavior
    {
        public static readonly DependencyProperty IsCustomizedProperty = DependencyProperty.RegisterAttached(
            "IsCustomized", typeof(bool), typeof(ToolTipBehavior), new PropertyMetadata(false, IsCustomizedChanged));

        /// <summary>
        /// The column of the cell in its row's data.
        /// </summary>
        public static readonly DependencyProperty TableColumnIndexProperty = DependencyProperty.RegisterAttached(
            "TableColumnIndex", typeof(int), typeof(ToolTipBehavior), new PropertyMetadata(-1));

        public static bool GetIsCustomized(DependencyObject o) => (bool)o.GetValue(IsCustomizedProperty);
        public static void SetIsCustomized(DependencyObject o, bool value) => o.SetValue(IsCustomizedProperty, value);
        public static int GetTableColumnIndex(DependencyObject o) => (int)o.GetValue(TableColumnIndexProperty);
        public static void SetTableColumnIndex(DependencyObject o, int value) => o.SetValue(TableColumnIndexProperty, value);

        private static void IsCustomizedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var element = o as FrameworkElement;
            if (element == null)
            {
                return;
            }
            // Removing the handler first means it is attached at most once, and setting the
            // property to false leaves it detached.
            element.ToolTipOpening -= ToolTipOpening;
            if ((bool)e.NewValue)
            {
                element.ToolTipOpening += ToolTipOpening;
            }
        }

        private static void ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            var element = (FrameworkElement)sender;
            var row = element.DataContext as TableRowModel;
            int column = GetTableColumnIndex(element);
            // The index is checked against the row's data, so an unset index (-1) or a row with
            // too few cells falls through to the trimming test.
            if (row != null && column >= 0 && column < row.Data.Count && row.Data[column].IsUserToolTip)
            {
                return;
            }
            var textBlock = element as TextBlock;
            // Elements that are not text blocks always keep their tooltip; marking the event
            // handled stops it from opening.
            if (textBlock != null && !IsTrimmed(textBlock))
            {
                e.Handled = true;
            }
        }

        private static bool IsTrimmed(TextBlock textBlock)
        {
            var text = new FormattedText(textBlock.Text ?? "", CultureInfo.CurrentCulture, textBlock.FlowDirection,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                textBlock.FontSize, textBlock.Foreground);
            // The whole text is measured on one line in the block's font. For example, 120 pixels
            // of text plus 2 + 2 padding in a 100-pixel block counts as trimmed.
            return text.Width + textBlock.Padding.Left + textBlock.Padding.Right > textBlock.ActualWidth;
        }
    }
}
