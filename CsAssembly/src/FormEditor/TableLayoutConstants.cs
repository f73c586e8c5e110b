using System.Windows.Media;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// Sizes, brushes and pens shared by the grid-mode adorners of the form editor.
    /// </summary>
    public static class TableLayoutConstants
    {
        /// <summary>Half width of the band around a widget or table edge that starts a resize.</summary>
        public const double ResizeHotZoneRadius = 4;
        public const double DragHandleRadius = 3;
        public const double CellBorderWidth = 0.5;
        public const double SelectedCellBorderWidth = 2;
        public const double SelectedWidgetBorderWidth = 2;
        /// <summary>Height of the header band above the columns and width of the band left of the rows.</summary>
        public const int ColumnHeaderHeight = 20;
        public const int RowHeaderWidth = 20;
        public const int ArrowLength = 4;
        public const string HeaderTextFont = "Segoe UI";
        public const double HeaderTextFontSize = 10;

        public static readonly Brush CellBorderBrush = Brushes.LightSteelBlue;
        public static readonly Brush HeaderTextBrush = Brushes.DimGray;

        public static SolidColorBrush GetHeaderBrush()
        {
            return new SolidColorBrush(Color.FromRgb(0xEE, 0xF3, 0xFA));
        }

        /// <summary>Header fill of columns taken from an inherited layout.</summary>
        public static SolidColorBrush GetInheritedHeaderBrush()
        {
            return new SolidColorBrush(Color.FromRgb(0xE4, 0xE4, 0xE4));
        }

        /// <summary>Fill of the header of a selected row or column.</summary>
        public static SolidColorBrush GetRowBrush()
        {
            return new SolidColorBrush(Color.FromArgb(0x60, 0x87, 0xCE, 0xFA));
        }

        public static Pen GetRowPen()
        {
            return new Pen(Brushes.DodgerBlue, 1.5);
        }

        public static Pen GetHeaderBorderPen()
        {
            return new Pen(Brushes.LightSteelBlue, 0.5);
        }

        public static Pen GetHeaderArrowPen()
        {
            return new Pen(Brushes.SteelBlue, 1);
        }

        public static Pen GetResizeHotZonePen()
        {
            return new Pen(Brushes.DodgerBlue, 0.5) { DashStyle = DashStyles.Dash };
        }
    }
}
