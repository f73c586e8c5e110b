/*
 * Keeps a grid inside a ScrollViewer at least as tall as its content needs while letting it fill
 * any larger viewport, so a small viewport scrolls instead of squeezing star rows.
 * getGridMinHeight estimates that height. Fixed and auto rows count with their ActualHeight. Star
 * rows count with the largest share any child demands of them, or GrowRowMin if none does, and
 * nested grids are measured recursively. MakeScrollViewerShrinking sizes the grid on Loaded and
 * follows the scroller's height changes until Unloaded, setting grid.Height explicitly each time.
 */
namespace IxteTia.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public class ShrinkingScrollViewerHelper
    {
        /// <summary>
        /// Floor both for a star row that no child asks for and for the whole result.
        /// </summary>
        private const double GrowRowMin = 10.0;

        private static double getGridMinHeight(Grid grid)
        {
            RowDefinitionCollection rows = grid.RowDefinitions;
            Dictionary<int, double> rowMinHeight = new Dictionary<int, double>();

            foreach (UIElement c in grid.Children)
            {
                FrameworkElement child = c as FrameworkElement;
                if (child != null)
                {
                    int row = Grid.GetRow(child);
                    int rowSpan = Grid.GetRowSpan(child);

                    HashSet<int> growCandidates = new HashSet<int>();
                    double sumUsedRows = 0.0;

                    // A child placed past the defined rows becomes a candidate for its own row
                    // index; this includes every child of a grid without row definitions.
                    if (rows.Count <= row)
                    {
                        growCandidates.Add(row);
                    }
                    else
                    {
                        // A span running past the row count is cut off at the last defined row.
                        for (int i = 0; i < rowSpan && row + i < rows.Count; i++)
                        {
                            if (rows[row + i].Height.IsStar)
                            {
                                growCandidates.Add(row + i);
                            }
                            else
                            {
                                sumUsedRows += rows[row + i].ActualHeight;
                            }
                        }
                    }

                    if (growCandidates.Count > 0)
                    {
                        double size;
                        if (child is Grid)
                        {
                            // A stretched grid with a positive MinHeight uses that value;
                            // otherwise the nested grid is measured by recursion.
                            if (child.VerticalAlignment == VerticalAlignment.Stretch && !double.IsNaN(child.MinHeight) && child.MinHeight > 0)
                            {
                                size = child.MinHeight;
                            }
                            else
                            {
                                size = getGridMinHeight(child as Grid);
                            }
                        }
                        else
                        {
                            // A child that is not a grid uses an explicit Height only when it is
                            // not stretched; otherwise it uses its MinHeight, which is zero by
                            // default.
                            if (child.VerticalAlignment != VerticalAlignment.Stretch && !double.IsNaN(child.Height))
                            {
                                size = child.Height;
                            }
                            else
                            {
                                size = child.MinHeight;
                            }
                        }

                        size += child.Margin.Bottom + child.Margin.Top;
                        // Example: a child with MinHeight 100 and margins of 5 and 5 that spans a
                        // fixed row of ActualHeight 30 and two star rows gives (110 - 30) / 2 = 40
                        // for each star row.
                        size -= sumUsedRows;

                        if (size > 0)
                        {
                            double newRowMinHeight = size / growCandidates.Count;
                            foreach (int row2 in growCandidates)
                            {
                                // When several children share a star row, the row keeps the
                                // largest demand, not the sum.
                                if (!rowMinHeight.ContainsKey(row2) || rowMinHeight[row2] < newRowMinHeight)
                                {
                                    rowMinHeight[row2] = newRowMinHeight;
                                }
                            }
                        }
                    }
                }
            }

            double growSum = 0;
            for (int i = 0; i < rows.Count; i++)
            {
                RowDefinition rd = rows[i];
                if (!rd.Height.IsStar)
                {
                    growSum += rd.ActualHeight;
                }
                else
                {
                    growSum += rowMinHeight.ContainsKey(i) ? rowMinHeight[i] : GrowRowMin;
                }
            }

            // With no row definitions the sum is zero, so the result is GrowRowMin.
            return Math.Max(growSum, GrowRowMin);
        }

        public static void MakeScrollViewerShrinking(ScrollViewer scroller, Grid grid)
        {
            Action<double> sizer = (suggestedSize) =>
            {
                if (scroller.ComputedHorizontalScrollBarVisibility != Visibility.Collapsed)
                {
                    // A visible horizontal scrollbar takes height from the viewport, so the grid
                    // is sized to the space left above it.
                    suggestedSize -= SystemParameters.HorizontalScrollBarHeight;
                }

                double growableSum = getGridMinHeight(grid);
                double minHeight = Math.Max(growableSum, scroller.MinHeight);

                // The grid never goes below the content minimum or the scroller's own MinHeight.
                grid.Height = Math.Max(minHeight, suggestedSize);
            };

            SizeChangedEventHandler scrolledGridSizer = (s2, e2) =>
            {
                if (e2.HeightChanged)
                {
                    sizer(e2.NewSize.Height);
                }
            };

            scroller.Loaded += (e2, s2) =>
            {
                sizer(scroller.ActualHeight);
                // The handler is removed again on Unloaded, so each load adds it only once.
                scroller.SizeChanged += scrolledGridSizer;
            };

            scroller.Unloaded += (e2, s2) =>
            {
                scroller.SizeChanged -= scrolledGridSizer;
            };
        }
    }
}
