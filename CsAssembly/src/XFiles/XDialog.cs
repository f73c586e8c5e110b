using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using IxteTia.Bridge;
using IxteTia.Controls;
using IxteTia.ControlsImpl;
using IxteTia.FormEditor;

namespace IxteTia.XFiles
{
    /// <summary>
    /// The X-file view of one dialog or view of the desktop, named by its tag: finds its controls
    /// by widget tag and plays user input on them (clicks, text, checks, choices, tree, table and
    /// tab selection, form-editor actions). Each input goes through the widget's own handlers, so
    /// the server gets the same commands as from a user. Every method runs its UI part through
    /// X.Player.
    /// </summary>
    public class XDialog
    {
        /// <summary>
        /// Dialogs asked for before their view was shown, by tag; ViewActivated releases them.
        /// </summary>
        private static readonly Dictionary<string, ManualResetEvent> awaited = new Dictionary<string, ManualResetEvent>();

        private readonly string tag;
        private FrameworkElement root;

        public X X { get; private set; }

        /// <summary>
        /// Runs on the UI thread. When the dialog is not shown yet, the wait handle is reset and
        /// set again when a view of that tag is activated.
        /// </summary>
        public XDialog(string tag, X x, ManualResetEvent waitHandle)
        {
            this.tag = tag;
            X = x;
            root = FindRoot();
            if (root == null)
            {
                // Reset and registration happen under the same lock ViewActivated takes, so it can
                // only set a handle that has already been reset. A second XDialog for the same tag
                // replaces the earlier handle, and only the later one is then set.
                lock (awaited)
                {
                    waitHandle.Reset();
                    awaited[tag] = waitHandle;
                }
            }
        }

        /// <summary>
        /// Called when a desktop view is activated; releases a dialog waiting for it.
        /// </summary>
        public static void ViewActivated(string viewTag)
        {
            lock (awaited)
            {
                ManualResetEvent waitHandle;
                // A null key would make TryGetValue throw, so a view without a tag is skipped.
                if (viewTag != null && awaited.TryGetValue(viewTag, out waitHandle))
                {
                    // Removed before it is set, so each registered handle is released at most
                    // once.
                    awaited.Remove(viewTag);
                    waitHandle.Set();
                }
            }
        }

        /// <summary>
        /// A shown dialog window of that tag, else the content of the desktop view of that tag.
        /// </summary>
        private FrameworkElement FindRoot()
        {
            MainWindow mainWindow = X.MainWindow;
            DialogViewWindow window;
            // A dialog window counts only while it is visible. A hidden one falls through to the
            // desktop view of the same tag.
            if (mainWindow.DialogViewManager != null && mainWindow.DialogViewManager.Windows.TryGetValue(tag, out window) && window.IsVisible)
            {
                return window;
            }
            DesktopView view = mainWindow.MainView.GetView(tag) as DesktopView;
            // A view of the tag that is not a DesktopView gives no root.
            return view != null ? view.Content : null;
        }

        private FrameworkElement GetRoot()
        {
            // Once found, the root is kept for the life of this object. Only a missing root is
            // looked up again, on each call.
            if (root == null)
            {
                root = FindRoot();
            }
            if (root == null)
            {
                throw new Exception("Found no dialog or view with the tag '" + tag + "'.");
            }
            return root;
        }

        public string GetTag()
        {
            return tag;
        }

        public bool HasControl(string widgetTag)
        {
            return WidgetUtil.FindVisualNode(GetRoot(), widgetTag) != null;
        }

        public FrameworkElement GetFrameworkElement(string widgetTag)
        {
            FrameworkElement element = WidgetUtil.FindVisualNode(GetRoot(), widgetTag);
            if (element == null)
            {
                throw new ArgumentException("Found no widget with the tag '" + widgetTag + "' in dialog '" + tag + "'.");
            }
            return element;
        }

        public Control GetControl(string widgetTag)
        {
            Control control = GetFrameworkElement(widgetTag) as Control;
            if (control == null)
            {
                throw new ArgumentException("The widget with the tag '" + widgetTag + "' in dialog '" + tag + "' is not a control.");
            }
            return control;
        }

        /// <summary>
        /// The element itself when it is of the type, else its first descendant of the type.
        /// </summary>
        private T Get<T>(string widgetTag) where T : DependencyObject
        {
            FrameworkElement element = GetFrameworkElement(widgetTag);
            // The element itself wins over its descendants.
            T result = element as T ?? FindDescendant<T>(element);
            if (result == null)
            {
                throw new ArgumentException("The widget with the tag '" + widgetTag + "' in dialog '" + tag + "' holds no " + typeof(T).Name + ".");
            }
            return result;
        }

        private static T FindDescendant<T>(DependencyObject parent) where T : DependencyObject
        {
            // Depth first in visual child order, so the match taken is the first one reached, not
            // the shallowest. Only the visual tree is searched, so parts of a template that is not
            // applied yet are not found.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T result = child as T ?? FindDescendant<T>(child);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }

        public TextBlock GetLabelTextBlock(string widgetTag)
        {
            return Get<TextBlock>(widgetTag);
        }

        public StackPanel GetStackPanel(string widgetTag)
        {
            return Get<StackPanel>(widgetTag);
        }

        public AbstractMultiTreeViewModel GetMultiTreeViewModel(string treeTag)
        {
            return Get<MultiTreeView>(treeTag).Model;
        }

        public TableModel GetTableModel(string tableTag)
        {
            return (TableModel)Get<Table>(tableTag).DataContext;
        }

        public EquationLabel GetEquationLabel(string labelTag)
        {
            return Get<EquationLabel>(labelTag);
        }

        /// <summary>
        /// Toolbar buttons are named from their context, toolbar, menu and action tags.
        /// </summary>
        public ToolBarButton GetToolbarButton(string context, string toolbarTag, string menuTag, string actionTag)
        {
            // The four parts are joined with no separator before the widget name is made from
            // them.
            string name = WidgetUtil.GetWidgetName(context + toolbarTag + menuTag + actionTag);
            ToolBarButton button = WidgetUtil.GetChildControl(GetRoot(), name) as ToolBarButton;
            if (button == null)
            {
                throw new ArgumentException("Found no toolbar button '" + name + "' in dialog '" + tag + "'.");
            }
            return button;
        }

        /// <summary>
        /// The form editor shown in the dialog.
        /// </summary>
        public FormEditorPanel GetFormEditorManager()
        {
            FormEditorPanel panel = GetRoot() as FormEditorPanel ?? FindDescendant<FormEditorPanel>(GetRoot());
            if (panel == null)
            {
                throw new ArgumentException("Found no form editor in dialog '" + tag + "'.");
            }
            return panel;
        }

        private TableLayoutManager GetTableLayoutManager()
        {
            TableLayoutManager manager = GetFormEditorManager().TableLayoutManager;
            if (manager == null)
            {
                throw new ArgumentException("The form editor in dialog '" + tag + "' is not in grid mode.");
            }
            return manager;
        }

        /// <summary>
        /// Runs the input on the UI thread, then tells Played what was done.
        /// </summary>
        private void Play(string name, Action input, params object[] args)
        {
            // When Execute throws, Played is not called, so a failed input is not recorded.
            X.Player.Execute(input);
            Played(name, args);
        }

        /// <summary>
        /// Called after each input has been played; XDialogDocGen records it.
        /// </summary>
        protected virtual void Played(string name, object[] args)
        {
        }

        private static void Click(ButtonBase button)
        {
            if (!button.IsEnabled)
            {
                throw new InvalidOperationException("The button '" + ((WidgetPath)button.Tag).WidgetTag + "' is disabled.");
            }
            // Raising the routed Click event runs only the Click handlers. It does not change a
            // ToggleButton's IsChecked, which is why SetChecked sets the state before calling
            // here.
            button.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, button));
        }

        /// <summary>
        /// Sets the state a click would leave and sends the click, when the state changes.
        /// </summary>
        private static void SetChecked(ToggleButton button, bool value)
        {
            if (button.IsChecked != value)
            {
                // Setting IsChecked first gives the Click handlers the state a real click would
                // leave. When the state already matches, no click is sent at all.
                button.IsChecked = value;
                Click(button);
            }
        }

        /// <summary>
        /// Text widgets send their text when they lose the focus.
        /// </summary>
        private static void SetText(TextBox textBox, string text)
        {
            // Setting Text and then raising LostFocus makes the widget send the text, even when
            // the text did not change or the box never had the focus.
            textBox.Text = text;
            textBox.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent, textBox));
        }

        public void clickPushButton(string buttonTag)
        {
            Play("clickPushButton", () => Click((ButtonBase)GetControl(buttonTag)), buttonTag);
        }

        public void setText(string widgetTag, string text)
        {
            Play("setText", () =>
            {
                Control control = GetControl(widgetTag);
                if (control is PasswordBox)
                {
                    ((PasswordBox)control).Password = text;
                    // The password box sends its value on lost focus, like a text box.
                    control.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent, control));
                }
                else
                {
                    // A NonGrowingTextBox holds its TextBox in TextField. Any other control must
                    // be a TextBox itself, or the cast throws.
                    SetText(control is NonGrowingTextBox ? ((NonGrowingTextBox)control).TextField : (TextBox)control, text);
                }
            }, widgetTag, text);
        }

        public void setTextArea(string widgetTag, string text)
        {
            Play("setTextArea", () => SetText(((TextArea)GetControl(widgetTag)).TextAreaBox, text), widgetTag, text);
        }

        public void setCheck(string widgetTag, bool value)
        {
            Play("setCheck", () => SetChecked((CheckBox)GetControl(widgetTag), value), widgetTag, value);
        }

        public void setToggleButton(string widgetTag, bool value)
        {
            Play("setToggleButton", () => SetChecked((ToggleButton)GetControl(widgetTag), value), widgetTag, value);
        }

        public void setCheckBorderPanel(string widgetTag, bool value)
        {
            Play("setCheckBorderPanel", () => Get<CheckBorderPanel>(widgetTag).IsCheckBoxChecked = value, widgetTag, value);
        }

        public void setRadio(string itemTag)
        {
            // Only IsChecked is set to true, and no Click is raised. Checking a radio button that
            // is already checked changes nothing.
            Play("setRadio", () => ((RadioButton)GetControl(itemTag)).IsChecked = true, itemTag);
        }

        public void setCombo(string widgetTag, string value)
        {
            setCombo(widgetTag, value, false);
        }

        /// <summary>
        /// Selects the item whose value (its tag) is the value. An editable combo box takes any
        /// other value as typed text, unless the value must be one of the mapped item values.
        /// </summary>
        public void setCombo(string widgetTag, string value, bool mapped)
        {
            Play("setCombo", () =>
            {
                ComboBox comboBox = (ComboBox)GetControl(widgetTag);
                // Only an item whose Tag is a string equal to the value matches, and items that
                // are not ComboBoxItem are never matched. A null value throws a
                // NullReferenceException.
                ComboBoxItem item = comboBox.Items.OfType<ComboBoxItem>().FirstOrDefault(i => value.Equals(i.Tag));
                if (item != null)
                {
                    comboBox.SelectedItem = item;
                }
                else if (comboBox.IsEditable && !mapped)
                {
                    comboBox.Text = value;
                    comboBox.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent, comboBox));
                }
                else
                {
                    throw new ArgumentException("The combo box '" + widgetTag + "' has no item '" + value + "'.");
                }
            }, widgetTag, value);
        }

        /// <summary>
        /// Selects the item whose shown text is the text.
        /// </summary>
        public void setComboText(string widgetTag, string text)
        {
            Play("setComboText", () =>
            {
                ComboBox comboBox = (ComboBox)GetControl(widgetTag);
                // The item's Content must be a string equal to the text. Items showing other
                // content never match.
                ComboBoxItem item = comboBox.Items.OfType<ComboBoxItem>().FirstOrDefault(i => text.Equals(i.Content));
                if (item == null)
                {
                    throw new ArgumentException("The combo box '" + widgetTag + "' has no item shown as '" + text + "'.");
                }
                comboBox.SelectedItem = item;
            }, widgetTag, text);
        }

        public void setSelected(string widgetTag, string value)
        {
            setSelected(widgetTag, new[] { value });
        }

        /// <summary>
        /// Selects the list items of these tags, and only them.
        /// </summary>
        public void setSelected(string widgetTag, string[] values)
        {
            Play("setSelected", () =>
            {
                ListBox list = (ListBox)GetControl(widgetTag);
                List<ListBoxModelItem> items = ((IEnumerable<ListBoxModelItem>)list.ItemsSource).Where(i => values.Contains(i.Tag)).ToList();
                // Duplicate tags make the counts differ: values { "a", "a" } match one item, 1 !=
                // 2, and the call throws. An empty array matches nothing and clears the selection.
                if (items.Count != values.Length)
                {
                    throw new ArgumentException("The list '" + widgetTag + "' lacks some of the items '" + string.Join(" ", values) + "'.");
                }
                if (list.SelectionMode == SelectionMode.Single)
                {
                    // In single selection only the first matched item, in list order, is selected
                    // and the others are ignored.
                    list.SelectedItem = items.FirstOrDefault();
                }
                else
                {
                    list.SelectedItems.Clear();
                    items.ForEach(i => list.SelectedItems.Add(i));
                }
            }, widgetTag, values);
        }

        public void selectColor(string widgetTag, int red, int green, int blue, int alpha)
        {
            // The casts keep the low eight bits of each int, so 256 gives 0 and 300 gives 44.
            // FromArgb takes alpha first.
            Play("selectColor", () => Get<Xceed.Wpf.Toolkit.ColorPicker>(widgetTag).SelectedColor = Color.FromArgb((byte)alpha, (byte)red, (byte)green, (byte)blue),
                widgetTag, red, green, blue, alpha);
        }

        public void setCodeArea(string areaTag, string code)
        {
            Play("setCodeArea", () => ((ICodeArea)GetControl(areaTag)).TestSetContent(code), areaTag, code);
        }

        public void insertTextInCodeArea(string areaTag, string text, int position)
        {
            Play("insertTextInCodeArea", () => ((ICodeArea)GetControl(areaTag)).TestInsertText(text, position), areaTag, text, position);
        }

        public void setTableValue(string tableTag, int row, int column, string value)
        {
            Play("setTableValue", () => SetCell(GetTableModel(tableTag), row, column, value), tableTag, row, column, value);
        }

        /// <summary>
        /// Sets the cell in the row whose cell in the name column shows the name.
        /// </summary>
        public void setTableValue(string tableTag, string name, int nameColumn, int column, string value)
        {
            Play("setTableValue", () =>
            {
                TableModel model = GetTableModel(tableTag);
                // The first row whose name-column cell holds the name is taken. A later row with
                // the same name is never reached.
                int row = model.Rows.ToList().FindIndex(r => name.Equals(((TableCellDataModel)r.Data[nameColumn]).Data));
                if (row < 0)
                {
                    throw new ArgumentException("The table '" + tableTag + "' has no row named '" + name + "'.");
                }
                SetCell(model, row, column, value);
            }, tableTag, name, nameColumn, column, value);
        }

        /// <summary>
        /// The cell's new data reaches the server through the table's cell-changed handler.
        /// </summary>
        private static void SetCell(TableModel model, int row, int column, string value)
        {
            TableCellDataModel cell = (TableCellDataModel)model.Rows[row].Data[column];
            if (!cell.IsEditable)
            {
                throw new InvalidOperationException("The table cell (" + row + ", " + column + ") cannot be edited.");
            }
            cell.Data = value;
        }

        public void selectTableRow(string tableTag, int row)
        {
            Play("selectTableRow", () => Get<Table>(tableTag).TableGrid.SelectedIndex = row, tableTag, row);
        }

        public void clickTableColumnHeader(string tableTag, int column)
        {
            Play("clickTableColumnHeader", () => Get<Table>(tableTag).ClickTableColumnHeader(column), tableTag, column);
        }

        /// <summary>
        /// The results table is first switched to the table, as its toolbar would.
        /// </summary>
        public void clickDisplayTableColumnHeader(string tableTag, int column)
        {
            // Only in the results table dialog is the table first shown through its toolbar. These
            // two calls run through X, outside Play, so Played here records only the header click.
            if ("results_table".Equals(tag))
            {
                X.refreshMenuInLocalToolbar("results_table", "settingstoolbar.toolbar_tables");
                X.windowAction("results_table", tableTag);
            }
            clickTableColumnHeader(tableTag, column);
        }

        /// <summary>
        /// Shows the tab: in a list-box tab strip, a tab widget, or a tabbed pane of the tag.
        /// </summary>
        public void showTab(string paneTag, string tabTag)
        {
            Play("showTab", () =>
            {
                // The list-box strip is tried first. Its tag has no underscore before
                // internal_list_box, while the tab widget's tag has one.
                if (HasControl(paneTag + "internal_list_box"))
                {
                    ListBox list = (ListBox)GetControl(paneTag + "internal_list_box");
                    // First throws when no tab has the tag.
                    list.SelectedItem = ((IEnumerable<ListBoxModelItem>)list.ItemsSource).First(i => i.Tag == tabTag);
                    return;
                }
                TabPane pane = (TabPane)GetControl(HasControl(paneTag + "_internal_tab_widget") ? paneTag + "_internal_tab_widget" : paneTag);
                pane.SelectedItem = pane.Items.OfType<TabItem>().First(t => ((WidgetPath)t.Tag).WidgetTag == tabTag);
            }, paneTag, tabTag);
        }

        public void setFormSectionExpanded(string formTag, string sectionTag, bool expanded)
        {
            Play("setFormSectionExpanded", () =>
            {
                // Only direct Section children of the form's stack panel are searched. A section's
                // tag is either a WidgetPath, matched by its widget tag, or compared as it stands.
                Section section = GetStackPanel(formTag).Children.OfType<Section>().First(s =>
                    sectionTag.Equals(s.Tag is WidgetPath ? ((WidgetPath)s.Tag).WidgetTag : s.Tag));
                section.SectionExpander.IsExpanded = expanded;
            }, formTag, sectionTag, expanded);
        }

        /// <summary>
        /// Selects the nodes of these tags, and only them; none clears the selection.
        /// </summary>
        public void treeSelect(string treeTag, string[] nodeTags)
        {
            Play("treeSelect", () => GetMultiTreeViewModel(treeTag).SetSelection(nodeTags, true), treeTag, nodeTags);
        }

        /// <summary>
        /// Expands the nodes along the path, one by one, each once the server has sent its
        /// children.
        /// </summary>
        public void treeExpandPath(string treeTag, string[] path)
        {
            foreach (string nodeTag in path)
            {
                TreeViewItemModel node = null;
                // Up to 100 tries, 100 ms apart, which is about 10 seconds per node, while the
                // server sends the children of the node expanded before. The sleep runs on the
                // calling thread, not on the UI thread.
                for (int tries = 0; node == null && tries < 100; tries++)
                {
                    // Execute must finish the lookup before it returns, since node is read right
                    // after on this thread.
                    X.Player.Execute(() => node = GetMultiTreeViewModel(treeTag).GetTreeNode(nodeTag));
                    if (node == null)
                    {
                        Thread.Sleep(100);
                    }
                }
                if (node == null)
                {
                    throw new ArgumentException("The tree '" + treeTag + "' has no node '" + nodeTag + "'.");
                }
                // The next tag of the path is looked up only after this node is expanded.
                X.Player.Execute(() => node.IsExpanded = true);
            }
            // Recorded once, after the whole path is expanded. A node that is never found throws
            // before this, and an empty path is still recorded.
            Played("treeExpandPath", new object[] { treeTag, path });
        }

        public void treeDeleteNode(string treeTag, string[] nodeTags)
        {
            Play("treeDeleteNode", () => X.MainWindow.CommandManager.Run(new WidgetTreeChangeCommand(X.MainWindow, treeTag, tag,
                WidgetTreeChangeCommand.ChangeType.DELETE_NODE, nodeTags, true)), treeTag, nodeTags);
        }

        public void widgetAction(string widgetTag, string actionTag)
        {
            Play("widgetAction", () => WidgetUtil.RunAction(X.MainWindow, actionTag, tag, "WIDGET", widgetTag, null), widgetTag, actionTag);
        }

        public void sectionAction(string sectionTag, string actionTag)
        {
            Play("sectionAction", () => WidgetUtil.RunAction(X.MainWindow, actionTag, tag, "SECTION", sectionTag, null), sectionTag, actionTag);
        }

        public void widgetMenuRefresh(string widgetTag, string menuTag)
        {
            Play("widgetMenuRefresh", () => X.MainWindow.CommandManager.Run(new XRefreshWidgetMenuCommand(X.MainWindow, tag, widgetTag, menuTag)), widgetTag, menuTag);
        }

        public void sectionMenuRefresh(string sectionTag, string menuTag)
        {
            Play("sectionMenuRefresh", () => X.MainWindow.CommandManager.Run(new XRefreshSectionMenuCommand(X.MainWindow, tag, sectionTag, menuTag)), sectionTag, menuTag);
        }

        /// <summary>
        /// Saves a picture of the dialog for the documentation.
        /// </summary>
        public void docImage(string filename)
        {
            // GetRoot runs on the UI thread and sets the root field that the snapshot then uses.
            // When no root is found it throws, and no picture is saved.
            X.Player.Execute(() => GetRoot());
            XUtil.SaveSnapshot(X.Player, null, root, X.getXInfo().getDocFigFilePath(filename));
            Played("docImage", new object[] { filename });
        }

        public void formEditorSelectGridRow(int row)
        {
            Play("formEditorSelectGridRow", () => GetTableLayoutManager().SelectRow(row), row);
        }

        /// <summary>
        /// Adds the row to the selection, or removes it, when it is not so already.
        /// </summary>
        public void formEditorSelectGridRow(int row, bool add)
        {
            Play("formEditorSelectGridRow", () =>
            {
                TableLayoutManager manager = GetTableLayoutManager();
                // The toggle runs only when the row's state differs from add: with row 2 selected
                // and add true, nothing changes.
                if (manager.SelectedRows.Contains(row) != add)
                {
                    manager.ToggleRowSelected(row);
                }
            }, row, add);
        }

        public void formEditorSelectGridColumn(int column)
        {
            Play("formEditorSelectGridColumn", () => GetTableLayoutManager().SelectColumn(column), column);
        }

        public void formEditorSelectGridColumn(int column, bool add)
        {
            Play("formEditorSelectGridColumn", () =>
            {
                TableLayoutManager manager = GetTableLayoutManager();
                // The same rule as for rows: the toggle runs only when the column's state differs
                // from add.
                if (manager.SelectedColumns.Contains(column) != add)
                {
                    manager.ToggleColumnSelected(column);
                }
            }, column, add);
        }

        public void formEditorSelectGridCells(int[][] cells)
        {
            // The jagged array is wrapped because an int[][] converts to object[] and would
            // otherwise become the params array itself, so Played would get each row as a separate
            // argument.
            Play("formEditorSelectGridCells", () => GetTableLayoutManager().SelectCells(cells), new object[] { cells });
        }

        public void formEditorSelectGridTable()
        {
            // With no arguments, Played gets an empty array.
            Play("formEditorSelectGridTable", () => GetTableLayoutManager().SelectTable());
        }

        public void formEditorClearGridSelection()
        {
            formEditorClearGridSelection(false, false);
        }

        public void formEditorClearGridSelection(bool keepRows, bool keepColumns)
        {
            Play("formEditorClearGridSelection", () => GetTableLayoutManager().ClearSelection(keepRows, keepColumns), keepRows, keepColumns);
        }

        public void formEditorFixedColumnWidth(int column, int width)
        {
            Play("formEditorFixedColumnWidth", () => GetTableLayoutManager().SetFixedSize(column, width, true), column, width);
        }

        public void formEditorFixedRowHeight(int row, int height)
        {
            Play("formEditorFixedRowHeight", () => GetTableLayoutManager().SetFixedSize(row, height, false), row, height);
        }

        public void formEditorGridTableWidth(int width)
        {
            Play("formEditorGridTableWidth", () => GetTableLayoutManager().SetTableSize(width, true), width);
        }

        public void formEditorGridTableHeight(int height)
        {
            Play("formEditorGridTableHeight", () => GetTableLayoutManager().SetTableSize(height, false), height);
        }

        public void formEditorMoveToCell(string entityPath, int row, int column)
        {
            Play("formEditorMoveToCell", () =>
            {
                FormEditorPanel panel = GetFormEditorManager();
                GetTableLayoutManager().MoveWidgetToCell(panel.GetWidget(entityPath), row, column);
            }, entityPath, row, column);
        }

        public void formEditorWidgetWidth(string entityPath, int width)
        {
            Play("formEditorWidgetWidth", () => GetTableLayoutManager().SetWidgetSize(GetFormEditorManager().GetWidget(entityPath), width, true), entityPath, width);
        }

        public void formEditorWidgetHeight(string entityPath, int height)
        {
            Play("formEditorWidgetHeight", () => GetTableLayoutManager().SetWidgetSize(GetFormEditorManager().GetWidget(entityPath), height, false), entityPath, height);
        }

        public void formEditorMoveWidget(string entityPath, int left, int top)
        {
            Play("formEditorMoveWidget", () =>
            {
                FormEditorPanel panel = GetFormEditorManager();
                panel.MoveWidget(panel.GetWidget(entityPath), left, top);
            }, entityPath, left, top);
        }

        public void formEditorResizeWidth(int delta)
        {
            Play("formEditorResizeWidth", () => GetFormEditorManager().ResizeSelection(delta, true), delta);
        }

        public void formEditorResizeHeight(int delta)
        {
            Play("formEditorResizeHeight", () => GetFormEditorManager().ResizeSelection(delta, false), delta);
        }

        public void formEditorHorizontalMargin(int margin)
        {
            Play("formEditorHorizontalMargin", () => GetFormEditorManager().ChangeHorizontalMargin(margin), margin);
        }

        public void formEditorVerticalMargin(int margin)
        {
            Play("formEditorVerticalMargin", () => GetFormEditorManager().ChangeVerticalMargin(margin), margin);
        }

        /// <summary>
        /// In grid mode the widget's cell is selected; in a sketch the widget itself.
        /// </summary>
        public void formEditorSelectWidget(string entityPath, bool select, bool clearOthers)
        {
            Play("formEditorSelectWidget", () =>
            {
                FormEditorPanel panel = GetFormEditorManager();
                FormEditorWidget widget = panel.GetWidget(entityPath);
                // In grid mode select and clearOthers are not used, and the cell at the widget's
                // row and column is selected.
                if (panel.TableLayoutManager != null)
                {
                    panel.TableLayoutManager.SelectWidgetInCell(widget.LayoutInfo.Row, widget.LayoutInfo.Column);
                }
                else
                {
                    panel.SelectWidget(widget, select, clearOthers);
                }
            }, entityPath, select, clearOthers);
        }

        public void formEditorSelectWidgets(string[] entityPaths)
        {
            // The paths are wrapped in an object array below for the same reason: a string[] would
            // otherwise become the params array, one argument per path.
            Play("formEditorSelectWidgets", () =>
            {
                FormEditorPanel panel = GetFormEditorManager();
                panel.SelectWidgets(entityPaths.Select(panel.GetWidget).ToList());
            }, new object[] { entityPaths });
        }

        public void formEditorAltClick(string entityPath)
        {
            Play("formEditorAltClick", () => X.MainWindow.CommandManager.Run(new FormEditorDoubleClickCommand(X.MainWindow, entityPath, true, false)), entityPath);
        }

        public void formEditorCtrlAltClick(string entityPath)
        {
            Play("formEditorCtrlAltClick", () => X.MainWindow.CommandManager.Run(new FormEditorDoubleClickCommand(X.MainWindow, entityPath, true, true)), entityPath);
        }
    }
}
