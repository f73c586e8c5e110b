/*
 * A WPF control that shows a table in a main grid (TableGrid) and can also show a larger copy
 * (PopupTable) inside a popup, with both grids sharing the same data context once the popup has
 * been shown. Cell templates for image, check box, combo box and auto-complete text columns are
 * built in code. The auto-complete display and editing templates pass a click position or a
 * pending character through one TableHandlingState object shared by both grids, so the editor can
 * place its caret when it loads. Most operations act on the popup grid while the popup is open and
 * on the main grid otherwise, and selection changes in the popup are copied back to the main grid.
 * Header clicks become a column index raised through a custom event, and a converter turns the
 * sorted column into an up or down arrow image.
 */
namespace IxteTia.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Windows.Media.Imaging;
    using Rennetor.NData;
    using IxteTia.ControlsImpl;

    /// <summary>
    /// Interaction logic for Table.xaml
    /// </summary>
    public partial class Table : UserControl
    {
        /// <summary>
        /// Defines the IsResizerVisible dependency property.
        /// </summary>
        public static readonly DependencyProperty IsResizerVisibleProperty = DependencyProperty.Register(
            "IsResizerVisible",
            typeof(bool),
            typeof(Table),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(Table.ResizerVisibility_Changed)));

        /// <summary>
        /// Defines the IsPopUpTableSupported dependency property.
        /// </summary>
        public static readonly DependencyProperty IsPopUpTableSupportedProperty = DependencyProperty.Register(
            "IsPopUpTableSupported",
            typeof(bool),
            typeof(Table),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Backing delegate for TableColumnHeaderClicked; it stays null until a handler is added,
        /// and ClickTableColumnHeader invokes it directly.
        /// </summary>
        Table.TableColumnHeaderClickHandler tableColumnHeaderClicked;

        /// <summary>
        /// Occurs when a column header has been clicked in a way that could cause a sorting action.
        /// </summary>
        public event Table.TableColumnHeaderClickHandler TableColumnHeaderClicked
        {
            // Adds a handler without a lock. It reads the field, builds a combined delegate and
            // stores it only if the field still holds the value it read; if another thread changed
            // it in between, it retries with the newer value.
            add
            {
                Table.TableColumnHeaderClickHandler oldHandler;
                Table.TableColumnHeaderClickHandler testHandler = this.tableColumnHeaderClicked;
                do
                {
                    oldHandler = testHandler;
                    // Delegate.Combine returns a new delegate, so the field is replaced and never
                    // changed in place, and code holding the old value keeps a stable list.
                    Table.TableColumnHeaderClickHandler newHandler = (Table.TableColumnHeaderClickHandler)Delegate.Combine(oldHandler, value);
                    // CompareExchange returns the field's value from before the call; when that
                    // equals oldHandler the swap took effect and the loop ends.
                    testHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.tableColumnHeaderClicked,
                        newHandler,
                        oldHandler);
                }
                while (testHandler != oldHandler);
            }
            // Same retry pattern as add, but with Delegate.Remove. Removing a handler that was
            // never added leaves the list unchanged, and removing the last one sets the field back
            // to null.
            remove
            {
                Table.TableColumnHeaderClickHandler oldHandler;
                Table.TableColumnHeaderClickHandler testHandler = this.tableColumnHeaderClicked;
                do
                {
                    oldHandler = testHandler;
                    Table.TableColumnHeaderClickHandler newHandler = (Table.TableColumnHeaderClickHandler)Delegate.Remove(oldHandler, value);
                    testHandler = System.Threading.Interlocked.CompareExchange(
                        ref this.tableColumnHeaderClicked,
                        newHandler,
                        oldHandler);
                }
                while (testHandler != oldHandler);
            }
        }

        /// <summary>
        /// Handlers get only the event arguments, with no sender parameter.
        /// </summary>
        public delegate void TableColumnHeaderClickHandler(TableColumnHeaderClickEventArgs evt);

        /// <summary>
        /// The editable and multiSelect flags override the grid's selection settings from XAML.
        /// Both grids receive the same handlingState instance, which is already set because field
        /// initializers run before the constructor body.
        /// </summary>
        public Table(MainWindow mainWindow, NWidgetToWpf widgetFactory, bool editable, bool multiSelect)
        {
            this.InitializeComponent();

            this.mainWindow = mainWindow;
            this.widgetFactory = widgetFactory;

            this.Editable = editable;
            // A read-only table selects whole rows; an editable one keeps the selection unit set
            // in XAML.
            if (!editable)
                TableGrid.SelectionUnit = DataGridSelectionUnit.FullRow;

            // Extended mode lets the user select several items with Shift or Ctrl; otherwise the
            // XAML selection mode stays.
            if (multiSelect)
                TableGrid.SelectionMode = DataGridSelectionMode.Extended;

            // Because the two grids share one state object, a click recorded by a display template
            // in either grid reaches the editing template that loads next.
            TableGrid.handlingState = handlingState;
            PopupTable.handlingState = handlingState;
        }

        private readonly MainWindow mainWindow;
        /// <summary>
        /// Carries data from the action that starts an edit to the editing template's Loaded
        /// handler, which reads it and then clears it.
        /// </summary>
        private TableHandlingState handlingState = new TableHandlingState();
        /// <summary>
        /// Set after the first ShowPopupTable sizes the popup. Later openings keep any size the
        /// user dragged to and only raise the height to at least this control's height.
        /// </summary>
        private bool popupTableShown = false;

        public bool Editable { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the 'IsResizerVisible' dependency property for this Table. The default value is false.
        /// </summary>
        public bool IsResizerVisible
        {
           get { return (bool)this.GetValue(IsResizerVisibleProperty); }
           set { this.SetValue(IsResizerVisibleProperty, value); }
        }

        /// <summary>
        /// Runs on each change of IsResizerVisible and shows or collapses the Resizer element. The
        /// source is a Table because the property is registered on Table.
        /// </summary>
        private static void ResizerVisibility_Changed(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
           Table tbl = source as Table;
           if ((bool)e.NewValue)
              tbl.Resizer.Visibility = Visibility.Visible;
           else
              tbl.Resizer.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the 'IsPopUpTableSupported' dependency property for this Table. The default value is false.
        /// </summary>
        public bool IsPopUpTableSupported
        {
            get { return (bool)this.GetValue(IsPopUpTableSupportedProperty); }
            set { this.SetValue(IsPopUpTableSupportedProperty, value); }
        }

        /// <summary>
        /// Passed to each ExpressionCompletionBox that the editing template creates.
        /// </summary>
        public NWidgetToWpf widgetFactory { get; set; }

        /// <summary>
        /// Computes the size that this element requires for arranging child elements.
        /// </summary>
        /// <param name="constraint">The size available.</param>
        /// <returns>The size required by this element for arranging its children, in device-independent pixels.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Reports a desired width of zero, so the table's content never makes its container
            // wider. The height comes from the base measure unchanged.
            Size newSize = base.MeasureOverride(constraint);
            newSize.Width = 0;
            return newSize;
        }

        /// <summary>
        /// Builds a cell template with one DisablableImage of fixed width whose source comes from
        /// the given binding.
        /// </summary>
        public DataTemplate MakeImageColumnDataTemplate(Binding imageSourceBinding, double imageWidth)
        {
            DataTemplate cellTemplate = new DataTemplate();
            FrameworkElementFactory imageFactory = new FrameworkElementFactory(typeof(DisablableImage));
            imageFactory.SetBinding(DisablableImage.DisablableSourceProperty, imageSourceBinding);
            imageFactory.SetValue(DisablableImage.WidthProperty, imageWidth);
            cellTemplate.VisualTree = imageFactory;
            return cellTemplate;
        }

        /// <summary>
        /// Check box cell template: the checked state and both icons are bound, and IsEnabled
        /// follows isEditableBinding, so a cell whose binding gives false cannot be toggled.
        /// </summary>
        public DataTemplate MakeCheckBoxColumnDataTemplate(Binding isCheckedBinding, Binding checkedIconBinding, Binding uncheckedIconBinding, Binding isEditableBinding)
        {
            DataTemplate cellTemplate = new DataTemplate();
            FrameworkElementFactory checkBoxFactory = new FrameworkElementFactory(typeof(ImageCheckBox));
            checkBoxFactory.SetBinding(ImageCheckBox.IsCheckedProperty, isCheckedBinding);
            checkBoxFactory.SetBinding(ImageCheckBox.CheckedIconProperty, checkedIconBinding);
            checkBoxFactory.SetBinding(ImageCheckBox.UncheckedIconProperty, uncheckedIconBinding);
            checkBoxFactory.SetBinding(IsEnabledProperty, isEditableBinding);
            cellTemplate.VisualTree = checkBoxFactory;
            return cellTemplate;
        }

        /// <summary>
        /// Combo box cell template: items come from descriptionsBinding and are shown by the member
        /// at descriptionPath. The selected item, enabled state and text colour are each bound.
        /// </summary>
        public DataTemplate MakeComboBoxColumnDataTemplate(Binding descriptionsBinding, string descriptionPath, Binding selectedItemBinding, Binding isEditableBinding, Binding foregroundBinding)
        {
            DataTemplate cellTemplate = new DataTemplate();
            FrameworkElementFactory comboBoxFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.ComboBox));
            comboBoxFactory.SetBinding(System.Windows.Controls.ComboBox.ItemsSourceProperty, descriptionsBinding);
            comboBoxFactory.SetValue(System.Windows.Controls.ComboBox.DisplayMemberPathProperty, descriptionPath);
            comboBoxFactory.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty, selectedItemBinding);
            comboBoxFactory.SetBinding(IsEnabledProperty, isEditableBinding);
            comboBoxFactory.SetBinding(System.Windows.Controls.ComboBox.ForegroundProperty, foregroundBinding);
            cellTemplate.VisualTree = comboBoxFactory;
            return cellTemplate;
        }

        /// <summary>
        /// Display template for auto-complete text cells. When a TextBlock loads, it gets the style
        /// and a left-click handler. That handler records in the shared handlingState where the
        /// editor should put its caret once editing begins.
        /// </summary>
        public DataTemplate MakeTextAutoCompleteColumnNonEditingDataTemplate(Binding contentBinding, Style nonEditCellStyle)
        {
            DataTemplate cellTemplate = new DataTemplate();
            FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
            textBlockFactory.SetBinding(TextBlock.TextProperty, contentBinding);
            textBlockFactory.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(
                delegate(object sender, RoutedEventArgs e)
                {
                    var textBlock = sender as TextBlock;
                    textBlock.Style = nonEditCellStyle;
                    textBlock.MouseLeftButtonDown += new MouseButtonEventHandler(
                        delegate(object sender2, MouseButtonEventArgs e2)
                        {
                            // Drops state left over from an earlier click, so only this click's
                            // result reaches the editing template.
                            handlingState.Clear();

                            Point clickPoint = e2.MouseDevice.GetPosition(textBlock);
                            try 
                            {
                                // With snapToText set to true, a point outside the text snaps to
                                // the nearest text position.
                                TextPointer clickPosition = textBlock.GetPositionFromPoint(clickPoint, true);
                                Rect endCharRect = clickPosition.DocumentEnd.GetCharacterRect(LogicalDirection.Forward);
                                // A click at or left of the end of the text stores the click's
                                // symbol offset from the document start. A click past the end
                                // stores the tab marker, which the editing template treats as
                                // "select all". For example, a stored offset of 4 later becomes
                                // caret position 3.
                                if (clickPoint.X <= endCharRect.X)
                                    handlingState.nextSelectionStartInCB = clickPosition.DocumentStart.GetOffsetToPosition(clickPosition);
                                else
                                    handlingState.characterToInsert = '\t';
                            }
                            catch (Exception) 
                            {
                                // Any failure while hit-testing falls back to the same select-all
                                // marker.
                                handlingState.characterToInsert = '\t';
                            }
                        });
                }));
            cellTemplate.VisualTree = textBlockFactory;
            return cellTemplate;
        }

        /// <summary>
        /// Editing template for auto-complete text cells. Each ExpressionCompletionBox, when it
        /// loads, is tied to this table and given a new inline TextBox with focus handlers. The
        /// selection is then set from handlingState, the box is focused, and the state is cleared.
        /// </summary>
        public DataTemplate MakeTextAutoCompleteColumnEditingDataTemplate(Binding contentBinding)
        {
            DataTemplate cellTemplate = new DataTemplate();
            FrameworkElementFactory completionBoxFactory = new FrameworkElementFactory(typeof(ExpressionCompletionBox));
            completionBoxFactory.SetBinding(ExpressionCompletionBox.TextProperty, contentBinding);
            completionBoxFactory.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(
                delegate(object sender, RoutedEventArgs e) 
                {
                    var box = sender as ExpressionCompletionBox;
                    box.AttachedToTable = this;
                    box.widgetFactory = widgetFactory;

                    // A new TextBox is created on each load. Its LostFocus handler decides whether
                    // to commit the edit or keep it open for a toolbar or the expression builder.
                    var inlineTextBox = new System.Windows.Controls.TextBox();
                    inlineTextBox.LostFocus += new RoutedEventHandler(
                        delegate(object sender2, RoutedEventArgs e2)
                        {
                            // Check if the newly focused control was part of the html widget toolbar or the expression builder, 
                            // in which case we don't commit the changes directly and handle that commit after doing the methods operation.
                            FrameworkElement focusedElement = Keyboard.FocusedElement as FrameworkElement;
                            // Focus on a ToolBarButton whose ReturnAfterCompletion is set is the
                            // only case in which the toolbar check is tried.
                            ToolBarButton toolBarButton = focusedElement as ToolBarButton;

                            bool customReturn = false;

                            // The user might have clicked in the HTML widget toolbar, which doesn't lose the focus on this text box.
                            if (toolBarButton != null && toolBarButton.ReturnAfterCompletion)
                            {
                                // See if it's a html widget toolbar
                                // Pops upp parents until a SimpleToolBar is found, not perfect if done this way, as will go all the way to the root if not found.
                                SimpleToolBar toolBar = WidgetUtil.GetParentOfType<SimpleToolBar>(toolBarButton);
                                // The search for a SimpleToolBar goes up the parent chain and
                                // returns null if there is none.
                                if (toolBar != null)
                                {
                                    WidgetPath toolBarPath = toolBar.Tag as WidgetPath;
                                    WidgetPath widgetPath = this.Tag as WidgetPath;

                                    // Matches a toolbar tagged "<prefix>toolbar" to a table tagged
                                    // "<prefix>internal__<WidgetTag>". For example, "a/b/toolbar"
                                    // and "a/b/internal__t1" with WidgetTag "t1" both reduce to
                                    // "a/b/", so the toolbar belongs to this table's widget.
                                    if (toolBarPath != null && widgetPath != null &&
                                        toolBarPath.PathTag.EndsWith("toolbar") &&
                                        widgetPath.PathTag.EndsWith("internal__" + widgetPath.WidgetTag) &&
                                        toolBarPath.PathTag.Substring(0, toolBarPath.PathTag.Length - "toolbar".Length).
                                            Equals(widgetPath.PathTag.Substring(0, widgetPath.PathTag.Length -
                                                ("internal__" + widgetPath.WidgetTag).Length)))
                                    {
                                        // This means it very likely anserts to this widget, so make it return to this text block
                                        customReturn = true;
                                        // The toolbar button will send its result back to this
                                        // inline text box.
                                        toolBarButton.ReturnAddress = inlineTextBox;
                                    }
                                }
                            }

                            // The user might have clicked inside the expression builder.
                            if (!customReturn)
                            {
                                // See if it's a expression builder
                                ExpressionTree expTree = WidgetUtil.GetParentOfType<ExpressionTree>(focusedElement);
                                // If focus moved into an ExpressionTree nested inside an
                                // ExpressionCompletionBox, that box is told to return its result
                                // to this text box.
                                if (expTree != null)
                                {
                                    ExpressionCompletionBox compFocusBox = WidgetUtil.GetParentOfType<ExpressionCompletionBox>(expTree);
                                    if (compFocusBox != null)
                                    {
                                        compFocusBox.SetReturnAddress(inlineTextBox);
                                        customReturn = true;
                                    }
                                }
                            }

                            // When the result will come back here, the edit stays open: the
                            // current grid is marked as in external edit and the model is flagged
                            // as temporarily out of focus. The GotFocus handler undoes both. In
                            // every other case the edit is committed.
                            if (customReturn)
                            {
                                // It is a widget popup, keep the edit alive
                                this.EnterExternalEdit();
                                
                                TableModel data = this.DataContext as TableModel;
                                if (data != null)
                                {
                                    data.TemporarilyOutOfFocus = true;
                                }
                            }
                            else
                            {
                                // Focus switched to another control, so commit
                                TableGrid.CommitEdit();
                            }
                        });
                    // Focus coming back to the inline text box ends the external-edit state that
                    // LostFocus set.
                    inlineTextBox.GotFocus += new RoutedEventHandler(
                        delegate(object sender2, RoutedEventArgs e2) 
                        {
                            ExitExternalEdit();

                            TableModel data = this.DataContext as TableModel;
                            if (data != null)
                            {
                                data.TemporarilyOutOfFocus = false;
                            }
                        });
                    // The style is looked up by key; TryFindResource returns null when the key is
                    // not found.
                    inlineTextBox.Style = (Style) mainWindow.MainView.TryFindResource("TextBoxInTableStyle");
                    // The table's Tag supplies the path tag passed to the completion box.
                    box.AttachTextBox(inlineTextBox, (Tag as WidgetPath).PathTag, NTextField.ExpressionCompletionType.FULL, "expr");

                    // The grid is chosen by whether the popup is open at load time. Setting
                    // ExternalWidget makes InsertText send text to this box.
                    TableDataGrid grid = PopupWindow.IsOpen ? PopupTable : TableGrid;
                    // Applies the pending state in priority order. The tab marker selects all
                    // text. Any other non-null character replaces the text with that single
                    // character and puts the caret after it. Otherwise, a recorded click offset
                    // (not -1) places the caret.
                    if (handlingState.characterToInsert == '\t')
                    {
                        inlineTextBox.SelectAll();
                    }
                    else if (handlingState.characterToInsert != '\0')
                    {
                        inlineTextBox.Text = "" + handlingState.characterToInsert;
                        inlineTextBox.SelectionStart = 1;
                    }
                    else if (handlingState.nextSelectionStartInCB != -1)
                    {
                        // Shifts the stored offset down by one but never below zero: an offset of
                        // 4 gives caret 3, and an offset of 0 stays 0.
                        inlineTextBox.SelectionStart = handlingState.nextSelectionStartInCB > 0 ? handlingState.nextSelectionStartInCB - 1 : handlingState.nextSelectionStartInCB;
                    }
                    grid.ExternalWidget = box;

                    inlineTextBox.Focus();
                    // When the state asks for it, the completion popup opens right after the box
                    // gets focus.
                    if (handlingState.openPopup)
                    {
                        box.OpenPopup();
                    }
                    // Clears the state so the next editor load does not reuse this click or
                    // character.
                    handlingState.Clear();
            }));
            // On unload, clears ExternalWidget on whichever grid is current at that moment, so
            // later InsertText calls go back to normal cell handling.
            completionBoxFactory.AddHandler(FrameworkElement.UnloadedEvent, new RoutedEventHandler(
                delegate(object sender, RoutedEventArgs e) {
                    TableDataGrid grid = PopupWindow.IsOpen ? PopupTable : TableGrid;
                    grid.ExternalWidget = null;
                }));
            cellTemplate.VisualTree = completionBoxFactory;
            return cellTemplate;
        }

        /// <summary>
        /// Convenience overload that always mutes selection notifications.
        /// </summary>
        public void SetSelection(object rowModel, int column)
        {
            SetSelection(rowModel, column, true);
        }

        /// <summary>BUG 106014: Special function to mute selection when adding and removing table columns.</summary>
        public void SetSelection(object rowModel, int column, bool isMute)
        {
            // The mute flag is set on TableGrid even when the popup grid is the target. The
            // finally block resets it even if selecting throws.
            TableGrid.IsMute = isMute;
            try
            {
                if (IsPopUpTableSupported && PopupWindow.IsOpen)
                {
                    SetSelection(PopupTable, rowModel, column);
                }
                else
                {
                    SetSelection(TableGrid, rowModel, column);
                }
            }
            finally
            {
                TableGrid.IsMute = false;
            }
        }

        /// <summary>
        /// Sends text to the active completion box if there is one. Otherwise it sends the text to
        /// the single selected cell's TextBox, starting an edit first for text cells, and as a last
        /// resort to a child named "ECB". With no selection it does nothing; with more than one
        /// selected cell it throws.
        /// </summary>
        public void InsertText(string text, bool insertAlways)
        {
            TableDataGrid grid = PopupWindow.IsOpen ? PopupTable : TableGrid;

            if (grid.ExternalWidget != null)
            {
                grid.ExternalWidget.InsertText(text);
                return;
            }

            IList<DataGridCellInfo> selectedCells = grid.SelectedCells;
            if (selectedCells.Count == 0)
                return; // ignore since nothing is selected

            if (selectedCells.Count > 1)
                throw new Exception("More than one cell selected.");

            DataGridCellInfo cell = selectedCells[0];

            int columnIndex = cell.Column.DisplayIndex;

            TableRowModel rowModel = cell.Item as TableRowModel;
            if (rowModel == null)
                return;

            // Returns without inserting when the grid has no generated row container at the row
            // model's index.
            DataGridRow row = grid.ItemContainerGenerator.ContainerFromIndex(rowModel.RowIndex) as DataGridRow;
            if (row == null)
                return;   

            bool shouldSelect = false;
            // Looks up the cell's current content as a TextBox, using the column's display index
            // as its position in Columns.
            var tb = grid.Columns[cell.Column.DisplayIndex].GetCellContent(row) as System.Windows.Controls.TextBox;

            if (tb == null)
            {
				// attempt to edit the cell - it would need to be a text cell type.
                if (!grid.IsInEditingMode && (rowModel.Data[cell.Column.DisplayIndex] is TableCellTextModel))
                {
                    grid.CurrentCell = cell;
                    grid.BeginEdit();

					// this must run after the edit started, the textbox is generated at that time
                    Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new Action(() => { }));

                    var content = grid.Columns[cell.Column.DisplayIndex].GetCellContent(row);
                    tb = content as System.Windows.Controls.TextBox;
                    // Marks that this method began the edit, which controls caret placement below.
                    shouldSelect = true;
                }
            }

            // Fallback for cells whose editor is an ExpressionCompletionBox found by name under
            // the grid.
            if (tb == null)
            {
                var ecb = IxteTia.Controls.WidgetUtil.GetChildControl(grid, "ECB") as IxteTia.Controls.ExpressionCompletionBox;
                if (ecb != null)
                    tb = ecb.ExpressionEdit;
            }

            if (tb != null)
            {
                // After an edit started here with insertAlways set, the caret moves to the end, so
                // the text is added after the existing content and does not go wherever BeginEdit
                // left the selection.
                if (shouldSelect)
                {
                    if (insertAlways)
                    {
                        tb.SelectionStart = tb.Text.Length;
                        tb.SelectionLength = 0;
                    }
                }
                WidgetUtil.InsertText(text, tb);
            }
        }

        /// <summary>
        /// In row mode, clears SelectedItem and then sets it, so a null row model leaves nothing
        /// selected. In cell mode, clears the selected cells and selects and focuses one cell only
        /// when rowModel is non-null and column is at least 0; column indexes Columns and must be
        /// below its count.
        /// </summary>
        private void SetSelection(TableDataGrid grid, object rowModel, int column)
        {
            if (grid.SelectionUnit == DataGridSelectionUnit.FullRow)
            {
                grid.SelectedItem = null;
                if (rowModel != null)
                    grid.SelectedItem = rowModel;
            }
            else
            {
                grid.SelectedCells.Clear();
                if (rowModel != null && column >= 0)
                {
                    DataGridCellInfo cellInfo = new DataGridCellInfo(rowModel, grid.Columns[column]);
                    grid.SelectedCells.Add(cellInfo);
                    grid.CurrentCell = cellInfo;
                }
            }
        }

        #region popup table

        /// <summary>
        /// Opens the popup copy of the table: sizes it once, matches the scroll bar and resize
        /// thumbs to the main table, copies the current selection, and starts mirroring selection
        /// changes back.
        /// </summary>
        private void ShowPopupTable()
        {
            // calculate the size for the popup
            if (!popupTableShown)
            {
                PopupTable.DataContext = TableGrid.DataContext;
                // Width is the smaller of 850 and the main view width, but at least this table's
                // width. For example, with a view of 1200 and a table of 600 the width is 850; on
                // a MainWindowView with a maximized width of 800 it is then cut to 750.
                double width = Math.Max(Math.Min(850, mainWindow.MainView.GetWidth()), this.ActualWidth);
                // If on the host, use the maximized window width for better adaptation
                var mainMaximized = mainWindow.MainView as MainWindowView;
                if (mainMaximized != null)
                {
                    width = Math.Min(mainMaximized.getMaximizedSize().Width - 50, width);
                }
                PopupTable.Width = width;

                // With the resizer shown, the height is 1.7 times this table's height, capped at
                // the main view height: a 200-high table gives 340 when the view is taller.
                // Without the resizer, the popup is exactly as high as the table.
                if (IsResizerVisible)
                    PopupTable.Height = Math.Min(this.ActualHeight * 1.7, mainWindow.MainView.GetHeight());
                else
                    PopupTable.Height = this.ActualHeight;
                popupTableShown = true;
            }
            else if (PopupTable.ActualHeight < this.ActualHeight)
            {
                PopupTable.Height = this.ActualHeight;
            }
            PopupTable.VerticalScrollBarVisibility = TableGrid.VerticalScrollBarVisibility;
            if (IsResizerVisible)
            {
                PopUpNSThumb.Visibility = Visibility.Visible;
                PopUpNWSEThumb.Visibility = Visibility.Visible;
            }
            else
            {
                PopUpNSThumb.Visibility = Visibility.Collapsed;
                PopUpNWSEThumb.Visibility = Visibility.Collapsed;
            }
            // Moves the popup up by the table's own height.
            PopupWindow.VerticalOffset = -this.ActualHeight;

            PopupWindow.IsOpen = true;
            // Copies the main grid's selection into the popup, mapping each column by its display
            // index.
            PopupTable.SelectedCells.Clear();
            foreach (DataGridCellInfo cell in TableGrid.SelectedCells)
            {
                DataGridCellInfo copy = new DataGridCellInfo(cell.Item, PopupTable.Columns[cell.Column.DisplayIndex]);
                PopupTable.SelectedCells.Add(copy);
            }
            // Subscribed on each show and removed in PopupWindow_Closed.
            PopupTable.SelectedCellsChanged += new SelectedCellsChangedEventHandler(PopupTable_SelectedCellsChanged);
        }
        
        private void TableThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Uses 40 as the floor when MinHeight is unset or not positive. For example, a height
            // of 100 dragged by -80 gives max(40, 20) = 40.
            double minTableHeight = (double.IsNaN(MinHeight) || MinHeight <= 0) ? 40 : MinHeight;
            Height = Math.Max(minTableHeight, ActualHeight + e.VerticalChange);
        }

        private void PopupThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb t = (Thumb)sender;
            // The thumb's cursor tells which edge is dragged, and the corner thumb (SizeNWSE)
            // resizes both ways. The popup never gets smaller than the main grid's current size.
            if (t.Cursor == Cursors.SizeWE || t.Cursor == Cursors.SizeNWSE) // on a thumb at the right edge of the popup
                PopupTable.Width = Math.Max(TableGrid.ActualWidth, PopupTable.Width + e.HorizontalChange);
            if (t.Cursor == Cursors.SizeNS  || t.Cursor == Cursors.SizeNWSE) // on a thumb at the bottom of the popup
                PopupTable.Height = Math.Max(TableGrid.ActualHeight, PopupTable.Height + e.VerticalChange);
        }

        private void ShowPopupTableButton_Click(object sender, RoutedEventArgs e)
        {
            ShowPopupTable();
        }

        private void HidePopupTableButton_Click(object sender, RoutedEventArgs e)
        {
            PopupWindow.IsOpen = false;
        }

        private void PopupWindow_Closed(object sender, EventArgs e)
        {
            // Delegate removal compares target and method, so this new delegate instance removes
            // the one added in ShowPopupTable.
            PopupTable.SelectedCellsChanged -= new SelectedCellsChangedEventHandler(PopupTable_SelectedCellsChanged);
        }

        void PopupTable_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // IsUpdatingSelection is raised while selection is copied from the popup to the main
            // grid, and the finally block resets it.
            TableGrid.IsUpdatingSelection = true;
            try
            {
                foreach (DataGridCellInfo removedCell in e.RemovedCells)
                {
                    // Cells without a column are skipped. Each remaining cell is mapped to the
                    // main grid's column at the same display index.
                    if (removedCell.Column != null)
                    {
                        DataGridCellInfo copy = new DataGridCellInfo(removedCell.Item, TableGrid.Columns[removedCell.Column.DisplayIndex]);
                        TableGrid.SelectedCells.Remove(copy);
                    }
                }
                foreach (DataGridCellInfo addedCell in e.AddedCells)
                {
                    if (addedCell.Column != null)
                    {
                        DataGridCellInfo copy = new DataGridCellInfo(addedCell.Item, TableGrid.Columns[addedCell.Column.DisplayIndex]);
                        // The Contains check stops the same cell from being added twice.
                        if (!TableGrid.SelectedCells.Contains(copy))
                            TableGrid.SelectedCells.Add(copy);
                    }
                }
            }
            finally
            {
                TableGrid.IsUpdatingSelection = false;
            }
        }

        /// <summary>
        /// Turns a header click into a column index for TableColumnHeaderClicked. A click on the
        /// popup toggle button, or from a source that is not a FrameworkElement, is marked handled
        /// and goes no further.
        /// </summary>
        private void ColumnHeader_Click(object sender, RoutedEventArgs e)
        {
           // Skip if the source is not a framework element or if the popup button is clicked
           if (!(e.OriginalSource is FrameworkElement) ||
              "PART_ShowHidePopupTable".Equals((e.OriginalSource as FrameworkElement).Name))
           {
              // Have to set this to suppress column resizing.
              e.Handled = true;
              return;
           }

           // Get the parent control and find out which column header was clicked.
           DataGridColumnHeader columnheader = sender as DataGridColumnHeader;
           // Nothing is raised when no handler is subscribed, which also keeps
           // ClickTableColumnHeader from invoking a null delegate.
           if (columnheader != null && tableColumnHeaderClicked != null)
           {
              // Looks up the column in the main grid first and then in the popup grid; -1 in both
              // means no event.
              int columnIndex = TableGrid.Columns.IndexOf(columnheader.Column);
              if (columnIndex == -1)
                 columnIndex = PopupTable.Columns.IndexOf(columnheader.Column);
              if (columnIndex != -1)
                 this.ClickTableColumnHeader(columnIndex);
           }
        }

        #endregion

        /// <summary>
        /// Starts the cell editing for a specific cell.
        /// </summary>
        internal void StartEditing(int rowIndex, int columnIndex)
        {
            // rowIndex indexes the model's Rows and columnIndex indexes the current grid's
            // Columns.
            var data = (TableModel)DataContext;
            TableDataGrid grid = PopupWindow.IsOpen ? PopupTable : TableGrid;
            grid.CurrentCell = new DataGridCellInfo(data.Rows[rowIndex], grid.Columns[columnIndex]);
            grid.BeginEdit();
        }

        /// <summary>
        /// Sets the interactive sorting marker(s) to indicate that the table is sorted.
        /// </summary>
        public void SetSortedColumn(int sortedColumn)
        {
            // Both grids get the same value, so the sort marker matches whichever grid is visible.
            TableGrid.SortedColumn = sortedColumn;
            if (PopupTable != null)
                PopupTable.SortedColumn = sortedColumn;
        }

        internal void ClickTableColumnHeader(int columnIndex)
        {
           // Invokes the delegate without checking for null, so callers must make sure a handler
           // exists, as ColumnHeader_Click does.
           this.tableColumnHeaderClicked(new TableColumnHeaderClickEventArgs(columnIndex));
        }

        /// <summary>
        /// Both this method and ExitExternalEdit pick the grid by popup state at the time of the
        /// call.
        /// </summary>
        internal void EnterExternalEdit()
        {
            TableDataGrid grid = PopupWindow.IsOpen ? PopupTable : TableGrid;
            grid.IsExternalEditOpen = true;
        }

        internal void ExitExternalEdit()
        {
            TableDataGrid grid = PopupWindow.IsOpen ? PopupTable : TableGrid;
            grid.IsExternalEditOpen = false;
        }
    }

    /// <summary>
    /// values[0] is a column index, with -1 treated as 0. values[1] is a signed, 1-based sorted
    /// column: positive gives the up image, negative gives the down image, and 0 means no sort. For
    /// example, -3 marks column 2 with the down image.
    /// </summary>
    public class SortedColumnConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert the first index (integer) of the input to an image.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage ret = null;
            int column = (int)values[0];
            if (column == -1)
                column = 0;
            int sortedColumn = (int)values[1];

            if (sortedColumn != 0)
            {
                int sortedColumAbs = Math.Abs(sortedColumn) - 1;
                if (sortedColumAbs == column)
                {
                    if (sortedColumn > 0)
                        ret = new BitmapImage(new System.Uri("../Images/SortOrder_Up.png", UriKind.Relative));
                    else
                        ret = new BitmapImage(new System.Uri("../Images/SortOrder_Down.png", UriKind.Relative));
                }
            }

            return ret;
        }

        /// <summary>
        /// One-way converter; ConvertBack always returns null.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Maps true to Visible and false to Collapsed; the value must be a boolean or the cast throws.
    /// </summary>
    public class PopUpButtonVisibleConverter : IValueConverter
    {
        /// <summary>
        /// Convert a boolean to a Visibility enum value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (((bool)value) == true) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }

    /// <summary>
    /// Immutable event data giving the row, column and new text of a changed cell.
    /// </summary>
    public class TableCellChangedEventArgs : EventArgs
    {
        public int Row { get; private set; }
        public int Column { get; private set; }
        public string NewValue { get; private set; }

        public TableCellChangedEventArgs(int row, int column, string newValue)
        {
            this.Row = row;
            this.Column = column;
            this.NewValue = newValue;
        }
    }

    /// <summary>
    /// A choice offered in a combo box cell: Description is the displayed text and Value is the
    /// stored value.
    /// </summary>
    public class TableCellChoiceModel
    {
        public string Description { get; private set; }
        public string Value { get; private set; }
        TableModel tableModel;

        public TableCellChoiceModel(TableModel tableModel, string description, string value)
        {
            this.tableModel = tableModel;
            this.Description = description;
            this.Value = value;
        }
    }
}
