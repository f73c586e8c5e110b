/*
 * A white canvas inside an auto-scrolling viewer holds the form's widgets, offset by Offset on
 * each side. Load builds the form from the server's data and ApplyChanges patches it; both change
 * the selection only through Highlight. The user's actions change the canvas first, then send the
 * positions of all widgets with SendWidgetChange, and then record the step. A mouse drag stores
 * each selected widget's start position on button down. It moves or resizes on mouse move, with
 * Snap and NearestSnap adjusting the edges, and is sent on button up only once the pointer has
 * passed the system drag distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using IxteTia.Bridge;
using Rennetor.NData;
using RecordType = IxteTia.Bridge.FormEditorSketchRecordCommand.Type;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// The form editor of a view (NView.FormEditor). A form whose editor has rows and columns is
    /// edited in grid mode through its TableLayoutManager; any other form is a sketch: widgets at
    /// free positions on the layout canvas, selected, moved and resized with the mouse, snapping
    /// to the sketch grid and to each other. Each change goes to the server as a FormEditor
    /// command and is recorded with a FormEditorSketchRecord command.
    /// </summary>
    public class FormEditorPanel : ScrollViewer, IMarginPanel
    {
        /// <summary>
        /// The form's origin on the canvas; stored positions leave it out.
        /// </summary>
        public const double Offset = 20;

        /// <summary>
        /// How close, in units, an edge must come to another widget's edge to snap to it.
        /// </summary>
        public const double WidgetSnapDistance = 5;

        /// <summary>
        /// This attached property ties a canvas element to its editor widget. HitWidget walks up
        /// from the clicked element until it finds an element that carries it.
        /// </summary>
        public static readonly DependencyProperty EditorWidgetProperty = DependencyProperty.RegisterAttached(
            "EditorWidget", typeof(FormEditorWidget), typeof(FormEditorPanel));

        public static void SetEditorWidget(FrameworkElement element, FormEditorWidget editorWidget)
        {
            element.SetValue(EditorWidgetProperty, editorWidget);
        }

        public static FormEditorWidget GetEditorWidget(FrameworkElement element)
        {
            return (FormEditorWidget)element.GetValue(EditorWidgetProperty);
        }

        /// <summary>
        /// Holds one entry per selected widget in the order they were selected. Apart from the
        /// Clear in Load, only Highlight adds or removes entries, together with the widget's frame
        /// adorner.
        /// </summary>
        private readonly List<SelectedControl> selection = new List<SelectedControl>();
        /// <summary>
        /// The lead widget of a drag, which also goes with every change that is sent.
        /// </summary>
        private FormEditorWidget lastClicked;
        private Point dragStart;
        /// <summary>
        /// OFF means a drag moves the selection; any other value resizes the lead widget only.
        /// </summary>
        private ResizeType resizeType = ResizeType.OFF;
        /// <summary>
        /// dragging lasts from a button down on a widget until button up. moved turns true once the
        /// pointer has passed the system drag distance, so a plain click sends nothing on release.
        /// </summary>
        private bool dragging;
        private bool moved;

        public MainWindow MainWindow { get; private set; }
        public string ViewID { get; private set; }
        public Canvas LayoutPanel { get; private set; }
        public FormEditorForm Form { get; private set; }
        public TableLayoutManager TableLayoutManager { get; private set; }
        public SketchGridManager SketchGridManager { get; private set; }
        public int HorizontalMargin { get; private set; }
        public int VerticalMargin { get; private set; }

        public FormEditorPanel(MainWindow mainWindow, NFormEditor nData)
        {
            MainWindow = mainWindow;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            LayoutPanel = new Canvas { Background = Brushes.White };
            Content = LayoutPanel;
            SketchGridManager = new SketchGridManager(this);
            LayoutPanel.MouseLeftButtonDown += LayoutPanel_MouseLeftButtonDown;
            LayoutPanel.MouseMove += LayoutPanel_MouseMove;
            LayoutPanel.MouseLeftButtonUp += LayoutPanel_MouseLeftButtonUp;
            Loaded += (s, e) =>
            {
                // The ruler adorner exists only after the first Initialize, so it is added to the
                // layer once, even though Loaded can fire again when the panel is shown anew.
                bool first = SketchGridManager.SketchRulerAdorner == null;
                SketchGridManager.Initialize();
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(LayoutPanel);
                if (first && layer != null)
                {
                    layer.Add(SketchGridManager.SketchRulerAdorner);
                }
                // Frames of widgets selected before the editor was shown.
                foreach (SelectedControl selected in selection.Where(s => VisualTreeHelper.GetParent(s.EditorWidget.HighlightAdorner) == null))
                {
                    // The adorner layer is null while the control has no adorner decorator above
                    // it; the frame then waits for the next Loaded.
                    AdornerLayer widgetLayer = AdornerLayer.GetAdornerLayer(selected.Control);
                    if (widgetLayer != null)
                    {
                        widgetLayer.Add(selected.EditorWidget.HighlightAdorner);
                    }
                }
            };
            // Load runs last because it sets properties of SketchGridManager, which must already
            // exist.
            Load(nData);
        }

        /// <summary>
        /// Builds the form anew from the server's editor.
        /// </summary>
        public void Load(NFormEditor nData)
        {
            ViewID = nData.ViewContainer;
            // The selection and lastClicked are reset before the children are cleared, so no entry
            // refers to a widget of the old form.
            selection.Clear();
            lastClicked = null;
            LayoutPanel.Children.Clear();
            HorizontalMargin = nData.HorizontalMargin;
            VerticalMargin = nData.VerticalMargin;
            Form = new FormEditorForm(nData, MainWindow);
            Form.Canvas = LayoutPanel;
            // Example: a form 400 wide and 300 high gives a canvas of 440 by 340.
            LayoutPanel.Width = nData.Width + 2 * Offset;
            LayoutPanel.Height = nData.Height + 2 * Offset;

            // Grid mode needs both rows and columns; a form with rows but no columns is edited as
            // a sketch.
            bool gridMode = nData.Rows.Count > 0 && nData.Columns.Count > 0;
            List<FormEditorWidget> widgets = new List<FormEditorWidget>();
            foreach (NFormEditorWidget child in nData.Container.Children)
            {
                FormEditorWidget widget = new FormEditorNDataWidget(child, MainWindow, gridMode);
                // Children that yield no control are skipped: they are neither placed nor kept in
                // Form.Widgets.
                if (widget.Widget != null)
                {
                    widgets.Add(widget);
                    Form.Widgets[widget.EntityPath] = widget;
                }
            }
            if (gridMode)
            {
                // In grid mode the table panel is the canvas's only child, and TableLayoutManager
                // places the widgets.
                TableLayoutManager = new TableLayoutManager(this, nData, widgets);
                LayoutPanel.Children.Add(TableLayoutManager.TableLayoutPanel);
            }
            else
            {
                TableLayoutManager = null;
                foreach (FormEditorWidget widget in widgets)
                {
                    LayoutPanel.Children.Add(widget.Widget);
                }
                // The server's selection is restored only in sketch mode, and only for flagged
                // widgets that made it into Form.Widgets.
                foreach (NFormEditorWidget child in nData.Container.Children.Where(c => c.Selected && Form.Widgets.ContainsKey(c.EntityPath)))
                {
                    Highlight(Form.Widgets[child.EntityPath], HightLightControlAction.SELECT);
                }
            }
            SketchGridManager.SketchGridColumnWidth = nData.SketchGridColumnWidth;
            SketchGridManager.SketchGridRowHeight = nData.SketchGridRowHeight;
            SketchGridManager.SketchGridSnappiness = nData.SketchGridSnappiness;
            SketchGridManager.IsAlignSketchGridToMargin = nData.SketchGridAlignToMargin;
            SketchGridManager.IsOnlySnappingToGrid = nData.SketchGridSnapOnlyToGrid;
            // Hiding first puts the grid back on the cleared canvas when it stays shown.
            SketchGridManager.ShowLayoutGrid(false);
            // The sketch grid can be shown only in sketch mode, whatever the server's flag says.
            SketchGridManager.ShowLayoutGrid(nData.SketchGridOn && !gridMode);
        }

        /// <summary>
        /// Applies a change the server sends: a whole editor is loaded anew; otherwise margins,
        /// sketch grid settings, removed, new and changed widgets and the selection are applied.
        /// A value of -1 leaves the setting as it is.
        /// </summary>
        public void ApplyChanges(NFormEditorDelta delta)
        {
            if (delta.Editor != null)
            {
                // A delta that carries a whole editor replaces the form; every other field of that
                // delta is ignored.
                Load(delta.Editor);
                return;
            }
            if (delta.HorizontalMargin >= 0)
            {
                HorizontalMargin = delta.HorizontalMargin;
            }
            if (delta.VerticalMargin >= 0)
            {
                VerticalMargin = delta.VerticalMargin;
            }
            // Unlike the other settings, the grid's column width and row height are taken without
            // a check, so a negative value is passed on as it is.
            SketchGridManager.SketchGridColumnWidth = delta.SketchGridColumnWidth;
            SketchGridManager.SketchGridRowHeight = delta.SketchGridRowHeight;
            if (delta.SketchGridSnappiness >= 0)
            {
                SketchGridManager.SketchGridSnappiness = delta.SketchGridSnappiness;
            }
            if (delta.SketchGridAlignToMargin >= 0)
            {
                // These flags arrive as numbers: 1 sets the flag, and any other non-negative value
                // clears it.
                SketchGridManager.IsAlignSketchGridToMargin = delta.SketchGridAlignToMargin == 1;
            }
            if (delta.SketchGridSnapOnlyToGrid >= 0)
            {
                SketchGridManager.IsOnlySnappingToGrid = delta.SketchGridSnapOnlyToGrid == 1;
            }
            // New and modified widgets are removed first as well, so re-adding them replaces the
            // old control; paths not in the form are skipped by RemoveWidget.
            foreach (string path in delta.RemovedWidgets.Concat(delta.NewWidgets.Concat(delta.ModifiedWidgets).Select(w => w.EntityPath)))
            {
                RemoveWidget(path);
            }
            foreach (NFormEditorWidget nWidget in delta.NewWidgets.Concat(delta.ModifiedWidgets))
            {
                // Widgets are rebuilt in the form's current mode. A modified widget whose data now
                // yields no control stays removed.
                FormEditorWidget widget = new FormEditorNDataWidget(nWidget, MainWindow, TableLayoutManager != null);
                if (widget.Widget == null)
                {
                    continue;
                }
                Form.Widgets[widget.EntityPath] = widget;
                if (TableLayoutManager != null)
                {
                    TableLayoutManager.PlaceWidget(widget);
                }
                else
                {
                    LayoutPanel.Children.Add(widget.Widget);
                }
            }
            // Deselecting runs before selecting, so a path found in both lists ends up selected;
            // unknown paths are ignored.
            foreach (string path in delta.DeselectedWidgets.Where(Form.Widgets.ContainsKey))
            {
                Highlight(Form.Widgets[path], HightLightControlAction.DESELECT);
            }
            foreach (string path in delta.SelectedWidgets.Where(Form.Widgets.ContainsKey))
            {
                Highlight(Form.Widgets[path], HightLightControlAction.SELECT);
            }
            if (TableLayoutManager != null)
            {
                TableLayoutManager.UpdateMargins();
                // The new row and column selection is the current one minus the deselected entries
                // plus the selected ones, and a null array counts as empty. Example: rows {1,2},
                // deselected {2} and selected {4} give {1,4}.
                TableLayoutManager.SetSelection(
                    TableLayoutManager.SelectedRows.Except(delta.DeselectedRows ?? new int[0]).Union(delta.SelectedRows ?? new int[0]).ToList(),
                    TableLayoutManager.SelectedColumns.Except(delta.DeselectedCols ?? new int[0]).Union(delta.SelectedCols ?? new int[0]).ToList());
            }
            if (delta.SketchGridOn >= 0)
            {
                SketchGridManager.ShowLayoutGrid(delta.SketchGridOn == 1);
            }
            // The grid is redrawn after every delta, whether or not its visibility changed.
            SketchGridManager.UpdateLayoutGrid();
        }

        private void RemoveWidget(string path)
        {
            FormEditorWidget widget;
            if (!Form.Widgets.TryGetValue(path, out widget))
            {
                return;
            }
            // Deselecting first removes the frame adorner and the selection entry, so neither
            // refers to the removed widget.
            Highlight(widget, HightLightControlAction.DESELECT);
            Form.Widgets.Remove(path);
            if (TableLayoutManager != null)
            {
                TableLayoutManager.RemoveWidget(widget);
            }
            else
            {
                LayoutPanel.Children.Remove(widget.Widget);
            }
        }

        public FormEditorWidget GetWidget(string entityPath)
        {
            FormEditorWidget widget;
            if (!Form.Widgets.TryGetValue(entityPath, out widget))
            {
                // An unknown path throws instead of returning null, so callers need not check for
                // null.
                throw new ArgumentException("Found no widget with the entity path '" + entityPath + "' in the form editor.");
            }
            return widget;
        }

        public bool IsSelected(FormEditorWidget widget)
        {
            return selection.Any(s => s.EditorWidget == widget);
        }

        /// <summary>
        /// Shows or hides the selection frame of a widget and keeps the selection in step; no
        /// command is sent.
        /// </summary>
        public void Highlight(FormEditorWidget widget, HightLightControlAction action)
        {
            bool selected = IsSelected(widget);
            // SELECT gives true, DESELECT gives false, and TOGGLE gives the opposite of the
            // current state. When nothing changes the method returns, so selecting twice adds no
            // second entry or frame.
            bool select = action == HightLightControlAction.SELECT || (action == HightLightControlAction.TOGGLE && !selected);
            if (select == selected)
            {
                return;
            }
            // When the widget has no adorner layer yet, the frame is still created and kept on the
            // widget, and the Loaded handler adds it later.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(widget.Widget);
            if (select)
            {
                selection.Add(new SelectedControl(widget));
                widget.HighlightAdorner = new HighlightControlAdorner(widget);
                if (layer != null)
                {
                    layer.Add(widget.HighlightAdorner);
                }
            }
            else
            {
                selection.RemoveAll(s => s.EditorWidget == widget);
                if (layer != null && widget.HighlightAdorner != null)
                {
                    layer.Remove(widget.HighlightAdorner);
                }
                widget.HighlightAdorner = null;
            }
        }

        /// <summary>
        /// Sends the positions, sizes and selection of all widgets and the margins.
        /// </summary>
        private void SendWidgetChange(bool resizedHorizontally, bool resizedVertically, bool updateTreeSelect)
        {
            // Every widget of the form is sent, not only the changed ones, together with the
            // selected widgets in selection order.
            MainWindow.CommandManager.Run(new FormEditorWidgetChangeCommand(MainWindow, ViewID, Form.Widgets.Values.ToList(),
                selection.Select(s => s.EditorWidget).ToList(), HorizontalMargin, VerticalMargin, lastClicked,
                resizedHorizontally, resizedVertically, true, updateTreeSelect));
        }

        private void Record(FormEditorSketchRecordCommand command)
        {
            MainWindow.CommandManager.Run(command);
        }

        public void SelectWidget(FormEditorWidget widget, bool select, bool clearOthers)
        {
            if (clearOthers)
            {
                // The list is copied because Highlight removes entries from the selection while
                // the loop runs.
                foreach (SelectedControl other in selection.Where(s => s.EditorWidget != widget).ToList())
                {
                    Highlight(other.EditorWidget, HightLightControlAction.DESELECT);
                }
            }
            Highlight(widget, select ? HightLightControlAction.SELECT : HightLightControlAction.DESELECT);
            // lastClicked is set even when the widget is being deselected.
            lastClicked = widget;
            SendWidgetChange(false, false, true);
            Record(new FormEditorSketchRecordCommand(MainWindow, widget, select, clearOthers, RecordType.SELECT));
        }

        public void SelectWidgets(IEnumerable<FormEditorWidget> widgets)
        {
            foreach (SelectedControl other in selection.ToList())
            {
                Highlight(other.EditorWidget, HightLightControlAction.DESELECT);
            }
            // lastClicked ends as the last widget in the sequence; an empty sequence leaves the
            // selection empty and lastClicked unchanged.
            foreach (FormEditorWidget widget in widgets)
            {
                Highlight(widget, HightLightControlAction.SELECT);
                lastClicked = widget;
            }
            SendWidgetChange(false, false, true);
            Record(new FormEditorSketchRecordCommand(MainWindow, selection, RecordType.MULTISELECT));
        }

        /// <summary>
        /// Moves a widget to a position in form coordinates, selecting it alone first unless it
        /// is selected.
        /// </summary>
        public void MoveWidget(FormEditorWidget widget, int left, int top)
        {
            if (!IsSelected(widget))
            {
                foreach (SelectedControl other in selection.ToList())
                {
                    Highlight(other.EditorWidget, HightLightControlAction.DESELECT);
                }
                Highlight(widget, HightLightControlAction.SELECT);
            }
            lastClicked = widget;
            // Form coordinates are moved by Offset onto the canvas. Example: left 10 and top 5
            // place the widget at 30, 25.
            Canvas.SetLeft(widget.Widget, left + Offset);
            Canvas.SetTop(widget.Widget, top + Offset);
            SendWidgetChange(false, false, false);
            Record(new FormEditorSketchRecordCommand(MainWindow, selection, RecordType.MOVE));
        }

        /// <summary>
        /// Widens (or heightens) each selected widget that can be resized that way by delta.
        /// </summary>
        public void ResizeSelection(int delta, bool width)
        {
            foreach (SelectedControl selected in selection)
            {
                FrameworkElement control = selected.Control;
                if (width && selected.EditorWidget.IsHorizontallyResizeable)
                {
                    // The new size is based on the measured ActualWidth and is kept at 1 or more.
                    // Example: 80 with a delta of -100 gives 1.
                    control.Width = Math.Max(1, control.ActualWidth + delta);
                }
                else if (!width && selected.EditorWidget.IsVerticallyResizeable)
                {
                    control.Height = Math.Max(1, control.ActualHeight + delta);
                }
            }
            // A layout pass runs so the new sizes are measured before the change is sent; widgets
            // that could not be resized are still sent unchanged.
            UpdateLayout();
            SendWidgetChange(width, !width, false);
            Record(new FormEditorSketchRecordCommand(MainWindow, delta, width ? RecordType.RESIZEWIDTH : RecordType.RESIZEHEIGHT));
        }

        public void ChangeHorizontalMargin(int length)
        {
            HorizontalMargin = length;
            MarginChanged(length, true);
        }

        public void ChangeVerticalMargin(int length)
        {
            VerticalMargin = length;
            MarginChanged(length, false);
        }

        /// <summary>
        /// In grid mode the table manager takes care of the margins; in sketch mode the widget
        /// change is sent. The step is recorded in both modes.
        /// </summary>
        private void MarginChanged(int length, bool horizontal)
        {
            SketchGridManager.UpdateLayoutGrid();
            if (TableLayoutManager != null)
            {
                TableLayoutManager.UpdateMargins();
                TableLayoutManager.UpdateViewModelFromGrid();
            }
            else
            {
                SendWidgetChange(false, false, false);
            }
            Record(new FormEditorSketchRecordCommand(MainWindow, length, horizontal, RecordType.MARGIN));
        }

        public Point GetMousePosition(MouseEventArgs e)
        {
            return e.GetPosition(LayoutPanel);
        }

        /// <summary>
        /// The editor widget the element belongs to: the nearest ancestor that carries one.
        /// </summary>
        private FormEditorWidget HitWidget(object source)
        {
            DependencyObject element = source as DependencyObject;
            while (element != null && element != LayoutPanel)
            {
                FrameworkElement frameworkElement = element as FrameworkElement;
                if (frameworkElement != null && GetEditorWidget(frameworkElement) != null)
                {
                    return GetEditorWidget(frameworkElement);
                }
                // Visual elements are climbed through their visual parents and other elements,
                // such as text content, through their logical parents. Reaching LayoutPanel means
                // the click was on the empty canvas.
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return null;
        }

        /// <summary>
        /// Which handle of a selected widget the pointer is on: its right edge, bottom edge or
        /// bottom right corner, each as far as the widget can be resized that way.
        /// </summary>
        private ResizeType GetResizeType(FormEditorWidget widget, MouseEventArgs e)
        {
            // The position is taken relative to the widget, so ActualWidth marks its right edge.
            // Example: a widget 100 wide and a pointer at x 98 are on the right handle when the
            // radius exceeds 2.
            Point p = e.GetPosition(widget.Widget);
            double r = TableLayoutConstants.ResizeHotZoneRadius;
            bool right = widget.IsHorizontallyResizeable && Math.Abs(p.X - widget.Widget.ActualWidth) < r;
            bool bottom = widget.IsVerticallyResizeable && Math.Abs(p.Y - widget.Widget.ActualHeight) < r;
            return right && bottom ? ResizeType.BOTTOM_RIGHT : right ? ResizeType.RIGHT : bottom ? ResizeType.BOTTOM : ResizeType.OFF;
        }

        private void LayoutPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // In grid mode the mouse is handled by the table layout, not here.
            if (TableLayoutManager != null)
            {
                return;
            }
            bool ctrl = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            bool alt = (Keyboard.Modifiers & ModifierKeys.Alt) != 0;
            FormEditorWidget widget = HitWidget(e.OriginalSource);
            if (widget == null)
            {
                // A click on the empty canvas without Ctrl clears the selection and sends it; with
                // Ctrl the selection stays.
                if (!ctrl && selection.Count > 0)
                {
                    foreach (SelectedControl selected in selection.ToList())
                    {
                        Highlight(selected.EditorWidget, HightLightControlAction.DESELECT);
                    }
                    SendWidgetChange(false, false, true);
                }
                return;
            }
            // A double click or an Alt click goes to the server as a double click, and the
            // selection is left as it is.
            if (e.ClickCount == 2 || alt)
            {
                MainWindow.CommandManager.Run(new FormEditorDoubleClickCommand(MainWindow, widget.EntityPath, alt, ctrl));
                return;
            }
            if (ctrl)
            {
                SelectWidget(widget, !IsSelected(widget), false);
                return;
            }
            // The handle is read before SelectWidget runs, so only a widget that was already
            // selected can be resized; a click on an unselected widget selects it alone and starts
            // a move.
            resizeType = IsSelected(widget) ? GetResizeType(widget, e) : ResizeType.OFF;
            if (!IsSelected(widget))
            {
                SelectWidget(widget, true, true);
            }
            lastClicked = widget;
            foreach (SelectedControl selected in selection)
            {
                // The start positions are stored so the mouse move handler can place each widget
                // at its start plus the pointer's total offset, rather than adding up small steps.
                selected.StorePosition();
            }
            dragStart = e.GetPosition(LayoutPanel);
            dragging = true;
            moved = false;
            // Capturing the mouse lets move and up events reach the canvas even outside it.
            // Keyboard shortcuts stay blocked until the button is released.
            MainWindow.BlockKeyboardShortcuts = true;
            LayoutPanel.CaptureMouse();
            e.Handled = true;
        }

        private void LayoutPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!dragging)
            {
                FormEditorWidget widget = HitWidget(e.OriginalSource);
                LayoutPanel.Cursor = widget != null && IsSelected(widget) ? ResizeCursorHandler.ForResizeType(GetResizeType(widget, e), Cursors.SizeAll) : Cursors.Arrow;
                return;
            }
            Point p = e.GetPosition(LayoutPanel);
            double dx = p.X - dragStart.X;
            double dy = p.Y - dragStart.Y;
            // The threshold holds only until the first larger move; after that, every move
            // applies.
            if (!moved && Math.Abs(dx) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(dy) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }
            moved = true;
            // The drag follows lastClicked. If that widget is not in the selection, nothing moves.
            SelectedControl lead = selection.FirstOrDefault(s => s.EditorWidget == lastClicked);
            if (lead == null)
            {
                return;
            }
            if (resizeType == ResizeType.OFF)
            {
                // The clicked widget's near edges snap; the others keep their distance to it.
                dx = Snap(lead.StartLeft + dx, true, SnapType.MOVE) - lead.StartLeft;
                dy = Snap(lead.StartTop + dy, false, SnapType.MOVE) - lead.StartTop;
                // Example: a lead at 100 moved by 13 reaches 113; an unselected widget edge at 115
                // snaps it there, so dx becomes 15 for every selected widget.
                foreach (SelectedControl selected in selection)
                {
                    Canvas.SetLeft(selected.Control, selected.StartLeft + dx);
                    Canvas.SetTop(selected.Control, selected.StartTop + dy);
                }
            }
            else
            {
                if (resizeType != ResizeType.BOTTOM)
                {
                    // Only the lead is resized, and its far edge is what snaps. Example: StartLeft
                    // 20, StartWidth 60 and dx 7 put the edge at 87; a neighbour's edge at 90
                    // makes the width 70.
                    lead.Control.Width = Math.Max(1, Snap(lead.StartLeft + lead.StartWidth + dx, true, SnapType.RESIZE) - lead.StartLeft);
                }
                if (resizeType != ResizeType.RIGHT)
                {
                    lead.Control.Height = Math.Max(1, Snap(lead.StartTop + lead.StartHeight + dy, false, SnapType.RESIZE) - lead.StartTop);
                }
            }
        }

        private void LayoutPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!dragging)
            {
                return;
            }
            dragging = false;
            // The shortcuts and the mouse capture are released before the early returns, so even a
            // plain click frees them.
            MainWindow.BlockKeyboardShortcuts = false;
            LayoutPanel.ReleaseMouseCapture();
            SelectedControl lead = selection.FirstOrDefault(s => s.EditorWidget == lastClicked);
            // A click without a move sends nothing here; a selection change was already sent by
            // SelectWidget on button down.
            if (!moved || lead == null)
            {
                return;
            }
            if (resizeType == ResizeType.OFF)
            {
                SendWidgetChange(false, false, false);
                Record(new FormEditorSketchRecordCommand(MainWindow, selection, RecordType.MOVE));
                return;
            }
            bool width = resizeType != ResizeType.BOTTOM;
            bool height = resizeType != ResizeType.RIGHT;
            UpdateLayout();
            SendWidgetChange(width, height, false);
            if (width)
            {
                // The recorded change is the measured width minus the start width, cut to an int.
                // Example: 60 grown to 70.4 records 10.
                Record(new FormEditorSketchRecordCommand(MainWindow, (int)(lead.Control.ActualWidth - lead.StartWidth), RecordType.RESIZEWIDTH));
            }
            if (height)
            {
                Record(new FormEditorSketchRecordCommand(MainWindow, (int)(lead.Control.ActualHeight - lead.StartHeight), RecordType.RESIZEHEIGHT));
            }
        }

        /// <summary>
        /// Snaps a moved near edge (MOVE) or a dragged far edge (RESIZE): to the sketch grid while
        /// it is shown, else, unless only the grid counts, to the same edge of an unselected widget
        /// within WidgetSnapDistance.
        /// </summary>
        private double Snap(double coord, bool horizontal, SnapType type)
        {
            // The grid takes part only while it is shown and both of its sizes are positive. If it
            // does not snap and widgets may also count, snapping falls back to the widget edges.
            if (SketchGridManager.IsSketchGridOn && SketchGridManager.SketchGridColumnWidth > 0 && SketchGridManager.SketchGridRowHeight > 0)
            {
                SnapInfo info = horizontal ? SketchGridManager.GetXSnap(coord) : SketchGridManager.GetYSnap(coord);
                if (info.IsSnap || SketchGridManager.IsOnlySnappingToGrid)
                {
                    return info.Coord;
                }
            }
            List<SnapPosition> xPositions = new List<SnapPosition>();
            List<SnapPosition> yPositions = new List<SnapPosition>();
            // Selected widgets are left out because they move with the lead and would otherwise
            // snap to themselves.
            foreach (FormEditorWidget widget in Form.Widgets.Values.Where(w => !IsSelected(w)))
            {
                widget.AddSnapPositions(xPositions, yPositions);
            }
            // A move snaps the near edge to BASE positions; a resize snaps the far edge to
            // OPPOSITE positions.
            SnapPositionLocation location = type == SnapType.MOVE ? SnapPositionLocation.BASE : SnapPositionLocation.OPPOSITE;
            return NearestSnap(horizontal ? xPositions : yPositions, location, coord, WidgetSnapDistance);
        }

        /// <summary>
        /// The coordinate of the position at the given location nearest to coord, if it lies
        /// strictly within the distance; else coord. Example: positions 40 and 47, coord 44,
        /// distance 5 give 47.
        /// </summary>
        public static double NearestSnap(IEnumerable<SnapPosition> positions, SnapPositionLocation location, double coord, double distance)
        {
            double result = coord;
            // Starting at the distance with a strict comparison means a position exactly at the
            // distance does not snap; on a tie, the first position found wins.
            double best = distance;
            foreach (SnapPosition position in positions.Where(p => p.PositionLocation == location))
            {
                double d = Math.Abs(position.Coord - coord);
                if (d < best)
                {
                    best = d;
                    result = position.Coord;
                }
            }
            return result;
        }
    }
}
