/*
 * Turns one table-layout cell into an interactive overlay. It draws the cell border, the frame and
 * resize handles of the widget in the cell, and the widget's indicator icons and label. It also
 * turns mouse input into selection, move and resize actions on the shared TableLayoutManager. A
 * press records the start point and, on a widget border hot zone, enters resize mode with mouse
 * capture and drag scrolling. Later moves either start a widget move once past the system drag
 * distance or resize the widget live. Release ends the resize and pushes the new size back through
 * the manager and a command.
 */
using Rennetor.Command;
using MineLia.Util;
using IxteTia;
using IxteTia.Bridge;
using IxteTia.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Table = IxteTia.Controls.Table;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// One instance exists per cell; Row and Column are set once at construction and are the key
    /// for every manager lookup and selection call made here.
    /// </summary>
    public class GridCellAdorner : Adorner
    {
        /// <summary>
        /// The adorned element itself, cast to Grid in the constructor; OnRender uses its actual
        /// size as the cell rectangle.
        /// </summary>
        Grid grid = null;
        TableLayoutManager tableLayoutManager;

        public bool IsSelected { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public bool IsWidgetAdorningActive { get; private set; }
        public bool IsCellAdorningActive { get; private set; }

        /// <summary>
        /// Resize state shared by the three mouse handlers: set on a press in a border hot zone,
        /// read on every move, cleared on release. startPos is in table-panel coordinates, so later
        /// positions must be taken relative to the same panel.
        /// </summary>
        bool isResizing = false;
        ResizeType resizeType;
        Point startPos;
        double startWidth;
        double startHeight;

        bool beingMoved = false;
        /// <summary>
        /// Setting this redraws the adorner because OnRender hides the indicator icons and label
        /// while the widget is being moved.
        /// </summary>
        public bool IsBeingMoved
        {
            get { return beingMoved; }
            set { beingMoved = value; InvalidateVisual(); }
        }

        /// <summary>
        /// Passing an element that is not a Grid throws InvalidCastException at the cast below.
        /// </summary>
        public GridCellAdorner(UIElement adornedElement, int row, int column, TableLayoutManager tableLayoutManager)
            : base(adornedElement)
        {
            grid = (Grid)adornedElement;
            Row = row;
            Column = column;
            this.tableLayoutManager = tableLayoutManager;

            // An empty menu is assigned here; OnContextMenuOpening fills it each time it opens.
            ContextMenu = new ContextMenu();
            MouseLeftButtonDown += GridCellAdorner_MouseLeftButtonDown;
            PreviewMouseRightButtonDown += GridCellAdorner_PreviewMouseRightButtonDown;
            MouseMove += GridCellAdorner_MouseMove;
            MouseLeftButtonUp += GridCellAdorner_MouseLeftButtonUp;
        }

        private Grid GetTableLayoutPanel()
        {
            return tableLayoutManager.TableLayoutPanel;
        }

        /// <summary>
        /// Returns RIGHT when the pointer lies within ResizeHotZoneRadius of the widget's right
        /// edge and vertically within the widget widened by that radius. Otherwise it returns
        /// BOTTOM for the matching band along the bottom edge, else OFF. RIGHT wins where the two
        /// bands overlap at the corner. Example: width 100 and radius 4 give a right band of x
        /// strictly between 96 and 104. A direction is only reported if the widget allows resizing
        /// that way, and an empty cell always gives OFF.
        /// </summary>
        private ResizeType GetCurrResizeType(System.Windows.Input.MouseEventArgs me)
        {
            ResizeType type = ResizeType.OFF;
            FormEditorWidget actWidget = getFormEditorWidget();
            if (actWidget != null && actWidget.Widget != null)
            {
                FrameworkElement widget = actWidget.Widget;
                // Position relative to the widget, so its right edge is at x = ActualWidth and its
                // bottom edge at y = ActualHeight.
                Point hotZone = me.GetPosition(widget);
                // -- check right border
                if (hotZone.X > widget.ActualWidth - TableLayoutConstants.ResizeHotZoneRadius &&
                   hotZone.X < widget.ActualWidth + TableLayoutConstants.ResizeHotZoneRadius &&
                   hotZone.Y < widget.ActualHeight + TableLayoutConstants.ResizeHotZoneRadius &&
                   hotZone.Y > 0 - TableLayoutConstants.ResizeHotZoneRadius && actWidget.IsHorizontallyResizeable)
                {
                    type = ResizeType.RIGHT;
                }
                // -- check bottom border
                else if (hotZone.Y > widget.ActualHeight - TableLayoutConstants.ResizeHotZoneRadius &&
                        hotZone.Y < widget.ActualHeight + TableLayoutConstants.ResizeHotZoneRadius &&
                        hotZone.X > 0 - TableLayoutConstants.ResizeHotZoneRadius &&
                        hotZone.X < widget.ActualWidth + TableLayoutConstants.ResizeHotZoneRadius && actWidget.IsVerticallyResizeable)
                {
                    type = ResizeType.BOTTOM;
                }
            }
            return type;
        }

        /// <summary>
        /// Widget adorning gates the widget frame and handles, the move and resize handling, and
        /// the hot-zone cursor; cell adorning gates only the cell border.
        /// </summary>
        public void SetWidgetAdorningActive(bool isActive)
        {
            IsWidgetAdorningActive = isActive;
            InvalidateVisual();
        }

        public void SetCellAdorningActive(bool isActive)
        {
            IsCellAdorningActive = isActive;
            InvalidateVisual();
        }

        /// <summary>
        /// Affects only rendering: a selected cell draws its border with SelectedCellBorderWidth.
        /// </summary>
        public void SetSelected(bool isSelected)
        {
            IsSelected = isSelected;
            InvalidateVisual();
        }

        /// <summary>
        /// Returns null for an empty cell or a control without an editor wrapper; the handlers and
        /// OnRender re-resolve the widget here on each call instead of caching it.
        /// </summary>
        FormEditorWidget getFormEditorWidget()
        {
            FormEditorWidget actWidget = null;     // FormEditorWidget is the wrapper arround FormEditorWidgets like TextField or ComboBox
            FrameworkElement widget = tableLayoutManager.GetControl(Row, Column);  // the FormEditorWidget is defined by its Ui representation
            if (widget != null)
            {
                actWidget = FormEditorPanel.GetEditorWidget(widget);
            }

            return actWidget;
        }

        /// <summary>
        /// First decides on a resize when widget adorning is active, then applies the modifier-key
        /// selection rules; both parts can run for the same press.
        /// </summary>
        private void GridCellAdorner_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Recorded on every press; MouseMove measures the drag distance and the resize delta
            // from this point.
            startPos = e.GetPosition(GetTableLayoutPanel());

            if (IsWidgetAdorningActive)
            {
                ResizeType rT = GetCurrResizeType(e);
                // -- check if widget resize
                FormEditorWidget actWidget = getFormEditorWidget();
                if (actWidget != null && actWidget.Widget != null)
                {
                    FrameworkElement widget = actWidget.Widget;
                    if (rT == ResizeType.RIGHT)
                    {
                        isResizing = true;
                        resizeType = ResizeType.RIGHT;
                        startWidth = widget.ActualWidth;
                        // MinWidth is cleared so the drag can shrink the widget below its former
                        // minimum, down to the 5-pixel floor kept in MouseMove.
                        widget.MinWidth = 0;
                        if (widget.HorizontalAlignment == System.Windows.HorizontalAlignment.Stretch)
                        {
                            // -- if resized element has stretched alignment, change it to left
                            widget.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        }
                        // Applies the current width as an explicit Width at once, so the widget
                        // stops following a stretched or automatic size.
                        setWidthOnDrag(widget, startWidth);
                    }
                    else if (rT == ResizeType.BOTTOM)
                    {
                        isResizing = true;
                        resizeType = ResizeType.BOTTOM;
                        startHeight = widget.ActualHeight;
                        widget.MinHeight = 0;
                        if (widget.VerticalAlignment == System.Windows.VerticalAlignment.Stretch)
                        {
                            // -- if resized element has stretched alignment, change it to top
                            widget.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                        }
                        setHeightOnDrag(widget, startHeight);
                    }

                    // Shortcuts stay blocked and the mouse captured until MouseLeftButtonUp, so
                    // the drag keeps reaching this adorner after the pointer leaves the cell.
                    if (isResizing)
                    {
                        tableLayoutManager.MainWindow.BlockKeyboardShortcuts = true;
                        CaptureMouse();
                        tableLayoutManager.DragScroll.Start(100);
                    }
                }
            }
            bool isAltDown = Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
            bool isCtrlDown = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            bool isShiftDown = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
            // Ctrl alone toggles this cell, and Shift alone extends a rectangle selection. A
            // double click, or any press with Alt, selects the widget and runs the double-click
            // command. A plain press selects the widget only when widget adorning is off, which
            // leaves a plain press on an adorned widget free to become a move or resize.
            if (isCtrlDown && !isShiftDown && !isAltDown)
            {
                // -- toggle selected cell
                if (tableLayoutManager.IsCellSelected(Row, Column))
                {
                    tableLayoutManager.RemoveSelectCell(Row, Column);
                }
                else
                {
                    tableLayoutManager.AddSelectCell(Row, Column);
                }
            }
            else if (isShiftDown && !isCtrlDown && !isAltDown)
            {
                tableLayoutManager.RectangleSelectCell(Row, Column);
            }
            else if (e.ClickCount == 2 || isAltDown)
            {
                tableLayoutManager.SelectWidgetInCell(Row, Column);

                FrameworkElement widget = tableLayoutManager.GetControl(Row, Column);
                if (widget != null)
                {
                    FormEditorWidget actWidget = FormEditorPanel.GetEditorWidget(widget);
                    if (actWidget != null)
                    {
                        // The Alt and Ctrl states are passed on; with Alt held, a single click
                        // also reaches this command.
                        tableLayoutManager.MainWindow.CommandManager.Run(new FormEditorDoubleClickCommand(tableLayoutManager.MainWindow, actWidget.EntityPath, isAltDown, isCtrlDown));
                    }
                }
            }
            else if (!IsWidgetAdorningActive)
            {
                tableLayoutManager.SelectWidgetInCell(Row, Column);

                startPos = e.GetPosition(GetTableLayoutPanel());
            }
        }

        /// <summary>
        /// Acts only while widget adorning is active; otherwise the cursor is reset to the arrow.
        /// </summary>
        private void GridCellAdorner_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsWidgetAdorningActive)
            {
                // -- initialize dragging
                if (!IsBeingMoved && !isResizing && e.LeftButton == MouseButtonState.Pressed)
                {
                    FormEditorWidget actWidget = getFormEditorWidget();
                    if (actWidget != null && actWidget.Widget != null)
                    {
                        FrameworkElement widget = actWidget.Widget;
                        Point currPos = e.GetPosition(GetTableLayoutPanel());
                        if (Math.Abs(currPos.X - startPos.X) >= SystemParameters.MinimumHorizontalDragDistance || Math.Abs(currPos.Y - startPos.Y) >= SystemParameters.MinimumVerticalDragDistance)
                        {
                            // startPos is stored in panel coordinates, so it is translated into
                            // widget space before the bounds test.
                            Point relativePos = GetTableLayoutPanel().TranslatePoint(startPos, widget);
                            if (relativePos.X > 0 - TableLayoutConstants.ResizeHotZoneRadius
                                && relativePos.Y > 0 - TableLayoutConstants.ResizeHotZoneRadius
                                && relativePos.X < widget.ActualWidth + TableLayoutConstants.ResizeHotZoneRadius
                                && relativePos.Y < widget.ActualHeight + TableLayoutConstants.ResizeHotZoneRadius)
                            {
                                tableLayoutManager.StartMovingWidget(widget, e);
                            }
                        }
                    }
                }

                GetCurrResizeType(e);
                if (isResizing)
                {
                    FormEditorWidget actWidget = getFormEditorWidget();
                    if (actWidget != null && actWidget.Widget != null)
                    {
                        FrameworkElement widget = actWidget.Widget;
                        Point currPos = e.GetPosition(GetTableLayoutPanel());
                        if (resizeType == ResizeType.RIGHT)
                        {
                            // The new size is the start size plus the pointer travel since the
                            // press: startWidth 120, a press at x 200 and the pointer at x 230
                            // give 150. Values of 5 or less are skipped, so the widget keeps its
                            // last size instead of collapsing.
                            double newWidth = startWidth - startPos.X + currPos.X;
                            if (newWidth > 5)
                            {
                                setWidthOnDrag(widget, newWidth);
                            }
                        }
                        else if (resizeType == ResizeType.BOTTOM)
                        {
                            double newHeight = startHeight - startPos.Y + currPos.Y;
                            if (newHeight > 5)
                            {
                                setHeightOnDrag(widget, newHeight);
                            }
                        }

                        // Lets the manager scroll while the pointer is dragged, next to the
                        // DragScroll started on press.
                        tableLayoutManager.ScrollOnMouseDrag(e);
                    }
                    InvalidateVisual();
                }
                else if (e.LeftButton != MouseButtonState.Pressed)
                {
                    this.Cursor = ResizeCursorHandler.ForResizeType(GetCurrResizeType(e), Cursors.Arrow);
                }
            }
            else
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Sets an explicit width; when the element is a Grid whose first child is a BorderPanel,
        /// that child gets the same width so its border follows the resize.
        /// </summary>
        private void setWidthOnDrag(FrameworkElement adornedElement, double newWidth)
        {
            adornedElement.Width = newWidth;

            if (adornedElement as Grid != null && ((Grid)adornedElement).Children.Count > 0 && ((Grid)adornedElement).Children[0] as BorderPanel != null)
            {
                ((BorderPanel)((Grid)adornedElement).Children[0]).Width = newWidth;
            }
        }

        /// <summary>
        /// Height counterpart of setWidthOnDrag, with the same first-child BorderPanel rule.
        /// </summary>
        private void setHeightOnDrag(FrameworkElement adornedElement, double newHeight)
        {
            adornedElement.Height = newHeight;

            if (adornedElement as Grid != null && ((Grid)adornedElement).Children.Count > 0 && ((Grid)adornedElement).Children[0] as BorderPanel != null)
            {
                ((BorderPanel)((Grid)adornedElement).Children[0]).Height = newHeight;
            }  
        }

        /// <summary>
        /// Shortcuts are unblocked on every release, before checking whether a resize was running.
        /// </summary>
        private void GridCellAdorner_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            tableLayoutManager.MainWindow.BlockKeyboardShortcuts = false;
            if (isResizing)
            {
                FormEditorWidget actWidget = getFormEditorWidget();
                if (actWidget != null && actWidget.Widget != null)
                {
                    FrameworkElement widget = actWidget.Widget;
                    ReleaseMouseCapture();
                    tableLayoutManager.DragScroll.Stop();
                    isResizing = false;

                    // The grid is enlarged if needed and the view model updated from it. The
                    // entity path goes in the width slot or the height slot according to the
                    // resize direction, with null in the other.
                    tableLayoutManager.EnsureGridIsLargeEnough();

                    tableLayoutManager.UpdateViewModelFromGrid(
                        false,
                        true,
                        resizeType == ResizeType.RIGHT ? actWidget.EntityPath : null,
                        resizeType == ResizeType.BOTTOM ? actWidget.EntityPath : null);

                    // Records the final size as an int, truncating any fraction: a Width of 149.7
                    // is sent as 149. Width or Height can be read directly because the drag set
                    // them explicitly.
                    tableLayoutManager.MainWindow.CommandManager.Run(new FormEditorGridSelectCommand(tableLayoutManager.MainWindow, tableLayoutManager.getViewID(), actWidget.EntityPath, (int)(resizeType == ResizeType.RIGHT ? widget.Width : widget.Height), resizeType == ResizeType.RIGHT ? FormEditorGridSelectCommand.Select.RECORD_WIDGET_WIDTH : FormEditorGridSelectCommand.Select.RECORD_WIDGET_HEIGHT));
                }
            }
            InvalidateVisual();
        }

        /// <summary>
        /// Runs in the preview phase, so an unselected cell becomes the selection before its
        /// context menu opens, while an already selected cell leaves a multi-cell selection intact.
        /// </summary>
        private void GridCellAdorner_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!tableLayoutManager.IsCellSelected(Row, Column))
            {
                tableLayoutManager.SelectCell(Row, Column);
            }
        }

        /// <summary>
        /// Draws in the adorned grid's coordinates: the cell border first, then for a cell with a
        /// widget its frame and handles, and last the indicator icons and label.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // draw cell and selection boundary
            if (IsCellAdorningActive)
            {
                Rect adornedElementRect = new Rect(0, 0, grid.ActualWidth, grid.ActualHeight);
                Pen pen;

                // Opacity 0 keeps the fill invisible, so only the border line shows, while the
                // non-null brush keeps the whole cell area hit-testable for the mouse handlers.
                var brush = new SolidColorBrush(Colors.LightSkyBlue);
                brush.Opacity = 0;

                if (IsSelected)
                {
                    pen = new Pen(TableLayoutConstants.CellBorderBrush, TableLayoutConstants.SelectedCellBorderWidth);
                }
                else
                {
                    pen = new Pen(TableLayoutConstants.CellBorderBrush, TableLayoutConstants.CellBorderWidth);
                }
                drawingContext.DrawRectangle(brush, pen, adornedElementRect);
            }

            FormEditorWidget actWidget = getFormEditorWidget();
            if (actWidget != null && actWidget.Widget != null)
            {
                FrameworkElement widget = actWidget.Widget;
                // Top-left of the widget inside the cell; every widget-relative shape below is
                // placed from this offset.
                Point widgetOffset = widget.TranslatePoint(new Point(0, 0), AdornedElement);
                if (IsWidgetAdorningActive)
                {
                    Pen pen = new Pen(Brushes.LightSkyBlue, TableLayoutConstants.SelectedWidgetBorderWidth);
                    var brush = new SolidColorBrush(Colors.LightSkyBlue);
                    brush.Opacity = 0.02;

                    // For these control types the frame line gets zero thickness, leaving only the
                    // faint fill; the same pen also outlines the handles, so they lose their
                    // outline too.
                    if (widget as TextBox != null || widget as Table != null || widget as ListBox != null  || widget as TextArea != null  || widget as NonGrowingTextBox != null)
                    {
                        pen.Thickness = 0;
                    }
                    // The frame starts one pixel above and left of the widget and is widened by
                    // SelectedWidgetBorderWidth, so the line sits just outside the widget edges.
                    Rect widgetRect = new Rect(widgetOffset.X - 1, widgetOffset.Y - 1, widget.ActualWidth + TableLayoutConstants.SelectedWidgetBorderWidth, widget.ActualHeight + TableLayoutConstants.SelectedWidgetBorderWidth);
                    drawingContext.DrawRectangle(brush, pen, widgetRect);

                    brush = Brushes.DodgerBlue;
                    if (actWidget.IsHorizontallyResizeable)
                    {
                        // Handle centred on the middle of the right edge, half a border width
                        // outward; the bottom handle below is centred on the bottom edge the same
                        // way.
                        drawingContext.DrawEllipse(brush, pen, new Point(widgetOffset.X + widget.ActualWidth + TableLayoutConstants.SelectedWidgetBorderWidth / 2, widgetOffset.Y + widget.ActualHeight / 2), TableLayoutConstants.DragHandleRadius, TableLayoutConstants.DragHandleRadius);
                    }

                    if (actWidget.IsVerticallyResizeable)
                    {
                        drawingContext.DrawEllipse(brush, pen, new Point(widgetOffset.X + widget.ActualWidth / 2, widgetOffset.Y + widget.ActualHeight + TableLayoutConstants.SelectedWidgetBorderWidth / 2), TableLayoutConstants.DragHandleRadius, TableLayoutConstants.DragHandleRadius);
                    }
                }

                if (!IsBeingMoved)
                {
                    if (actWidget.ActiveIndicators.Count > 0)
                    {
                        // Icons are 16 by 16 and placed at the widget's bottom-right corner, each
                        // overlapping it by 8 pixels. Each further icon moves 20 pixels left: with
                        // the first at x 112, the next two are at 92 and 72.
                        double indicatorPosX = widgetOffset.X + widget.ActualWidth + TableLayoutConstants.SelectedWidgetBorderWidth - 8;
                        foreach (string iconFileName in actWidget.ActiveIndicators)
                        {
                            Rect widgetRect = new Rect(indicatorPosX, widgetOffset.Y + widget.ActualHeight + TableLayoutConstants.SelectedWidgetBorderWidth - 8, 16, 16);
                            string iconFileName2 = iconFileName;
                            drawingContext.DrawImage(ControlsUtil.GetImageSource(iconFileName2, 16), widgetRect);
                            indicatorPosX -= 20;
                        }
                    }

                    // The label shows only while the widget is not adorned; the clip keeps text
                    // longer than the widget from spilling past its bounds.
                    if (!IsWidgetAdorningActive && actWidget.IndicatorLabel != null)
                    {
                        SolidColorBrush brush = Brushes.DodgerBlue;

                        FormattedText text = new FormattedText(
                            actWidget.IndicatorLabel,
                            System.Threading.Thread.CurrentThread.CurrentCulture,
                            FlowDirection.LeftToRight,
                            new Typeface("Segoe"),
                            12,
                            brush);
                        Rect labelRect = new Rect(widgetOffset.X, widgetOffset.Y, widget.ActualWidth, widget.ActualHeight);
                        drawingContext.PushClip(new RectangleGeometry(labelRect));

                        drawingContext.DrawText(text, new Point(widgetOffset.X, widgetOffset.Y));
                    }
                }
            }

        }

        /// <summary>
        /// Gets the menu content by running GetContextMenuCommand and waiting for its answer. The
        /// menu opens only when WidgetUtil.GetContextMenu reports success, and when the answer has
        /// no menu the event is left unhandled.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            MainWindow mainWindow = tableLayoutManager.MainWindow;
            var cAnswer = mainWindow.CommandManager.RunAndWait(new GetContextMenuCommand(mainWindow));
            if (cAnswer.Menu != null)
            {
                bool success = WidgetUtil.GetContextMenu(mainWindow, ContextMenu, cAnswer.Menu, null);
                ContextMenu.Visibility = Visibility.Visible;
                ContextMenu.IsOpen = success;

                e.Handled = true;
            }
        }
    }
}
