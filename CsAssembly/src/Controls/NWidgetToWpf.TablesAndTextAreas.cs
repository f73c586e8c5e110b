/*
 * Builds WPF controls for table, code-area, text-area, styled-text-area and password-field widgets
 * from their N* model objects, and places each one in the given panel with addToGrid. AddTable
 * creates a TableModel from the column types and a Table control. It then calls AddTableColumns
 * once for the main grid and once more for the popup grid, and AddTableColumns calls
 * AddATableColumn for each column to build a DataGrid column whose styles are bound to that
 * TableModel. When AddListeners is set, the handlers send user selections and edits to the main
 * window's CommandManager as WidgetTableChangeCommand or WidgetChangeCommand objects. Those
 * handlers get their WidgetPath from the control's Tag, which is only read after addToGrid has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rennetor.NData;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using IxteTia.Bridge;
using Rennetor.Command;
using System.Windows.Media;

namespace IxteTia.Controls
{
    public partial class NWidgetToWpf
    {
        /// <summary>
        /// Steps run in a set order: the TableModel gets its icons and content, the columns are
        /// built, the DataContext is assigned, the control goes into the panel, and only then are
        /// listeners attached, because the listeners need the path from the control's Tag.
        /// </summary>
        public FrameworkElement AddTable(Panel panel, NWidget widget)
        {
            // A widget that is not an NTable makes this cast throw InvalidCastException.
            NTable nTable = (NTable) widget;

            //Extract the column types
            List<TableModel.ColumnType> typeList = new List<TableModel.ColumnType>();
            // One ColumnType per NTableColumn, in column order, so position i in typeList
            // describes nTable.Columns[i].
            foreach (NTableColumn nCol in nTable.Columns)
            {
                typeList.Add(TableModel.GetColumnType(nCol));
            }

            //Make the contained view model and bind to the control it goes in
            TableModel tableData = new TableModel(mainWindow, typeList, this.AddListeners, widget.PathTag, this.viewTag);
            // AddATableColumn reads MinWidthForColumns to decide whether a column's Width also
            // becomes its MinWidth, so it must be set before AddTableColumns runs.
            tableData.MinWidthForColumns = nTable.MinSize;

            //Track any icons per column
            for (int i = 0; i < nTable.Columns.Count; i++)
            {
                // The per-column checked and unchecked icons are copied by position before
                // SetTableContent, and the BOOLEAN column template later reads them through
                // GetCheckedIconBinding and GetUncheckedIconBinding.
                tableData.ColumnInfo[i].CheckedIcon = nTable.Columns[i].CheckedIcon;
                tableData.ColumnInfo[i].UncheckedIcon = nTable.Columns[i].UncheckedIcon;
            }

            tableData.SetTableContent(nTable.Content);

            // The control is always created with editable: true and multiSelect: false, whatever
            // the widget holds; AddATableColumn checks table.Editable when it styles TEXT columns.
            Table control = new Table(this.mainWindow, this, editable: true, multiSelect: false);
            // With vertical scrolling off, the scroll bar is hidden and neither a minimum height
            // nor the resizer setting is applied.
            if (!nTable.VerticalScroll)
            {
                control.TableGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            else
            {
                if (nTable.Height >= 0)
                {
                    // MinHeight is the smaller of 60 and the given height: a height of 200 gives
                    // 60, and a height of 40 gives 40. A negative height is skipped.
                    control.MinHeight = Math.Min(60, nTable.Height);
                }

                // The resizer is shown unless ProhibitResizer is set, and this only happens when
                // vertical scrolling is on.
                control.IsResizerVisible = !nTable.ProhibitResizer;
            }

            if (nTable.Height >= 0)
            {
                // A non-negative height is applied whether or not vertical scrolling is on.
                control.Height = nTable.Height;
            }

            // Add the columns.
            int needWidth = AddTableColumns(nTable, control, control.TableGrid, tableData);
            // A result of -1 leaves the width to the layout. Otherwise the width is the sum of the
            // column widths plus 2, plus the system scroll bar width when VerticalScroll is set.
            // For example, columns of 100 and 50 give needWidth 150 and a width of 152 plus the
            // scroll bar width.
            if (needWidth >= 0)
            {
                control.Width = needWidth + 2 +
                                (nTable.VerticalScroll ? SystemParameters.VerticalScrollBarWidth : 0);
            }

            // The popup grid gets its own set of columns built against the same tableData, and the
            // width returned for it is ignored.
            if (nTable.PopUpWindow)
            {
                control.IsPopUpTableSupported = true;
                this.AddTableColumns(nTable, control, control.PopupTable, tableData);
            }

            // The DataContext is set only after every column and its bindings exist in both grids.
            control.DataContext = tableData;
            control.SetSortedColumn(nTable.ColumnSorting);

            //Count the non-visible columns before the first visible one
            int numVisibleCols = 0;
            // Counts the columns before the first one whose Visibility is Visible. AddATableColumn
            // collapses a column when its Width is 0 and it is not resizable. For Collapsed,
            // Collapsed, Visible the count is 2, and if the first column is visible the count is
            // 0.
            foreach (DataGridColumn dgc in control.TableGrid.Columns)
            {
                if (dgc.Visibility == Visibility.Visible)
                    break;
                else
                    numVisibleCols++;
            }

            // Initialize the selected header style trigger to point to the column after the last non-expanded column.
            if (numVisibleCols > 0)
            {
                // The same count goes into the first trigger of the header style of both the main
                // grid and the popup grid. The cast throws if Triggers[0] is not a Trigger, and
                // when the count is 0 both styles are left unchanged.
                Style colHeaderStyle = control.TableGrid.ColumnHeaderStyle;
                ((Trigger)colHeaderStyle.Triggers[0]).Value = numVisibleCols;

                colHeaderStyle = control.PopupTable.ColumnHeaderStyle;
                ((Trigger)colHeaderStyle.Triggers[0]).Value = numVisibleCols;
            }

            // addToGrid runs before the Tag is read, and the Tag is then cast to WidgetPath.
            addToGrid(panel, control, widget);
            // This single path is captured by both handlers below.
            WidgetPath path = (WidgetPath) control.Tag;

            if (this.AddListeners)
            {
                // Each selection change sends a SELECT command. When no cells were added, as when
                // the selection is cleared, both the row and the column index stay -1.
                control.TableGrid.SelectedCellsChanged += (s, e) =>
                {
                    int selectedColumnIndex = -1;
                    int selectedRowIndex = -1;
                    if (e.AddedCells.Count > 0)
                    {
                        DataGridCellInfo addedCell = e.AddedCells[0];
                        // The column is reported by its DisplayIndex, the on-screen position, and
                        // the row by the RowIndex stored on the row's TableRowModel.
                        selectedColumnIndex = addedCell.Column.DisplayIndex;
                        selectedRowIndex = ((TableRowModel)(e.AddedCells[0].Item)).RowIndex;
                    }

                    this.mainWindow.CommandManager.Run(new WidgetTableChangeCommand(this.mainWindow,
                                path.PathTag,
                                path.ViewTag,
                                WidgetTableChangeCommand.ChangeType.SELECT,
                                selectedRowIndex,
                                selectedColumnIndex));
                };

                // A header click sends the clicked column through the WidgetTableChangeCommand
                // constructor that takes a column instead of a change type and indices.
                control.TableColumnHeaderClicked += (ce) =>
                {
                    this.mainWindow.CommandManager.Run(new WidgetTableChangeCommand(this.mainWindow,
                                path.PathTag,
                                path.ViewTag,
                                ce.Column));
                };
            }

            return control;
        }

        /// <summary>
        /// Builds every column of nTable into tableGrid, shows headers only when at least one
        /// column has one, applies the TableDataGrid style, and returns the width the table needs,
        /// or -1.
        /// </summary>
        private int AddTableColumns(NTable nTable, Table table, DataGrid tableGrid, TableModel tableData)
        {
            // The needWidth number tells how wide the table should be. It is -1 if the user should decide. 
            // The width of the vertical scroll bar is not included in needWidth.
            int needWidth = -1;
            // With FillPolicy NONE or BOTH, or inside a dialog box unless NoDlgBoxHack is set, the
            // column widths are summed starting from 0. In any other case needWidth stays -1.
            if (nTable.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.NONE || NLayoutInfo.SizePolicy.BOTH == nTable.LayoutInfo.FillPolicy())
            {
                // Then the table fills the width of the window. Only layout columns may use up extra space.
                // The table keeps its minimum width.
                needWidth = 0;
            }
            else if (this.forDialogBox && !nTable.NoDlgBoxHack)
            {
                // Set the needWidth to the minimum necessary for the table. 
                needWidth = 0;
            }

            // Headers are shown if any column has a non-null Header, even if the other columns
            // have none.
            bool hasHeadings = false;

            // Add the columns, loop over the columns
            for (int i = 0; i < nTable.Columns.Count; i++)
            {
                NTableColumn column = nTable.Columns[i];
                // The column is added to the grid before its width is counted, so a column whose
                // width breaks the sum is still added.
                AddATableColumn(this.mainWindow, column, i, table, tableGrid, tableData);

                if (column.Header != null)
                    hasHeadings = true;

                // Once any column has a negative width the result stays -1, because needWidth >= 0
                // then fails for every later column. Widths 80, 40 give 120, and widths 80, -1, 40
                // give -1.
                if (needWidth >= 0 && column.Width >= 0)
                    needWidth += column.Width;
                else
                    needWidth = -1;
            }

            if (hasHeadings)
            {
                tableGrid.HeadersVisibility = DataGridHeadersVisibility.Column;
            }
            else
            {
                tableGrid.HeadersVisibility = DataGridHeadersVisibility.None;
            }

            // FindResource throws if no resource named TableDataGrid can be found from MainView.
            tableGrid.Style = (Style)mainWindow.MainView.FindResource("TableDataGrid");

            return needWidth;
        }


        /// <summary>
        /// Builds one DataGridColumn for a single NTableColumn and appends it to tableGrid. First a
        /// type branch creates the column and assigns its CellStyle, then the header and alignment
        /// setters are added to that CellStyle, width rules are applied for text and choice
        /// columns, and the column is added. Each of the five type branches assigns a CellStyle,
        /// and the alignment step depends on that. A DataType outside these five leaves c null, so
        /// c.Header throws NullReferenceException.
        /// </summary>
        public static void AddATableColumn(MainWindow mainWindow, NTableColumn nCol, int colIdx, Table table,
            DataGrid tableGrid, TableModel tableData)
        {
            DataGridColumn c = null;
            switch (nCol.DataType())
            {
                // A TEXT column shows the value from GetBinding(colIdx) for this column's index.
                case NTableColumn.Type.TEXT:
                    c = new DataGridTextColumn();
                    (c as DataGridTextColumn).Binding = tableData.GetBinding(colIdx);
                    // In editable tables each cell gets a DataTrigger: when the cell's editable
                    // binding is false, the cell gets the NonEditableTableCell background and is
                    // dropped from the tab order. The foreground and tooltip are bound for every
                    // cell.
                    if (table.Editable)
                    {
                        Style selectedCellStyle = new Style(typeof (DataGridCell));
                        DataTrigger nonEditableData = new DataTrigger
                        {
                            Binding = tableData.GetEditableBinding(colIdx),
                            Value = false
                        };
                        Setter setter = new Setter
                        {
                            Property = DataGridCell.BackgroundProperty,
                            Value = (Brush)mainWindow.MainView.FindResource("NonEditableTableCell")
                        };
                        nonEditableData.Setters.Add(setter);
                        setter = new Setter {Property = DataGridCell.IsTabStopProperty, Value = false};
                        nonEditableData.Setters.Add(setter);
                        selectedCellStyle.Triggers.Add(nonEditableData);
                        setter = new Setter
                        {
                            Property = DataGridCell.ForegroundProperty,
                            Value = tableData.GetForegroundBinding(colIdx)
                        };
                        selectedCellStyle.Setters.Add(setter);
                        setter = new Setter
                        {
                            Property = DataGridCell.ToolTipProperty,
                            Value = tableData.GetToolTipBinding(colIdx)
                        };
                        selectedCellStyle.Setters.Add(setter);
                        (c as DataGridColumn).CellStyle = selectedCellStyle;

                        // The display TextBlock stays on one line with an ellipsis, is centred
                        // vertically, and carries the tooltip plus the ToolTipBehavior flag and
                        // this column's index.
                        Style s = new Style(typeof (TextBlock));
                        setter = new Setter
                        {
                            Property = TextBlock.TextWrappingProperty,
                            Value = TextWrapping.NoWrap
                        };
                        s.Setters.Add(setter);
                        setter = new Setter
                        {
                            Property = TextBlock.TextTrimmingProperty,
                            Value = TextTrimming.CharacterEllipsis
                        };
                        s.Setters.Add(setter);
                        setter = new Setter
                        {
                            Property = TextBlock.ToolTipProperty,
                            Value = tableData.GetToolTipBinding(colIdx)
                        };
                        s.Setters.Add(setter);
                        setter = new Setter
                        {
                            Property = TextBlock.VerticalAlignmentProperty,
                            Value = VerticalAlignment.Center
                        };
                        s.Setters.Add(setter);
                        setter = new Setter
                        {
                            Property = TextBlock.PaddingProperty,
                            Value = new Thickness(2, 0, 2, 0)
                        };
                        // Add a little space between the text and the borders in editable tables
                        s.Setters.Add(setter);
                        setter = new Setter { Property = ToolTipBehavior.IsCustomizedProperty,
                            Value = true
                        };
                        s.Setters.Add(setter);
                        setter = new Setter { Property = ToolTipBehavior.TableColumnIndexProperty, Value = colIdx };
                        s.Setters.Add(setter);
                        (c as DataGridTextColumn).ElementStyle = s;

                        // While a cell is being edited its TextBox gets only the foreground and
                        // tooltip bindings. The ellipsis and padding from the display style do not
                        // apply to it.
                        Style editStyle = new Style(typeof (TextBox));
                        setter = new Setter
                        {
                            Property = TextBox.ForegroundProperty,
                            Value = tableData.GetForegroundBinding(colIdx)
                        };
                        editStyle.Setters.Add(setter);
                        setter = new Setter
                        {
                            Property = TextBox.ToolTipProperty,
                            Value = tableData.GetToolTipBinding(colIdx)
                        };
                        editStyle.Setters.Add(setter);
                        (c as DataGridTextColumn).EditingElementStyle = editStyle;
                    }
                    else
                    {
                        // For tables that are not editable, only Extended selection mode gets the
                        // foreground and tooltip bindings. It also gets a TextBlock style without
                        // padding, vertical alignment or a column index.
                        if (tableGrid.SelectionMode == DataGridSelectionMode.Extended)
                        {
                            Style selectedCellStyle = new Style(typeof(DataGridCell));
                            Setter setter = new Setter
                            {
                                Property = DataGridCell.ForegroundProperty,
                                Value = tableData.GetForegroundBinding(colIdx)
                            };
                            selectedCellStyle.Setters.Add(setter);
                            setter = new Setter
                            {
                                Property = DataGridCell.ToolTipProperty,
                                Value = tableData.GetToolTipBinding(colIdx)
                            };
                            selectedCellStyle.Setters.Add(setter);
                            (c as DataGridColumn).CellStyle = selectedCellStyle;

                            // Still need a copy/past enabled TextBlock even in non-editable columns
                            Style s = new Style(typeof(TextBlock));
                            setter = new Setter
                            {
                                Property = TextBlock.TextWrappingProperty,
                                Value = TextWrapping.NoWrap
                            };

                            s.Setters.Add(setter);
                            setter = new Setter
                            {
                                Property = TextBlock.TextTrimmingProperty,
                                Value = TextTrimming.CharacterEllipsis
                            };
                            s.Setters.Add(setter);
                            setter = new Setter
                            {
                                Property = TextBlock.ToolTipProperty,
                                Value = tableData.GetToolTipBinding(colIdx)
                            };
                            s.Setters.Add(setter);
                            setter = new Setter
                            {
                                Property = ToolTipBehavior.IsCustomizedProperty,
                                Value = true
                            };
                            s.Setters.Add(setter);
                            (c as DataGridTextColumn).ElementStyle = s;
                        }
                        else
                        {
                            // Add an empty Style to each column. This makes it shown selected when not in focus. 
                            (c as DataGridColumn).CellStyle = new Style(typeof(DataGridCell));
                        }
                    }
                    break;
                // A TEXT_AUTO_COMPLETE column is a template column, so it has no Binding of its
                // own. ClipboardContentBinding supplies the value that is copied, and the cell
                // styling matches the editable TEXT case whatever table.Editable is.
                case NTableColumn.Type.TEXT_AUTO_COMPLETE:
                    c = new DataGridTemplateColumn();
                    ((DataGridTemplateColumn) c).ClipboardContentBinding = tableData.GetBinding(colIdx);
                    AttachedProperties.SetExpressionCompletionColumn(c);
                    Style nonEditableStyle = new Style(typeof (DataGridCell));
                    DataTrigger stringNonEditableData = new DataTrigger
                    {
                        Binding = tableData.GetEditableBinding(colIdx),
                        Value = false
                    };
                    Setter stringSetter = new Setter
                    {
                        Property = DataGridCell.BackgroundProperty,
                        Value = (Brush) mainWindow.MainView.FindResource("NonEditableTableCell")
                    };
                    stringNonEditableData.Setters.Add(stringSetter);
                    stringSetter = new Setter {Property = DataGridCell.IsTabStopProperty, Value = false};
                    stringNonEditableData.Setters.Add(stringSetter);
                    nonEditableStyle.Triggers.Add(stringNonEditableData);
                    stringSetter = new Setter
                    {
                        Property = DataGridCell.ForegroundProperty,
                        Value = tableData.GetForegroundBinding(colIdx)
                    };
                    nonEditableStyle.Setters.Add(stringSetter);
                    stringSetter = new Setter
                    {
                        Property = DataGridCell.ToolTipProperty,
                        Value = tableData.GetToolTipBinding(colIdx)
                    };
                    nonEditableStyle.Setters.Add(stringSetter);
                    (c as DataGridColumn).CellStyle = nonEditableStyle;

                    // This style is not assigned as an ElementStyle. It is passed with the value
                    // binding to MakeTextAutoCompleteColumnNonEditingDataTemplate, while the
                    // editing template receives only the value binding.
                    Style s2 = new Style(typeof (TextBlock));
                    stringSetter = new Setter
                    {
                        Property = TextBlock.TextWrappingProperty,
                        Value = TextWrapping.NoWrap
                    };
                    s2.Setters.Add(stringSetter);
                    stringSetter = new Setter
                    {
                        Property = TextBlock.TextTrimmingProperty,
                        Value = TextTrimming.CharacterEllipsis
                    };
                    s2.Setters.Add(stringSetter);
                    stringSetter = new Setter
                    {
                        Property = TextBlock.ToolTipProperty,
                        Value = tableData.GetToolTipBinding(colIdx)
                    };
                    s2.Setters.Add(stringSetter);
                    stringSetter = new Setter
                    {
                        Property = TextBlock.VerticalAlignmentProperty,
                        Value = VerticalAlignment.Center
                    };
                    s2.Setters.Add(stringSetter);
                    stringSetter = new Setter
                    {
                        Property = TextBlock.PaddingProperty,
                        Value = new Thickness(2, 0, 2, 0)
                    };
                    s2.Setters.Add(stringSetter);
                    stringSetter = new Setter { Property = ToolTipBehavior.IsCustomizedProperty, Value = true};
                    s2.Setters.Add(stringSetter);
                    stringSetter = new Setter {Property = ToolTipBehavior.TableColumnIndexProperty, Value = colIdx};
                    s2.Setters.Add(stringSetter);

                    (c as DataGridTemplateColumn).CellTemplate = table.MakeTextAutoCompleteColumnNonEditingDataTemplate(
                        tableData.GetBinding(colIdx),
                        s2);
                    (c as DataGridTemplateColumn).CellEditingTemplate = table.MakeTextAutoCompleteColumnEditingDataTemplate(
                        tableData.GetBinding(colIdx));
                    break;
                // A CHOICE cell is a template built from the choice list, its description path,
                // the selected-item binding, the editable binding and the foreground. Unlike TEXT
                // columns it has no trigger that grays out non-editable cells.
                case NTableColumn.Type.CHOICE:
                    c = new DataGridTemplateColumn();

                    Style choiceStyle = new Style(typeof (DataGridCell));
                    Setter choiceSetter = new Setter {Property = DataGridCell.IsTabStopProperty, Value = false};
                    choiceStyle.Setters.Add(choiceSetter);
                    (c as DataGridColumn).CellStyle = choiceStyle;

                    (c as DataGridTemplateColumn).CellTemplate = table.MakeComboBoxColumnDataTemplate(
                        tableData.GetChoicesBinding(colIdx),
                        tableData.GetChoicesDescriptionPath(),
                        tableData.GetChoicesSelectedItemBinding(colIdx),
                        tableData.GetEditableBinding(colIdx),
                        tableData.GetForegroundBinding(colIdx));
                    break;
                // A BOOLEAN cell shows a check box whose icons and editability are bound per cell.
                // It gets the non-editable background through a trigger, cannot be resized, and is
                // collapsed when Width is 0 and it is not resizable.
                case NTableColumn.Type.BOOLEAN:
                    c = new DataGridTemplateColumn();

                    Style checkboxStyle = new Style(typeof (DataGridCell));
                    Setter checkboxSetter = new Setter {Property = DataGridCell.IsTabStopProperty, Value = false};
                    checkboxStyle.Setters.Add(checkboxSetter);
                    DataTrigger nonEditableCheckBoxData = new DataTrigger
                    {
                        Binding = tableData.GetEditableBinding(colIdx),
                        Value = false
                    };
                    checkboxSetter = new Setter {
                        Property = DataGridCell.BackgroundProperty,
                        Value = (Brush)mainWindow.MainView.FindResource("NonEditableTableCell")
                    };
                    nonEditableCheckBoxData.Setters.Add(checkboxSetter);
                    checkboxStyle.Triggers.Add(nonEditableCheckBoxData);
                    (c as DataGridColumn).CellStyle = checkboxStyle;
                    (c as DataGridColumn).CanUserResize = false;

                    (c as DataGridTemplateColumn).CellTemplate = table.MakeCheckBoxColumnDataTemplate(
                        tableData.GetBinding(colIdx),
                        tableData.GetCheckedIconBinding(colIdx),
                        tableData.GetUncheckedIconBinding(colIdx),
                        tableData.GetEditableBinding(colIdx));

                    // Hide columns with no Width and no Resizable attributes
                    if (nCol.Width == 0 && !nCol.Resizable)
                    {
                        c.Visibility = Visibility.Collapsed;
                    }
                    break;
                // An IMAGE column is read-only and not resizable, and always has the
                // NonEditableTableCell background through a plain setter. Its image template is
                // built from GetImageBinding with the value 16.
                case NTableColumn.Type.IMAGE:
                    c = new DataGridTemplateColumn();

                    Style imageStyle = new Style(typeof (DataGridCell));
                    Setter imageSetter = new Setter {Property = DataGridCell.IsTabStopProperty, Value = false};
                    imageStyle.Setters.Add(imageSetter);
                    imageSetter = new Setter {
                        Property = DataGridCell.BackgroundProperty,
                        Value = (Brush)mainWindow.MainView.FindResource("NonEditableTableCell")
                    };
                    imageStyle.Setters.Add(imageSetter);

                    (c as DataGridColumn).CellStyle = imageStyle;
                    (c as DataGridColumn).CanUserResize = false;
                    (c as DataGridColumn).IsReadOnly = true;
                    (c as DataGridTemplateColumn).CellTemplate = table.MakeImageColumnDataTemplate(
                        tableData.GetImageBinding(colIdx),
                        16);

                    // Hide columns with no Width and no Resizable attributes
                    if (nCol.Width == 0 && !nCol.Resizable)
                    {
                        c.Visibility = Visibility.Collapsed;
                    }
                    break;
            }

            // The header may be null. AddTableColumns hides the header row only when every
            // column's header is null.
            c.Header = nCol.Header;

            // The integer alignment maps to a horizontal content alignment: 2 gives Center, 3
            // gives Right, and any other value gives Left. The text alignment itself comes from
            // TextAlignmentHelper.
            TextAlignment alignmentEnum = TextAlignmentHelper.getAlignment(nCol.TextAlignment);
            // convert integer alignment to enum to use in the caller
            HorizontalAlignment horiAlignment;
            if (nCol.TextAlignment == 2)
            {
                horiAlignment = HorizontalAlignment.Center;
            }
            else if (nCol.TextAlignment == 3)
            {
                horiAlignment = HorizontalAlignment.Right;
            }
            else
            {
                horiAlignment = HorizontalAlignment.Left;
            }
            
            Setter alignmentSetter = new Setter {
                Property = DataGridCell.HorizontalContentAlignmentProperty,
                Value = horiAlignment
            };
            Setter alignmentTextSetter = new Setter { 
                Property = TextBlock.TextAlignmentProperty,
                Value = alignmentEnum
            };

            // Both alignment setters go onto the CellStyle the type branch created, so they are
            // applied to each cell of this column.
            c.CellStyle.Setters.Add(alignmentSetter);
            c.CellStyle.Setters.Add(alignmentTextSetter);

            // Resizing and width rules are applied only to TEXT, TEXT_AUTO_COMPLETE and CHOICE
            // columns; BOOLEAN and IMAGE columns keep their default width. With AutoSize set, the
            // width is left to the DataGrid.
            switch (nCol.DataType())
            {
                case NTableColumn.Type.TEXT:
                case NTableColumn.Type.TEXT_AUTO_COMPLETE:
                case NTableColumn.Type.CHOICE:
                    c.CanUserResize = nCol.Resizable;

                    if (!nCol.AutoSize)
                    {
                        if (tableData.MinWidthForColumns)
                        {
                            // When MinWidthForColumns is set, the given Width is also the smallest
                            // width the column can shrink to.
                            c.MinWidth = nCol.Width;
                        }

                        // A star width splits the spare space in proportion to Width. Two growing
                        // columns with widths 1 and 2 take one third and two thirds of it.
                        if (nCol.Grow)
                        {
                            // For resizable columns - the width is the initial width
                            // For not resizable columns - the width is the minimum width (specified as Width attribute)
                            c.Width = new DataGridLength(nCol.Width, DataGridLengthUnitType.Star);
                        }
                        else
                        {
                            // A fixed pixel width. A width of 0 on a column that is not resizable
                            // collapses it, which affects the leading-hidden-column count in
                            // AddTable.
                            c.Width = new DataGridLength(nCol.Width);
                            if (nCol.Width == 0 && !nCol.Resizable)
                            {
                                c.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    break;
            }

            // Columns are appended, so grid order follows call order, which AddTableColumns keeps
            // equal to colIdx.
            tableGrid.Columns.Add(c);
        }

        /// <summary>
        /// The editor control is built by CodeEditorModel.Create and placed in the grid first, and
        /// then its MinHeight is set to 400.
        /// </summary>
        public FrameworkElement AddCodeArea(Panel panel, NCodeArea nCodeArea)
        {
            FrameworkElement codeEditorCtrl = mainWindow.CodeEditorModel.Create(nCodeArea);
            addToGrid(panel, codeEditorCtrl, nCodeArea);

            codeEditorCtrl.MinHeight = 400;

            return codeEditorCtrl;
        }

        /// <summary>
        /// Same as AddCodeArea for a method code area, but without a minimum height.
        /// </summary>
        public FrameworkElement AddMethodCodeArea(Panel panel, NMethodCodeArea nCodeArea)
        {
            FrameworkElement codeEditorCtrl = mainWindow.CodeEditorModel.Create(nCodeArea);
            addToGrid(panel, codeEditorCtrl, nCodeArea);
            return codeEditorCtrl;
        }


        /// <summary>
        /// Builds a TextArea around an inner TextBox, copies the text settings from the NTextArea,
        /// and on focus loss sends the edited text back as a TEXTAREA change.
        /// </summary>
        public FrameworkElement AddTextArea(Panel panel, NWidget widget)
        {
            NTextArea nTextArea = (NTextArea)widget;
            
            TextArea textArea = new TextArea();
            textArea.MaxCharacters = nTextArea.MaxCharacters;
            TextBox textBox = textArea.TextAreaBox;

            // Alignment and wrapping are set on the inner TextBox, not on the TextArea wrapper.
            textBox.TextAlignment = TextAlignmentHelper.getAlignment(nTextArea.TextAlignment);

            bool isLineWrapEnabled = nTextArea.LineWrap;
            textBox.TextWrapping = (isLineWrapEnabled) ? TextWrapping.Wrap : TextWrapping.NoWrap;

            // In text areas we ignore the height attribute. Let the size policy handle the height.

            if (nTextArea.isBold())
            {
                // Only one font style applies: bold takes precedence over italic, and italic over
                // mono-space.
                textBox.FontWeight = FontWeights.Bold;
            }
            else if (nTextArea.isItalic())
            {
                textBox.FontStyle = FontStyles.Italic;
            }
            else if (nTextArea.isMonoSpace())
            {
                textBox.FontFamily = new FontFamily("Courier New");
            }

            // A read-only area still shows its caret and has undo turned off.
            textArea.IsReadOnly = !nTextArea.Editable;
            textBox.IsReadOnlyCaretVisible = textArea.IsReadOnly;
            if (!nTextArea.Editable)
            {
                textBox.IsUndoEnabled = false;
            }

            // attention: order matters here! important to do AFTER setting editability!!
            SetSizeSettings(textArea, nTextArea.Width, nTextArea.Height, nTextArea);

            //For non-fixed multiline text area widgets, make the scrollbar visible
            if (widget.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.NONE ||
                widget.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.HORIZONTAL)
            {
                // FillPolicy NONE or HORIZONTAL always gives an automatic vertical scroll bar. For
                // the other policies the VerticalScroll flag decides.
                textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else if (nTextArea.VerticalScroll)
            {
                textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }


            // The horizontal scroll bar depends only on HorizontalScroll.
            if (nTextArea.HorizontalScroll)
            {
                textBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                textBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }

            //For non-fixed multiline text widgets allow resizing
            if (nTextArea.Editable || nTextArea.ShowResizer)
            {
                // The resizer appears for editable areas, or when ShowResizer is set. Otherwise
                // the inner box loses its border.
                textArea.IsResizerVisible = true;
            }
            //For read-only text widgets eliminate the border
            else
            {
                textBox.BorderThickness = new Thickness(0);
            }

            // PreviousValue starts equal to the shown text, so losing focus without an edit sends
            // nothing.
            textArea.PreviousValue = nTextArea.Text;
            textArea.TextAreaBox.Text = nTextArea.Text;
            
            if (this.AddListeners)
            {
                // Send changes to the bridge.
                textBox.LostFocus += (s, e) =>
                {
                    // The Tag is read when the event fires. A change is sent only when the path is
                    // not muted, the area is not read-only and the text differs from
                    // PreviousValue. PreviousValue is updated before the command runs, so the same
                    // text is never sent twice.
                    WidgetPath path = (WidgetPath) textArea.Tag;
                    string val = textArea.TextAreaBox.Text;
                    if (!path.IsMute && !textArea.IsReadOnly && textArea.PreviousValue != val)
                    {
                        textArea.PreviousValue = val;
                        this.mainWindow.CommandManager.Run(
                            new WidgetChangeCommand(this.mainWindow, textBox,
                                                    path.PathTag, path.ViewTag,
                                                    WidgetChangeCommand.ChangeWidgetType.TEXTAREA,  val));
                    }
                };
            }

            // After addToGrid, the wrapper's background and foreground are copied to the inner
            // TextBox when they are non-null.
            addToGrid(panel, textArea, widget);
            if (textArea.Background != null)
            {
                // Tag it here to allow distinguishing between explicit and implicit backgrounds in the style
                textArea.TextAreaBox.Tag = "ExplicitBg"; 
                textArea.TextAreaBox.Background = textArea.Background;
            }
            else
            {
                textArea.TextAreaBox.Tag = "DefaultBg";
            }
            if (textArea.Foreground != null)
            {
                textArea.TextAreaBox.Foreground = textArea.Foreground;
            }
            // Text decorations from the widget font are applied only when CsFont returns a
            // non-null collection.
            if (widget.Font != null)
            {
                IxteTia.TextRenderer.CsFont font = new IxteTia.TextRenderer.CsFont(widget.Font);
                TextDecorationCollection decorations = font.getTextDecorations();
                if (decorations != null)
                {
                    textArea.TextAreaBox.TextDecorations = decorations;
                }
            }
            // For this style tag the Tag set above is replaced, so the ExplicitBg or DefaultBg
            // marker is lost.
            if (widget.StyleTag == "MultiLineTextLabel")
            {
                textArea.TextAreaBox.Tag = "multiLineText";
            }
            
            return textArea;
        }


        /// <summary>
        /// Builds a StyledTextArea around a RichTextBox whose text is bound to a TextModel.
        /// Editable areas get automatic vertical scrolling, their height when it is positive, and
        /// the resizer. Read-only areas lose their border and follow VerticalScroll.
        /// </summary>
        public FrameworkElement AddStyledTextArea(Panel panel, NWidget widget)
        {
            NStyledTextArea nStyledTextArea = (NStyledTextArea)widget;
            StyledTextArea textArea = new StyledTextArea();
            RichTextBox textBox = textArea.TextAreaBox;

            textBox.IsReadOnly = !nStyledTextArea.Editable;

            if (nStyledTextArea.Editable)
            {
                textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                if (nStyledTextArea.Height > 0)
                {
                    textArea.Height = nStyledTextArea.Height;
                }
                textArea.IsResizerVisible = true;
            }
            else
            {
                textBox.BorderThickness = new Thickness(0);
                if (nStyledTextArea.VerticalScroll)
                {
                    textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                }
                else
                {
                    textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
                }
            }

            if (nStyledTextArea.HorizontalScroll)
            {
                textBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            }
            else
            {
                textBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }

            // StyleContext is assigned before the Text binding, and the DataContext is set last.
            // The TextProperty is bound to the Text path of the TextModel set as DataContext, so
            // edits reach the bridge through that model.
            textArea.StyleContext = nStyledTextArea.StyleContext;
            textArea.SetBinding(StyledTextArea.TextProperty, "Text");
            TextModel data = new TextModel(nStyledTextArea.Text);
            textArea.DataContext = data;

            if (this.AddListeners)
            {
                // Send changes to the bridge.
                data.PropertyChanged += (s, e) =>
                {
                    WidgetPath path = (WidgetPath) textArea.Tag;
                    if (!path.IsMute)
                    {
                        // Every PropertyChanged on the model sends data.Text while the path is not
                        // muted, with no comparison to a previous value, unlike AddTextArea.
                        this.mainWindow.CommandManager.Run(
                            new WidgetChangeCommand(this.mainWindow,
                                path.PathTag, path.ViewTag,
                                WidgetChangeCommand.ChangeWidgetType.TEXTAREA,
                                data.Text));
                    }
                };
            }

            addToGrid(panel, textArea, widget);
            
            return textArea;
        }

        /// <summary>
        /// A width other than -1 is used as a fixed width under FillPolicy NONE or BOTH. Otherwise,
        /// inside a dialog box, a non-negative width becomes MinWidth, and MaxWidth is pinned to
        /// ActualWidth on Loaded, which stops the box from growing beyond its laid-out width.
        /// </summary>
        private FrameworkElement AddPasswordTextField(Panel panel, NTextField nTextBox)
        {
            PasswordBox textBox = new PasswordBox();
            if (nTextBox.Width != -1 && 
                (nTextBox.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.NONE  ||
                 nTextBox.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.BOTH))
            {
                textBox.Width = nTextBox.Width;
            }
            else
            {
                if (this.forDialogBox)
                {
                    if (nTextBox.Width >= 0)
                    {
                        textBox.MinWidth = nTextBox.Width;
                    }

                    textBox.Loaded += (s, e) => { textBox.MaxWidth = textBox.ActualWidth; };
                }
            }

            // The password box starts with the widget's Text.
            textBox.Password = nTextBox.Text;

            // Add listeners.
            if (this.AddListeners)
            {
                // Send changes to the bridge.
                textBox.LostFocus += (s, e) =>
                {
                    // Each focus loss sends the current password unless the path is muted, even
                    // when it has not changed.
                    string newValue = textBox.Password;
                    WidgetPath path = (WidgetPath) textBox.Tag;
                    if (!path.IsMute)
                    {
                        this.mainWindow.CommandManager.Run(
                            new WidgetChangeCommand(this.mainWindow, textBox,
                                path.PathTag, path.ViewTag,
                                WidgetChangeCommand.ChangeWidgetType.TEXTFIELD, newValue));
                    }
                };
            }

            // The Tag that the LostFocus handler reads is only used after this call.
            addToGrid(panel, textBox, nTextBox);
            return textBox;
        }
    }
}
