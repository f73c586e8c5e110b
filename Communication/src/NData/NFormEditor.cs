using System;
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NFormEditor
    {
        /// <summary>
        /// The view where the FormEditor rests.
        /// </summary>
        public string ViewContainer { get; set; }

        /// <summary>
        /// The container widget. Contains the pic-grid.
        /// </summary>
        public NFormEditorWidget Container { get; set; }

        /// <summary>
        /// manual form width overrides the form dimension get from the netXMPn if there are changes in widgets
        /// relative size before the actual settings in form dialog.
        /// </summary>
        public int ManualFormWidth { get; set; }

        /// <summary>
        /// manual form width overrides the form dimension get from the netXMPn if there are changes in widgets
        /// relative size before the actual settings in form dialog.
        /// </summary>
        public int ManualFormHeight { get; set; }

        /// <summary>
        /// The background color.
        /// </summary>
        public NColor Background { get; set; }

        /// <summary>
        /// The path to the background image.
        /// </summary>
        public string BgImage { get; set; }

        public string BgImageHorMode { get; set; }

        public string BgImageVerMode { get; set; }

        /// <summary>
        /// Width of the background image.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Height of the background image.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Horizontal margin around form editor pic-grid, pixels.
        /// </summary>
        public int HorizontalMargin { get; set; }

        /// <summary>
        /// Vertical margin around form editor pic-grid, pixels.
        /// </summary>
        public int VerticalMargin { get; set; }

        /// <summary>
        /// Grid containing the column layout info specifications.
        /// </summary>
        public List<string> Columns { get; set; }

        /// <summary>
        /// Grid containing the row layout info specifications.
        /// </summary>
        public List<string> Rows { get; set; }

        /// <summary>
        /// Fixed columns of the pic-grid.
        /// </summary>
        public int[] FixedColumns { get; set; }

        /// <summary>
        /// Fixed rows of the pic-grid.
        /// </summary>
        public int[] FixedRows { get; set; }

        /// <summary>
        /// Indicator for whether or not the sketch grid is turned on.
        /// </summary>
        public bool SketchGridOn { get; set; }

        /// <summary>
        /// The height of the cells in pixels.
        /// </summary>
        public int SketchGridRowHeight { get; set; }

        /// <summary>
        /// The width of the cells in pixels.
        /// </summary>
        public int SketchGridColumnWidth { get; set; }

        /// <summary>
        /// [0, 1] specifying how close to the grid the widgets will
        /// 'snap-to'. 0 is off and 1 is "almost like" glue.
        /// </summary>
        public double SketchGridSnappiness { get; set; }

        /// <summary>
        /// true to align the layout rows, columns to the form margin/border
        /// </summary>
        public bool SketchGridAlignToMargin { get; set; }

        /// <summary>
        /// This can be set to true only while the "align to margin" is false. 
        /// </summary>
        public bool SketchGridSnapOnlyToGrid { get; set; }

        /// <summary>
        /// Cells that are selected in the form editor atm. An array with the row as the
        /// first value and the column as the second.
        /// </summary>
        public List<int[]> SelectedCells { get; set; }

        /// <summary>
        /// Selected rows atm (Array of indices).
        /// </summary>
        public int[] SelectedRows { get; set; }

        /// <summary>
        /// Selected columns atm (array of indices).
        /// </summary>
        public int[] SelectedColumns { get; set; }

        /// <summary>
        /// Span matrices for the pic-grid; each entry is an int array and the list starts empty.
        /// </summary>
        public List<int[]> RowSpanMatrix { get; set; }
        public List<int[]> ColumnSpanMatrix { get; set; }

        /// <summary>
        /// Indicates whether or not to lock the layout rows and columns.
        /// </summary>
        public bool LockGrid { get; set; }

        /// <summary>
        /// Indicates whether the view will have the same column layout as
        /// the selected view, in which case columns field will be ignored,
        /// and left empty.
        /// </summary>
        public bool InheritsColumns { get; set; }

        /// <summary>
        /// Tags of widgets to scroll into view; starts empty.
        /// </summary>
        public List<string> ScrollToWidgets { get; set; }

        /// <summary>
        /// Selections and lists start empty rather than null, so consumers can iterate without a
        /// null check. Both background image modes default to CENTER.
        /// </summary>
        public NFormEditor()
        {
            Columns = new List<string>();
            Rows = new List<string>();
            SelectedRows = new int[] { };
            SelectedColumns = new int[] { };
            SelectedCells = new List<int[]>();
            RowSpanMatrix = new List<int[]>();
            ColumnSpanMatrix = new List<int[]>();
            ScrollToWidgets = new List<string>();

            // Stored as the enum name so the string survives transport; the two getters below
            // parse it back.
            BgImageHorMode = BgImageHorizontalMode.CENTER.ToString();
            BgImageVerMode = BgImageVerticalMode.CENTER.ToString();
        }

        /// <summary>
        /// Case-insensitive parse; a null or unknown mode string throws.
        /// </summary>
        public BgImageHorizontalMode GetBgImgHorizontalMode() {
            return (BgImageHorizontalMode)Enum.Parse(typeof(BgImageHorizontalMode), BgImageHorMode, true);
        }

        /// <summary>
        /// Same parse rules as the horizontal getter.
        /// </summary>
        public BgImageVerticalMode GetBgImgVerticalMode() {
            return (BgImageVerticalMode)Enum.Parse(typeof(BgImageVerticalMode), BgImageVerMode, true);
        }
    }
}
