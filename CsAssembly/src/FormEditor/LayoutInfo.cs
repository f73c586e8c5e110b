using System.Windows;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// Where a form-editor widget sits in the grid layout: its cell, spans, margins and the WPF
    /// alignment it takes in that cell (copied from the widget's NLayoutInfo).
    /// </summary>
    public class LayoutInfo
    {
        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
        public int VerticalMargin { get; set; }
        public int HorizontalMargin { get; set; }
        public HorizontalAlignment HAlign { get; set; }
        public VerticalAlignment VAlign { get; set; }
    }
}
