/*
 * Converts the form editor data's width, height and row and column size rules into WPF GridLength
 * arrays for building the layout grid: 'grow' becomes one star, 'none' becomes Auto, and 'fixed'
 * takes its pixel size from the matching fixed-size array.
 */
using Rennetor.NData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace IxteTia.FormEditor
{
    public class GridInfo
    {
        public int Width { set; get; }
        public int Height { set; get; }
        public GridLength[] RowLengths { get; private set; }
        public GridLength[] ColumnLengths { get; private set; }

        public GridInfo(NFormEditor nData)
        {
            Width = nData.Width;
            Height = nData.Height;

            RowLengths = initRowCols(nData.Rows, nData.FixedRows);
            ColumnLengths = initRowCols(nData.Columns, nData.FixedColumns);
        }

        /// <summary>
        /// fix is indexed by the entry's position in the whole list, not by a count of fixed
        /// entries: rules grow, fixed, none with fix [0, 30, 0] give Star, 30 pixels, Auto. Any
        /// other rule text throws an exception naming it, and an empty list yields an empty array.
        /// </summary>
        private GridLength[] initRowCols(List<string> rc, int[] fix)
        {
            List<GridLength> rowCol = new List<GridLength>();
            int i = 0;
            foreach (string rowG in rc)
            {
                switch (rowG)
                {
                    case "grow":
                        rowCol.Add(new GridLength(1.0, GridUnitType.Star));
                        break;
                    case "none":
                        rowCol.Add(new GridLength(1.0, GridUnitType.Auto));
                        break;
                    case "fixed":
                        rowCol.Add(new GridLength(fix[i]));
                        break;
                    default:
                        throw new Exception("Unknown grow policy: '" + rowG + "'.");
                }
                i++;
            }
            return rowCol.ToArray();
        }
    }
}
