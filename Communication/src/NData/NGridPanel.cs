/*
 * Grid container with a title, size, scrolling, margin and spacing flags, and fixed sizes for
 * chosen columns and rows. FixedColumns and FixedRows hold index and size pairs, and GetFixedWidth
 * and GetFixedHeight look these up.
 */
using System.Collections.Generic;

namespace Rennetor.NData {

    public class NGridPanel : NContainer {

        public string Title { get; set; }
        public string LayoutGroup { get; set; }

        public int Height { get; set; }
        public int Width { get; set; }

        public bool HorizontallyScrollable { get; set; }
        public bool VerticallyScrollable { get; set; }
        public bool ShrinkBeforeShowingScrollbars { get; set; }

        public bool DefaultMargins { get; set; }
        public bool HorizontalMargin { get; set; }
        public bool VerticalMargin { get; set; }
        public bool HorizontalSpacing { get; set; }
        public bool VerticalSpacing { get; set; }
        public bool BigHorizontalSpacing { get; set; }
        public bool BigVerticalSpacing { get; set; }

        /// <summary>
        /// Each entry is read as {index, size}: element 0 is matched and element 1 is returned, so
        /// every array needs at least two elements.
        /// </summary>
        public List<int[]> FixedColumns { get; set; }
        public List<int[]> FixedRows { get; set; }

        public bool ExplicitGridSizing { get; set; }

        public NGridPanel() {
            HorizontallyScrollable = false;
            VerticallyScrollable = false;

            // Margins and spacing default to on, while the Big spacing flags,
            // ShrinkBeforeShowingScrollbars and ExplicitGridSizing stay false.
            DefaultMargins = true;
            HorizontalMargin = true;
            VerticalMargin = true;
            HorizontalSpacing = true;
            VerticalSpacing = true;

            Height = -1;
            Width = -1;

            FixedColumns = new List<int[]>();
            FixedRows = new List<int[]>();
        }

        /// <summary>
        /// Returns the size from the first entry whose index matches, or -1 if none does; for
        /// example, FixedColumns {[2, 80], [2, 40]} gives 80 for column 2 and -1 for column 3.
        /// </summary>
        public int GetFixedWidth( int column ) {
            foreach ( int[] item in FixedColumns ) {
                if(item[0] == column ) {
                    return item[1];
                }
            }
            return -1;
        }

        /// <summary>
        /// Same lookup as GetFixedWidth, applied to FixedRows.
        /// </summary>
        public int GetFixedHeight( int row ) {
            foreach ( int[] item in FixedRows ) {
                if(item[0] == row ) {
                    return item[1];
                }
            }
            return -1;
        }
    }
}
