/*
 * Draws a tiled sketch grid behind the form editor's LayoutPanel and computes how coordinates snap
 * to it. Initialize builds three non-hit-testable canvases, the main grid and top and left margin
 * hint strips, each painted by its own tiling DrawingBrush. Until Initialize runs the update calls
 * do nothing; afterwards UpdateLayoutGrid repositions the canvases and redraws the tiles.
 * ShowLayoutGrid toggles the grid and the ruler ticks, and GetXSnap and GetYSnap use the same cell
 * sizes and offsets as the drawing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxteTia.FormEditor
{
    public class SketchGridManager
    {
        private FormEditorPanel editorPanel;

        public SketchRulerAdorner SketchRulerAdorner { get; private set; }

        public bool IsSketchGridOn { get; set; }

        public bool IsOnlySnappingToGrid { get; set; }

        public bool IsAlignSketchGridToMargin { get; set; }

        private int sketchGridColumnWidth;
        public int SketchGridColumnWidth
        {
            get { return sketchGridColumnWidth; }
            // Zero or negative values are ignored, so the size keeps its previous value, which is
            // 0 until a positive one is first set.
            set
            {
                if (value > 0)
                {
                    sketchGridColumnWidth = value;
                }
            }
        }

        private int sketchGridRowHeight;
        public int SketchGridRowHeight
        {
            get { return sketchGridRowHeight; }
            set
            {
                if (value > 0)
                {
                    sketchGridRowHeight = value;
                }
            }
        }

        public double SketchGridSnappiness { get; set; }

        public double GridXOffSet
        {
            get  { 
                // The grid starts 20 units in, plus the horizontal margin when aligned to it; a
                // margin of 30 gives 50.
                return 
                        IsAlignSketchGridToMargin?editorPanel.HorizontalMargin+20:20; 
        }
            
        }

        public double GridYOffSet
        {
            get { 
                return 
                        IsAlignSketchGridToMargin ? editorPanel.VerticalMargin + 20:20; 
            }
        }

        private bool initialized = false;

        Canvas gridCanvas;
        Canvas topHints;
        Canvas leftHints;

        DrawingBrush brush;
        DrawingBrush topHintBrush;
        DrawingBrush leftHintsBrush;

        public SketchGridManager(FormEditorPanel parentEditor)
        {
            editorPanel = parentEditor;
        }

        public void Initialize()
        {
            // Runs only once; SketchRulerAdorner is null until then.
            if (!initialized)
            {
                SketchRulerAdorner = new SketchRulerAdorner(editorPanel.LayoutPanel);
                SketchRulerAdorner.SetTicksShown(IsSketchGridOn);
                this.brush = initBrush();
                this.gridCanvas = initBgCanvas(brush);

                topHintBrush = initBrush();
                topHints = initBgCanvas(topHintBrush);

                leftHintsBrush = initBrush();
                leftHints = initBgCanvas(leftHintsBrush);

                // initialized must be set first, since UpdateLayoutGrid does nothing while it is
                // false.
                this.initialized = true;
                UpdateLayoutGrid();
            }
        }

        public void UpdateLayoutGrid()
        {
            if (IsSketchGridOn && initialized)
            {
                UpdateGridSizeAndPosition();
                UpdateGridResolution();

            }
        }

        static DrawingBrush initBrush()
        {
            return new DrawingBrush
            {
                TileMode = TileMode.Tile,
                ViewboxUnits = BrushMappingMode.Absolute,
                ViewportUnits = BrushMappingMode.Absolute,
                Stretch = Stretch.None,
                AlignmentX = AlignmentX.Left,
                AlignmentY = AlignmentY.Top
            };
        }

        /// <summary>
        /// Hit testing is off so the canvas never takes clicks, and the very low z-index keeps it
        /// behind the panel's other children.
        /// </summary>
        static Canvas initBgCanvas(TileBrush bgBrush)
        {
            var result = new Canvas
            {
                Background = bgBrush,
                IsHitTestVisible = false
            };
            Panel.SetZIndex(result, -1000);
            return result;
        }

        public void UpdateGridResolution()
        {
            if (IsSketchGridOn && initialized)
            {
                // Each tile is SketchGridColumnWidth by SketchGridRowHeight and draws only its
                // right and bottom edges; tiling repeats them into full column and row lines.
                LineGeometry verticalLine = new LineGeometry(new Point(SketchGridColumnWidth, 0),
                    new Point(SketchGridColumnWidth, SketchGridRowHeight));
                LineGeometry horizontalLine = new LineGeometry(new Point(0, sketchGridRowHeight),
                    new Point(SketchGridColumnWidth, sketchGridRowHeight));

                // The top strip repeats only the vertical line, marking columns, and the left
                // strip only the horizontal line, marking rows, with a thinner pen than the main
                // grid; their brushes are refreshed only while aligned to the margin.
                if (IsAlignSketchGridToMargin)
                {
                    topHintBrush.Viewport = new Rect(new Point(0, 0), new Size(SketchGridColumnWidth,
                        SketchGridRowHeight));
                    var topGridDrawing = new GeometryDrawing();
                    topGridDrawing.Pen = new Pen(Brushes.Coral, 0.3);
                    topGridDrawing.Geometry = verticalLine;
                    topHintBrush.Drawing = topGridDrawing;

                    leftHintsBrush.Viewport = new Rect(new Point(0, 0), new Size(SketchGridColumnWidth,
                        SketchGridRowHeight));
                    var leftGridDrawing = new GeometryDrawing();
                    leftGridDrawing.Pen = new Pen(Brushes.Coral, 0.3);
                    leftGridDrawing.Geometry = horizontalLine;
                    leftHintsBrush.Drawing = leftGridDrawing;
                }

                brush.Viewport = new Rect(new Point(0, 0), new Size(SketchGridColumnWidth,
                    SketchGridRowHeight));
                var gridDrawing = new GeometryDrawing();
                PathGeometry pathGeometry = new PathGeometry();
                pathGeometry.AddGeometry(horizontalLine);
                pathGeometry.AddGeometry(verticalLine);
                gridDrawing.Pen = new Pen(Brushes.Coral, 0.6);
                gridDrawing.Geometry = pathGeometry;
                brush.Drawing = gridDrawing;
            }
        }

        public void UpdateGridSizeAndPosition()
        {
            // These are the explicitly set sizes; an unset size is NaN, which fails both
            // comparisons, so nothing is placed until the panel has fixed dimensions.
            if (IsSketchGridOn && initialized &&
                editorPanel.LayoutPanel.Height > 0 && editorPanel.LayoutPanel.Width > 0)
            {
                // Removing before adding keeps each canvas in the collection at most once, since
                // adding an element that already has this parent throws; the hints are removed
                // every time so turning alignment off drops them.
                editorPanel.LayoutPanel.Children.Remove(topHints);
                editorPanel.LayoutPanel.Children.Remove(leftHints);
                editorPanel.LayoutPanel.Children.Remove(gridCanvas);
                editorPanel.LayoutPanel.Children.Add(gridCanvas);

                if (IsAlignSketchGridToMargin)
                {
                    editorPanel.LayoutPanel.Children.Add(topHints);
                    editorPanel.LayoutPanel.Children.Add(leftHints);
                    topHints.Height = editorPanel.VerticalMargin;
                    // The top strip sits at y 20, is as tall as the vertical margin and runs from
                    // the grid's left offset to the panel edge, clamped to 0 on a narrower panel.
                    topHints.Width = System.Math.Max(0, editorPanel.LayoutPanel.Width - GridXOffSet);
                    Canvas.SetLeft(topHints, GridXOffSet);
                    Canvas.SetTop(topHints, 20);

                    leftHints.Height = System.Math.Max(0, editorPanel.LayoutPanel.Height - GridYOffSet);
                    leftHints.Width = editorPanel.HorizontalMargin;
                    Canvas.SetLeft(leftHints, 20);
                    Canvas.SetTop(leftHints, GridYOffSet);
                }

                // A 400-wide panel with offset 50 gives a 350-wide grid canvas starting at x 50.
                gridCanvas.Width = System.Math.Max(0, editorPanel.LayoutPanel.Width - GridXOffSet);
                gridCanvas.Height = System.Math.Max(0, editorPanel.LayoutPanel.Height - GridYOffSet);
                Canvas.SetLeft(gridCanvas, GridXOffSet);
                Canvas.SetTop(gridCanvas, GridYOffSet);

                
            }
        }

        public void ShowLayoutGrid(bool show)
        {
            // Only a change of state acts; hiding removes all three canvases, and showing re-adds
            // them through UpdateLayoutGrid.
            if (IsSketchGridOn != show)
            {
                if (!show)
                {
                    editorPanel.LayoutPanel.Children.Remove(gridCanvas);
                    editorPanel.LayoutPanel.Children.Remove(topHints);
                    editorPanel.LayoutPanel.Children.Remove(leftHints);

                }
                IsSketchGridOn = show;
                UpdateLayoutGrid();

                // Before Initialize there is no ruler adorner; Initialize sets its ticks from
                // IsSketchGridOn instead.
                if (initialized)
                {
                    SketchRulerAdorner.SetTicksShown(show);
                }
            }
        }

        public SnapInfo GetXSnap(double x0)
        {

            // Tolerance is 1 plus the snappiness percentage of half a column; a 20-wide column at
            // 50 gives 1 + 10 × 0.5 = 6.
            double snapTolerance = 1 + SketchGridColumnWidth/2.0*(SketchGridSnappiness/100.0);

            return getSnapInfoForValues(x0, snapTolerance, GridXOffSet, SketchGridColumnWidth);
          
        }

        public SnapInfo GetYSnap(double y0)
        {

            double snapTolerance = 1 + SketchGridRowHeight/2.0*(SketchGridSnappiness/100.0);

            return getSnapInfoForValues(y0, snapTolerance, GridYOffSet, SketchGridRowHeight);
        }

        private static SnapInfo getSnapInfoForValues(double coord, double snapTolerance, double startValue, double stepValue)
        {
            double step = (coord - startValue)/stepValue;
            if (step < 0)
            {
                // Coordinates before the grid start are pulled to the start line and count as
                // snapped.
                return new SnapInfo {Coord = startValue, SnapLineCoord = startValue,IsSnap=true};
            }
            else
            {
                double nearestStepCoord = System.Math.Round(step);
                // With start 20, step 20 and tolerance 6, 44 gives step 1.2 and distance 0.2 × 20
                // = 4, so it snaps to 40; 47 gives 1.35 and distance 7, so it stays at 47
                // unsnapped.
                if (System.Math.Abs(nearestStepCoord - step)*stepValue < snapTolerance)
                {
                    var snapPosition = startValue + nearestStepCoord*stepValue;
                    return new SnapInfo {IsSnap = true, Coord = snapPosition, SnapLineCoord = snapPosition};
                }
                else
                {
                    return new SnapInfo { Coord = coord, SnapLineCoord= coord, IsSnap = false};
                }
            }
        }
    }
}
