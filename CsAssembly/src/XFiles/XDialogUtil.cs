/*
 * Reads the live state of dialog widgets and returns it as plain values, strings and arrays. Most
 * public static methods run a lambda through X.Player.Execute that finds the widget by tag through
 * the dialog's GetControl, GetFrameworkElement or a model getter, store the value in a captured
 * local, and return that local once Execute has returned. Tree queries set the node's IsExpanded
 * and then poll until the placeholder child is replaced. Results-table queries first refresh the
 * local toolbar menu and run a window action on the "results_table" dialog. Table cells are turned
 * into strings by one shared converter, so getTableData, getTableSelection and the display-table
 * wrappers format cells the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Collections.ObjectModel;
using IxteTia.Bridge;
using Rennetor.NData;
using IxteTia.Controls;
using mshtml;
using RallaVik;


namespace IxteTia.XFiles
{
    public class XDialogUtil
    {
        /// <summary>
        /// Asks the dialog directly, without going through Player.Execute, unlike most methods
        /// here.
        /// </summary>
        public static bool hasControl(XDialog xDlg, string widgetTag)
        {
            return xDlg.HasControl(widgetTag);
        }

        /// <summary>
        /// The lookup and the read both happen inside Execute. The false default is returned only
        /// if the lambda does not run.
        /// </summary>
        public static bool isEnabled(XDialog xDlg, string widgetTag)
        {
            bool output = false;
            xDlg.X.Player.Execute(() =>
            {
                Control control = xDlg.GetControl(widgetTag);
                output = control.IsEnabled;
            });
            return output;
        }

        public static bool isSelected(XDialog xDlg, string widgetTag)
        {
            bool output = false;
            xDlg.X.Player.Execute(() =>
            {
                Control control = xDlg.GetControl(widgetTag);
                // CheckBox and RadioButton are tested before the ToggleButton branch, and
                // CheckBorderPanel exposes its state through IsCheckBoxChecked. Casting the
                // nullable IsChecked to bool throws InvalidOperationException when the state is
                // null (indeterminate).
                if (control is CheckBox)
                {
                    output = (bool)((CheckBox)control).IsChecked;
                }
                else if (control is RadioButton)
                {
                    output = (bool)((RadioButton)control).IsChecked;
                }
                else if (control is System.Windows.Controls.Primitives.ToggleButton)
                {
                    output = (bool)((System.Windows.Controls.Primitives.ToggleButton)control).IsChecked;
                }
                else if (control is CheckBorderPanel)
                {
                    output = (bool)((CheckBorderPanel)control).IsCheckBoxChecked;
                }
                else
                {
                    // Any other control type throws instead of returning false, so the caller
                    // learns that the tag names a widget that has no checked state.
                    throw new Exception("No check box, radio button, toggle button, or check border panel with the tag '" + widgetTag + "' in dialog '" + xDlg.GetTag() + "'.");
                }
            });
            return output;
        }

        /// <summary>
        /// Text widgets report editable when they are not read-only, and a ComboBox reports its own
        /// IsEditable flag. Any other control type returns false rather than throwing.
        /// </summary>
        public static bool isEditable(XDialog xDlg, string widgetTag)
        {
            bool output = false;
            xDlg.X.Player.Execute(() =>
            {
                Control control = xDlg.GetControl(widgetTag);
                if (control is TextBox)
                {
                    TextBox textBox = control as TextBox;
                    output = !textBox.IsReadOnly;
                }
                else if (control is NonGrowingTextBox)
                {
                    // The read-only flag is read from the inner TextField, not from the
                    // NonGrowingTextBox wrapper.
                    NonGrowingTextBox nonGrowingTextBox = control as NonGrowingTextBox;
                    output = !nonGrowingTextBox.TextField.IsReadOnly;
                }
                else if (control is TextArea)
                {
                    TextArea textArea = control as TextArea;
                    output = !textArea.IsReadOnly;
                }
                else if (control is ComboBox)
                {
                    ComboBox comboBox = control as ComboBox;
                    output = comboBox.IsEditable;
                }
                else
                {
                    output = false;
                }
            });
            return output;
        }

        /// <summary>
        /// This overload and the next two find a toolbar button by the four tags (context, toolbar,
        /// menu, action) and read one property of it. A null IsChecked throws on the bool cast.
        /// </summary>
        public static bool isSelected(XDialog xDlg, string context, string toolbarTag, string menutag, string actionTag)
        {
            bool output = false;
            xDlg.X.Player.Execute(() =>
            {
                ToolBarButton tb = xDlg.GetToolbarButton(context, toolbarTag, menutag, actionTag);
                output = (bool)tb.IsChecked;
            });
            return output;
        }

        public static bool isEnabled(XDialog xDlg, string context, string toolbarTag, string menutag, string actionTag)
        {
            bool output = false;
            xDlg.X.Player.Execute(() =>
            {
                ToolBarButton tb = xDlg.GetToolbarButton(context, toolbarTag, menutag, actionTag);
                output = tb.IsEnabled;
            });
            return output;
        }

        public static bool isVisible(XDialog xDlg, string context, string toolbarTag, string menutag, string actionTag)
        {
            bool output = false;
            xDlg.X.Player.Execute(() =>
            {
                ToolBarButton tb = xDlg.GetToolbarButton(context, toolbarTag, menutag, actionTag);
                output = tb.Visibility == Visibility.Visible;
            });
            return output;
        }

        /// <summary>
        /// Returns false for a null dialog. Otherwise it only reports whether the tag is registered
        /// in the dialog, and it does not read the control's Visibility property.
        /// </summary>
        public static bool isVisible(XDialog xdlg, string widgetTag)
        {
            if (xdlg == null)
            {
                return false;
            }
            else
            {
                return xdlg.HasControl(widgetTag);
            }
        }

        /// <summary>
        /// The double FontSize is truncated by the int cast, so 12.5 gives 12. An element that is
        /// neither a Control nor a TextBlock leaves the result at 0.
        /// </summary>
        public static int getFontSize(XDialog xDlg, string widgetTag)
        {
            int output = 0;
            xDlg.X.Player.Execute(() =>
            {
                FrameworkElement fe = xDlg.GetFrameworkElement(widgetTag);
                if (fe is Control)
                {
                    output = (int)(((Control)fe).FontSize);
                }
                else if (fe is TextBlock)
                {
                    output = (int)(((TextBlock)fe).FontSize);
                }
            });
            return output;
        }

        public static string getButtonText(XDialog xDlg, string buttonTag)
        {
            string output = "";
            xDlg.X.Player.Execute(() =>
            {
                ButtonBase btn = (ButtonBase)xDlg.GetControl(buttonTag);
                // Throws InvalidCastException when Content is not a string, for example when the
                // button holds a panel or an image.
                output = (string)btn.Content;
            });
            return output;
        }

        public static string getWidgetTooltip(XDialog xDlg, string widgetTag)
        {
            string output = "";
            xDlg.X.Player.Execute(() =>
            {
                Control control = xDlg.GetControl(widgetTag);
                object toolTipObj = control.ToolTip;
                // Text comes back only when the tooltip is a ToolTip object whose Content is a
                // string. A tooltip set directly to a string, or to any other object, yields "".
                if (toolTipObj is ToolTip)
                {
                    toolTipObj = (toolTipObj as ToolTip).Content;
                    if (toolTipObj is string)
                    {
                        output = (string)toolTipObj;
                    }
                }
            });
            return output;
        }

        /// <summary>
        /// Returns each item's Tag. getComboItemsText returns the displayed Content of the same
        /// items. Every item must be a ComboBoxItem, or the foreach cast throws.
        /// </summary>
        public static string[] getComboItems(XDialog xDlg, string widgetTag)
        {
            List<string> items = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                ComboBox cb = (ComboBox)xDlg.GetControl(widgetTag);
                foreach (ComboBoxItem item in cb.Items)
                {
                    items.Add((string)item.Tag);
                }
            });

            return items.ToArray();
        }

        public static string[] getComboItemsText(XDialog xDlg, string widgetTag)
        {
            List<string> items = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                ComboBox cb = (ComboBox)xDlg.GetControl(widgetTag);
                foreach (ComboBoxItem item in cb.Items)
                {
                    items.Add((string)item.Content);
                }
            });

            return items.ToArray();
        }

        /// <summary>
        /// Returns SelectedIndex as the combo reports it, so -1 means nothing is selected.
        /// </summary>
        public static int getComboSelectedIndex(XDialog xDlg, string widgetTag)
        {
            int output = -1;

            xDlg.X.Player.Execute(() =>
            {
                ComboBox cb = (ComboBox)xDlg.GetControl(widgetTag);
                output = cb.SelectedIndex;
            });

            return output;
        }

        public static string getComboSelectedItem(XDialog xDlg, string widgetTag)
        {
            string output = "";

            xDlg.X.Player.Execute(() =>
            {
                ComboBox cb = (ComboBox)xDlg.GetControl(widgetTag);
                // When nothing is selected, SelectedItem is null and reading Tag throws
                // NullReferenceException. getComboSelectedText below behaves the same way.
                output = (string)((ComboBoxItem)cb.SelectedItem).Tag;
            });

            return output;
        }

        public static string getComboSelectedText(XDialog xDlg, string widgetTag)
        {
            string output = "";

            xDlg.X.Player.Execute(() =>
            {
                ComboBox cb = (ComboBox)xDlg.GetControl(widgetTag);
                output = (string)((ComboBoxItem)cb.SelectedItem).Content;
            });

            return output;
        }

        /// <summary>
        /// Reads the bound ObservableCollection of ListBoxModelItem rather than the visual items.
        /// The `as` cast yields null for any other ItemsSource type, and the foreach then throws.
        /// </summary>
        public static string[] getListItems(XDialog xDlg, string widgetTag)
        {
            List<string> items = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                ListBox lst = (ListBox)xDlg.GetControl(widgetTag);
                ObservableCollection<ListBoxModelItem> itemList = lst.ItemsSource as ObservableCollection<ListBoxModelItem>;
                foreach (ListBoxModelItem item in itemList)
                {
                    items.Add(item.Tag);
                }
            });

            return items.ToArray();
        }

        public static string[] getListDescriptions(XDialog xDlg, string widgetTag)
        {
            List<string> items = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                ListBox lst = (ListBox)xDlg.GetControl(widgetTag);
                ObservableCollection<ListBoxModelItem> itemList = lst.ItemsSource as ObservableCollection<ListBoxModelItem>;
                foreach (ListBoxModelItem item in itemList)
                {
                    items.Add(item.Description);
                }
            });

            return items.ToArray();
        }

        /// <summary>
        /// In Single mode the result is one element, SelectedIndex, which can be -1. In other modes
        /// it scans from SelectedIndex (clamped to 0) to the end and keeps each index whose item is
        /// in SelectedItems. For example, with 5 items, SelectedIndex 1 and items 1 and 3 selected,
        /// the result is [1, 3] in ascending order.
        /// </summary>
        public static int[] getSelectedListIndices(XDialog xDlg, string widgetTag)
        {
            List<int> selectedIndices = new List<int>();

            xDlg.X.Player.Execute(() =>
            {
                ListBox lst = (ListBox)xDlg.GetControl(widgetTag);
                System.Collections.IList selectedItems = lst.SelectedItems;
                int firstSelectedIndex = lst.SelectedIndex;
                int numSelectedItems = selectedItems.Count;

                ObservableCollection<ListBoxModelItem> itemList = lst.ItemsSource as ObservableCollection<ListBoxModelItem>;
                int numItems = itemList.Count;

                if (lst.SelectionMode.Equals(SelectionMode.Single))
                {
                    selectedIndices.Add(firstSelectedIndex);
                }
                else
                {
                    // Math.Max turns an empty selection's -1 into 0, so the scan starts at the
                    // first item instead of at an invalid index.
                    for (int ctr = Math.Max(firstSelectedIndex, 0); ctr < numItems; ctr++)
                    {
                        if (selectedItems.Contains(lst.Items.GetItemAt(ctr)))
                        {
                            selectedIndices.Add(ctr);
                        }
                    }
                }
            });

            return selectedIndices.ToArray();
        }

        /// <summary>
        /// Returns descriptions in SelectedItems order, which can differ from list order.
        /// </summary>
        public static string[] getListSelectedDescriptions(XDialog xDlg, string widgetTag)
        {
            List<string> items = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                ListBox lst = (ListBox)xDlg.GetControl(widgetTag);
                foreach (ListBoxModelItem item in lst.SelectedItems)
                {
                    items.Add(item.Description);
                }
            });

            return items.ToArray();
        }

        /// <summary>
        /// Returns only the tags of the top-level nodes. It does not expand anything.
        /// </summary>
        public static string[] getTreeNodes(XDialog xDlg, string treeTag)
        {
            List<string> nodeList = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                ObservableCollection<TreeViewItemModel> items = xDlg.GetMultiTreeViewModel(treeTag).Children;
                foreach (TreeViewItemModel item in items)
                {
                    nodeList.Add(item.Tag);
                }
            });

            return nodeList.ToArray();
        }

        /// <summary>
        /// Collects leaf tags under nodeTag, depth-first in child order. For A with children B and
        /// C, where C has children D and E, the result is [B, D, E]. A node with no children gives
        /// an empty array, because the starting node is passed with includeSelf false.
        /// </summary>
        public static string[] getLeafTreeNodes(XDialog xDlg, string treeTag, string nodeTag)
        {
            List<string> leafTags = new List<string>();
            getLeafTreeNodes(xDlg, treeTag, nodeTag, leafTags, false);
            return leafTags.ToArray();
        }

        /// <summary>
        /// Each call expands its node through getTreeNodeChildren before deciding whether the node
        /// is a leaf, so the whole subtree ends up expanded. includeSelf is true only for recursive
        /// calls, so descendants with no children are recorded but the root is not.
        /// </summary>
        private static void getLeafTreeNodes(XDialog xDlg, string treeTag, string nodeTag, List<string> leafTags, bool includeSelf)
        {
            List<TreeViewItemModel> children = getTreeNodeChildren(xDlg, treeTag, nodeTag);

            if (children.Count == 0)
            {
                if (includeSelf)
                {
                    leafTags.Add(nodeTag);
                }
            }
            else
            {
                foreach (TreeViewItemModel child in children)
                {
                    getLeafTreeNodes(xDlg, treeTag, child.Tag, leafTags, true);
                }
            }
        }

        /// <summary>
        /// Gets a node tag index for all child nodes of a given parent
        /// </summary>
        /// <param name="xDlg">The xDialog to search</param>
        /// <param name="treeTag">The MultiTreeView to explore</param>
        /// <param name="nodeTag">The single parent node to expand</param>
        public static string[] getChildNodes(XDialog xDlg, string treeTag, string nodeTag)
        {
            List<string> nodeList = new List<string>();

            List<TreeViewItemModel> items = getTreeNodeChildren(xDlg, treeTag, nodeTag);
            foreach (TreeViewItemModel item in items)
            {
                nodeList.Add(item.Tag);
            }

            return nodeList.ToArray();
        }

        private static List<TreeViewItemModel> getTreeNodeChildren(XDialog xDlg, string treeTag, string nodeTag)
        {
            // Expand the node specified by the tag. This has to be done in the safe thread so that the
            // children that show up in the expansion can be asked for afterwards.
            xDlg.X.Player.Execute(() =>
            {
                // Setting IsExpanded is what causes the children to be loaded. The wait loop below
                // depends on this step running first.
                TreeViewItemModel treeNode = xDlg.GetMultiTreeViewModel(treeTag).GetTreeNode(nodeTag);
                treeNode.IsExpanded = true;
            });


            List<TreeViewItemModel> nodeList = new List<TreeViewItemModel>();
            bool loaded = false;

            // Wait until the tree nodes are no longer only a dummy placeholder
            while (!loaded)
            {
                xDlg.X.Player.Execute(() =>
                {
                    TreeViewItemModel parent = xDlg.GetMultiTreeViewModel(treeTag).GetTreeNode(nodeTag);
                    ObservableCollection<TreeViewItemModel> children = parent.Children;
                    // Loading counts as done unless the only child is the placeholder tagged
                    // "DUMMY". Zero children, several children, or one real child all end the
                    // wait.
                    loaded = children.Count != 1 || !"DUMMY".Equals(children[0].Tag);
                    if (loaded)
                    {
                        foreach (TreeViewItemModel item in children)
                        {
                            nodeList.Add(item);
                        }
                    }
                    else
                    {
                        // The sleep runs inside Execute, and the loop calls Execute again every
                        // 100 ms. The loop has no iteration limit, so it waits for as long as the
                        // placeholder remains.
                        System.Threading.Thread.Sleep(100);
                    }
                });
            }
            // The returned list holds the model objects themselves, collected inside the last
            // Execute.
            return nodeList;
        }

        /// <summary>
        /// Returns a list of user visible name children of a given tree item
        /// </summary>
        /// <param name="xDlg">The xDialog containg the multitree view</param>
        /// <param name="treeTag">The tag describing the multitreeview</param>
        /// <param name="nodeTag">Describes the parent which is a test model</param>
        public static string[] getTreeNodeDescriptions(XDialog xDlg, string treeTag, string nodeTag)
        {
            List<String> nodeList = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                ObservableCollection<TreeViewItemModel> children = xDlg.GetMultiTreeViewModel(treeTag).GetTreeNode(nodeTag).Children;
                foreach (TreeViewItemModel model in children)
                {
                    nodeList.Add(model.MainLabel);
                }
            });

            return nodeList.ToArray();
        }

        /// <summary>
        /// Returns the names of the root nodes of a given tree item.
        /// </summary>
        public static string[] getTreeRootNodeDescriptions(XDialog xDlg, string treeTag)
        {
            List<string> nodeList = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                ObservableCollection<TreeViewItemModel> children = xDlg.GetMultiTreeViewModel(treeTag).Children;
                foreach (TreeViewItemModel model in children)
                {
                    nodeList.Add(model.MainLabel);
                }
            });

            return nodeList.ToArray();
        }

        /// <summary>
        /// The slider value is truncated toward zero by the int cast, so 3.9 gives 3. The max and
        /// min readers below truncate the same way.
        /// </summary>
        public static int getSliderValue(XDialog xDlg, string widgetTag)
        {
            int output = -1;

            xDlg.X.Player.Execute(() =>
            {
                Slider slider = (Slider)xDlg.GetControl(widgetTag);
                output = (int)slider.Value;
            });

            return output;
        }

        public static int getSliderMaxValue(XDialog xDlg, string sliderTag)
        {
            int output = -1;

            xDlg.X.Player.Execute(() =>
            {
                Slider slider = (Slider)xDlg.GetControl(sliderTag);
                output = (int)slider.Maximum;
            });

            return output;
        }

        public static int getSliderMinValue(XDialog xDlg, string sliderTag)
        {
            int output = -1;

            xDlg.X.Player.Execute(() =>
            {
                Slider slider = (Slider)xDlg.GetControl(sliderTag);
                output = (int)slider.Minimum;
            });

            return output;
        }

        /// <summary>
        /// A NonGrowingTextBox is unwrapped to its inner TextField first. A plain TextBox is read
        /// next, then a PasswordBox's Password. Any other control returns "".
        /// </summary>
        public static string getText(XDialog xDlg, string widgetTag)
        {
            string output = "";

            xDlg.X.Player.Execute(() =>
            {
                TextBox textBox;
                Control control = xDlg.GetControl(widgetTag);

                NonGrowingTextBox nonGrowingTextBox = control as NonGrowingTextBox;
                if (nonGrowingTextBox != null)
                {
                    textBox = nonGrowingTextBox.TextField;
                }
                else
                {
                    textBox = control as TextBox;
                }

                if (textBox != null)
                {
                    output = textBox.Text;
                }
                else
                {
                    PasswordBox passwordBox = control as PasswordBox;
                    if (passwordBox != null)
                    {
                        output = passwordBox.Password;
                    }
                }
            });

            return output;
        }

        public static string getTextAreaText(XDialog xdlg, string areaName)
        {
            string output = "";

            xdlg.X.Player.Execute(() =>
            {
                TextArea area = (TextArea)xdlg.GetControl(areaName);
                // Reads the text through the area's TextAreaBox child.
                output = area.TextAreaBox.Text;
            });

            return output;
        }

        /// <summary>
        /// These four code-area readers cast the control to ICodeArea and return its test hooks'
        /// values unchanged. The result stays null if Execute does not run the lambda.
        /// </summary>
        public static string getCodeAreaText(XDialog xdlg, string areaName)
        {
            string output = "";

            xdlg.X.Player.Execute(() =>
            {
                ICodeArea area = (ICodeArea)xdlg.GetControl(areaName);
                output = area.TestGetContent();
            });

            return output;
        }

        public static int[] getCodeAreaSelection(XDialog xdlg, string areaName)
        {
            int[] output = null;

            xdlg.X.Player.Execute(() =>
            {
                ICodeArea area = (ICodeArea)xdlg.GetControl(areaName);
                output = area.TestGetSelection();
            });

            return output;
        }

        public static int[] getCodeAreaBreakpoints(XDialog xdlg, string areaName)
        {
            int[] output = null;

            xdlg.X.Player.Execute(() =>
            {
                ICodeArea area = (ICodeArea)xdlg.GetControl(areaName);
                output = area.TestGetBreakpoints();
            });

            return output;
        }

        public static int[][] getCodeAreaErrorMarkers(XDialog xdlg, string areaName)
        {
            int[][] output = null;

            xdlg.X.Player.Execute(() =>
            {
                ICodeArea area = (ICodeArea)xdlg.GetControl(areaName);
                output = area.TestGetErrors();
            });

            return output;
        }

        /// <summary>
        /// Runs the command through the main window's CommandManager.RunAndWait inside Execute,
        /// then reads the model data from the answer's TestData after Execute returns.
        /// </summary>
        private static NModelData getXData(XDataCommand command, X x)
        {
            CommandAnswer commandAnswer = null;
            x.Player.Execute(() =>
            {
                commandAnswer = x.MainWindow.CommandManager.RunAndWait(command);
            });
            return commandAnswer.TestData.ModelData;
        }
        /// <summary>
        /// Returns the value of a textbox as a double
        /// </summary>
        /// <param name="xDlg"> The xdialog containing the widget</param>
        /// <param name="widgetTag"> The tag for the textbox</param>
        public static double getDouble(XDialog xDlg, string widgetTag)
        {
            // Double.Parse uses the current culture and throws FormatException for "" or text that
            // is not a number.
            return Double.Parse(getText(xDlg, widgetTag));
        }
        /// <summary>
        /// Gets the value of a check box as one of two strings: on or off @deprecated Same as isSelected
        /// </summary>
        /// <param name="xDlg">The xdialog containing the widget</param>
        /// <param name="widgetTag">The tag for the widget</param>
        /// <returns>Either "on" or "off"</returns>
        public static string getCheckboxValue(XDialog xDlg, string widgetTag)
        {
            string output = "";

            xDlg.X.Player.Execute(() =>
            {
                CheckBox chbx = (CheckBox)xDlg.GetControl(widgetTag);
                // IsChecked.Value throws InvalidOperationException when the check box is
                // indeterminate (null).
                output = chbx.IsChecked.Value ? "on" : "off";
            });

            return output;
        }

        public static string getLabelText(XDialog xDlg, string widgetTag)
        {
            string output = "";
            xDlg.X.Player.Execute(() =>
            {
                // The label text is read from the TextBlock that GetLabelTextBlock returns for the
                // widget tag, not from a control looked up by tag.
                TextBlock labelTextBlock = xDlg.GetLabelTextBlock(widgetTag);
                output = labelTextBlock.Text;
            });
            return output;
        }

        public static string[][] getDisplayTableData(XDialog xDlg, string widgetTag)
        {
            return getTableData(xDlg, widgetTag);
        }

        public static string[] getDisplayTableHeaders(XDialog xDlg, string widgetTag)
        {
            return getTableHeaders(xDlg, widgetTag);
        }

        /// <summary>
        /// Marks a cell true only when its foreground is a SolidColorBrush whose RGB is exactly C6,
        /// 92, 00. Alpha is ignored.
        /// </summary>
        public static bool[][] getDisplayTableWarnings(X x, string tableTag)
        {
            XDialog xdlg = x.dialog("results_table");

            //Directly switch to the results menu
            x.refreshMenuInLocalToolbar("results_table", "settingstoolbar.toolbar_tables");
            // The menu refresh and the window action run before the dialog is read, so the table
            // for tableTag is the one shown.
            x.windowAction("results_table", tableTag);

            object outData = null;
            xdlg.X.Player.Execute(() =>
            {
                TableModel tm = xdlg.GetTableModel(tableTag);
                List<TableColumnInfo> columnInfoModels = tm.ColumnInfo;
                int numCols = columnInfoModels.Count;
                int numRows = tm.Rows.Count;
                bool[][] dataMatrix = new bool[numRows][];
                
                // When the table has no rows or no columns, outData is never assigned and the
                // method returns null rather than an empty matrix. For 2 rows and 3 columns, it
                // returns two arrays of three flags each.
                if ((numCols * numRows) > 0)
                {
                    List<TableRowModel> rows = tm.Rows.ToList();
                    for (int row = 0; row < numRows; row++)
                    {
                        dataMatrix[row] = new bool[numCols];
                        for (int col = 0; col < numCols; col++)
                        {
                            // Cells are reached through tm.Rows.ElementAt. The rows list copied
                            // just above is not used for this.
                            SolidColorBrush brush = tm.Rows.ElementAt(row).Data.ElementAt(col).Foreground as SolidColorBrush;
                            if (brush != null && brush.Color.R == 0xC6 && brush.Color.G == 0x92 && brush.Color.B == 0x00)
                            {
                                dataMatrix[row][col] = true;
                            }
                            else
                            {
                                dataMatrix[row][col] = false;
                            }
                        }
                    }
                    outData = dataMatrix;
                }
            });

            return (bool[][])outData;
        }

        public static string[] getTableSelection(XDialog xDlg, string tableTag)
        {
            object outData = null;

            xDlg.X.Player.Execute(() =>
            {
                // Returns one cell, the grid's CurrentCell, formatted as a one-element array.
                Table tableControl = (Table)xDlg.GetControl(tableTag);
                object selectedItem = tableControl.TableGrid.CurrentCell;
                // DisplayIndex is used as an index into both ColumnInfo and the row's Data. This
                // works when the on-screen column order matches the model's column order.
                int columnIndex = tableControl.TableGrid.CurrentCell.Column.DisplayIndex;
                TableColumnInfo colType = (tableControl.DataContext as TableModel).ColumnInfo[columnIndex];
                TableRowModel rowModel = tableControl.TableGrid.CurrentCell.Item as TableRowModel;
                TableCellModel cellModel = rowModel.Data[columnIndex];                 
                outData = new string[] { getTableCellData(colType, cellModel) };
            });

            return (string[])outData;
        }

        /// <summary>
        /// Gets the table data as displayed in the UI
        /// </summary>
        /// <param name="xDlg"> The xdialog containing the widget</param>
        /// <param name="widgetTag"> The tag of the table</param>
        public static string[][] getTableData(XDialog xDlg, string widgetTag)
        {
            object outData = null;
            xDlg.X.Player.Execute(() =>
            {
                TableModel tm = xDlg.GetTableModel(widgetTag);
                List<TableColumnInfo> columnTypes = tm.ColumnInfo;
                int numCols = columnTypes.Count;
                int numRows = tm.Rows.Count;
                string[][] dataMatrix = new string[numRows][];

                // When rows or columns number zero, the loop is skipped. With rows but no columns,
                // each row entry stays null in the returned matrix.
                if ((numCols * numRows) > 0)
                {
                    List<TableRowModel> rows = tm.Rows.ToList();
                    for (int rowIndex = 0; rowIndex < numRows; rowIndex++)
                    {
                        // Each row's cells are copied to a list and read by position. The row must
                        // have at least as many cells as ColumnInfo has entries.
                        List<TableCellModel> cellModels = rows.ElementAt(rowIndex).Data.ToList();
                        List<String> cellStrings = new List<string>();
                        for (int colIndex = 0; colIndex < numCols; colIndex++)
                        {
                            TableColumnInfo colType = columnTypes[colIndex];
                            TableCellModel cellModel = cellModels.ElementAt(colIndex);
                            string cellStr = getTableCellData(colType, cellModel);
                            cellStrings.Add(cellStr);
                        }
                        dataMatrix[rowIndex] = cellStrings.ToArray();
                    }
                }
                outData = dataMatrix;
            });

            return (string[][])outData;
        }

        /// <summary>
        /// Converts the cell model contents to a user displayed string based on the column type.
        /// 1. BOOLEAN - over to "on" and "off" for the sake of consistency with checkbox checks
        /// 2. DOUBLE, INT, NUMERIC, CHOICE - uses displayed data text directly
        /// 3. IMAGE - cannot comment on data, returns NULL
        /// </summary>
        /// <param name="colType">The type of the data in the cell</param>
        /// <param name="cellModel">The cell that we convert to string</param>
        /// <returns>A user readable string of what is shown in the cell</returns>
        private static string getTableCellData(TableColumnInfo colType, TableCellModel cellModel)
        {
            string output;
            // Example: a BOOLEAN cell with Data "True" gives "on", while "true", "False" or null
            // gives "off", because the comparison is exact and case-sensitive. IMAGE gives null.
            // CHOICE and every other type give Data as stored.
            switch (colType.ColumnType)
            {
                case TableModel.ColumnType.IMAGE:
                    output = null;
                    break;
                case TableModel.ColumnType.BOOLEAN:
                    if ("True".Equals(((TableCellDataModel)cellModel).Data))
                    {
                        output = "on";
                    }
                    else
                    {
                        output = "off";
                    }
                    break;
                case TableModel.ColumnType.CHOICE:
                default:
                    output = ((TableCellDataModel)cellModel).Data;
                    break;
            }

            return output;
        }

        /// <summary>
        /// Checks if a tables cell is editable
        /// </summary>
        /// <param name="row">one indexed row</param>
        public static bool isTableCellEditable(XDialog xDlg, string tableTag, int row, int col)
        {
            bool returnValue = true;
            xDlg.X.Player.Execute(() =>
            {
                TableModel model = xDlg.GetTableModel(tableTag);
                // row and col are used directly as indices into Rows and Data, with no offset
                // applied.
                returnValue = model.Rows[row].Data[col].IsEditable;
            });
            return returnValue;
        }

        /// <summary>
        /// Returns the names of columns in a table
        /// </summary>
        /// <param name="xDlg">The xdialog which contains the widget</param>
        /// <param name="widgetTag">The tag for the widget</param>
        public static string[] getTableHeaders(XDialog xDlg, string widgetTag)
        {
            List<string> headerList = new List<string>();

            xDlg.X.Player.Execute(() =>
            {
                xDlg.GetTableModel(widgetTag);
                // Headers come from the visual grid's Columns, not from the model's ColumnInfo.
                // Each Header must be a string, or the cast throws.
                TableDataGrid table = ((Table)xDlg.GetControl(widgetTag)).TableGrid;
                for (int ctr = 0, numCols = table.Columns.Count; ctr < numCols; ctr++)
                {
                    headerList.Add(((string)(table.Columns[ctr].Header)));
                }
            });

            return headerList.ToArray();
        }

        /// <summary>
        /// Switches the results_table dialog to the given table before reading its headers.
        /// </summary>
        public static string[] getTableHeaders(X x, string tag)
        {
            //Directly switch to the results menu
            x.refreshMenuInLocalToolbar("results_table", "settingstoolbar.toolbar_tables");
            x.windowAction("results_table", tag);

            XDialog xdlg = x.dialog("results_table");

            return getDisplayTableHeaders(xdlg, tag);
        }

        public static int getTableColumnSortState(XDialog xDlg, string tableTag)
        {
            int output = 0;
            xDlg.X.Player.Execute(() =>
            {
                Table tableControl = (Table)xDlg.GetControl(tableTag);
                // Returns the grid's SortedColumn value as the grid reports it.
                output = tableControl.TableGrid.SortedColumn;
            });
            return output;
        }
        public static int getDisplayTableColumnSortState(XDialog xDlg, string tableTag)
        {
            int output = 0;
            xDlg.X.Player.Execute(() =>
            {
                // The menu switch runs only when the dialog itself is results_table. Here it runs
                // inside the Execute lambda, unlike in the other results-table readers.
                if ("results_table".Equals(xDlg.GetTag()))
                {
                    //Directly switch to the results menu
                    xDlg.X.refreshMenuInLocalToolbar("results_table", "settingstoolbar.toolbar_tables");
                    xDlg.X.windowAction("results_table", tableTag);
                }

                Table tableControl = (Table)xDlg.GetControl(tableTag);
                output = tableControl.TableGrid.SortedColumn;
            });
            return output;
        }

        /// <summary>
        /// Attempts to return the numerical values of table data in an displayed "results table"
        /// </summary>
        /// <param name="x">The instance of x object</param>
        /// <param name="tag">The tag of the display widget</param>
        /// <returns>Double values of table cells</returns>
        public static double[][] getTableRealData(X x, string tag)
        {
            //Directly switch to the results menu
            x.refreshMenuInLocalToolbar("results_table", "settingstoolbar.toolbar_tables");
            x.windowAction("results_table", tag);

            //Get table
            XDialog xdlg = x.dialog("results_table");

            //Evaluate cells in the table
            string[][] strData = getDisplayTableData(xdlg, tag);
            // The displayed strings are turned into numbers by XParseUtil.evalMatrix, which also
            // receives the table tag. Image cells arrive there as null.
            return XParseUtil.evalMatrix(x, strData, tag);
        }
        /// <summary>
        /// Attempts to return the numerical values of table data in an displayed "results table"
        /// </summary>
        /// <param name="x">The instance of x object</param>
        /// <param name="tag">The tag of the display widget</param>
        /// <returns>Complex values of table cells</returns>
        public static Complex[][] getTableComplexData(X x, string tag)
        {
            //Directly switch to the results menu
            x.refreshMenuInLocalToolbar("results_table", "settingstoolbar.toolbar_tables");
            x.windowAction("results_table", tag);

            //Get table
            XDialog xdlg = x.dialog("results_table");

            //Evaluate cells in the table
            string[][] strData = getDisplayTableData(xdlg, tag);
            // Same path as getTableRealData, but the complex evaluator is not given the tag.
            return XParseUtil.evalComplexMatrix(x, strData);
        }

        public static bool containsNode(XDialog xDlg, string treeTag, string nodeTag)
        {
            bool output = false;
            xDlg.X.Player.Execute(() =>
            {
                // Asks the tree model whether the tag is known. Nothing is expanded first.
                output = xDlg.GetMultiTreeViewModel(treeTag).HasTreeNode(nodeTag);
            });
            return output;
        }

        public static string getEquationLabelText(XDialog xdlg, string labelTag)
        {
            string output = null;
            xdlg.X.Player.Execute(() =>
            {
                output = xdlg.GetEquationLabel(labelTag).Equation;
            });
            return output;
        }

        public static string[] getTreeSelection(XDialog xDlg, string treeTag)
        {
            string[] output = null;
            xDlg.X.Player.Execute(() =>
            {
                // Returns whatever selection objects the tree model reports, without copying or
                // sorting them.
                output = xDlg.GetMultiTreeViewModel(treeTag).GetSelectionObjects();
            });
            return output;
        }

        public static string[] getFormSectionTags(XDialog xDlg, string formTag)
        {
            string[] output = null;
            xDlg.X.Player.Execute(() =>
            {
                StackPanel sp = xDlg.GetStackPanel(formTag);
                // Only direct Section children of the stack panel are listed, in panel order.
                // Nested sections are not included.
                IEnumerable<Section> fss = sp.Children.OfType<Section>();
                output = new string[fss.Count()];
                int i = 0;
                foreach (Section fs in fss)
                {
                    // A string Tag is used as is, and a WidgetPath Tag gives its WidgetTag. A null
                    // or any other Tag gives "".
                    output[i++] = fs.Tag is string ? fs.Tag as string : fs.Tag is WidgetPath ? (fs.Tag as WidgetPath).WidgetTag : "";
                }
            });
            return output;
        }

        public static string getSelectedCard(XDialog xDlg, string cardPanelTag)
        {
            string cardTag = null;
            xDlg.X.Player.Execute(() =>
                {
                    if (xDlg.HasControl(cardPanelTag))
                    {
                        Grid cardPanel = (Grid)xDlg.GetFrameworkElement(cardPanelTag);
                        FrameworkElement selectedCard = null;
                        // The card panel is a Grid whose children are stacked cards. The first
                        // child found Visible counts as the selected card.
                        foreach (FrameworkElement child in cardPanel.Children)
                        {
                            if (child.Visibility == Visibility.Visible)
                            {
                                selectedCard = child;
                                break;
                            }
                        }
                        if (selectedCard != null)
                        {
                            // The visible card's Tag must be a WidgetPath, or the cast throws.
                            // When no card is visible, the method returns null.
                            WidgetPath path = (WidgetPath)selectedCard.Tag;
                            cardTag = path.CardTag;
                        }
                    }
                    else
                    {
                        throw new ArgumentException("Failed to find tabbed pane with tag '" + cardPanelTag + "'.");
                    }
                });
            return cardTag;
        }

        public static string getSelectedTab(XDialog xDlg, string tabbedPaneTag)
        {
            string tabTag = null;
            xDlg.X.Player.Execute(() =>
            {
                // Three layouts are tried in order. For tag "t1" these are "t1internal_list_box"
                // (no underscore), then "t1_internal_tab_widget", then "t1" itself. The list-box
                // form returns the selected item's Tag, and the two tab forms return the WidgetTag
                // of the selected TabItem's WidgetPath.
                if (xDlg.HasControl(tabbedPaneTag + "internal_list_box"))
                {
                    var lb = (ListBox)xDlg.GetControl(tabbedPaneTag + "internal_list_box");
                    tabTag = ((ListBoxModelItem)(lb.SelectedItem)).Tag;
                }
                else if (xDlg.HasControl(tabbedPaneTag + "_internal_tab_widget"))
                {
                    var tp = (TabPane)xDlg.GetControl(tabbedPaneTag + "_internal_tab_widget");
                    tabTag = ((WidgetPath)(((TabItem)(tp.SelectedItem)).Tag)).WidgetTag;
                }
                else if (xDlg.HasControl(tabbedPaneTag))
                {
                    var tp = (TabPane)xDlg.GetControl(tabbedPaneTag);
                    tabTag = ((WidgetPath)(((TabItem)(tp.SelectedItem)).Tag)).WidgetTag;
                }
                else
                {
                    throw new ArgumentException("Failed to find tabbed pane with tag '" + tabbedPaneTag + "'.");
                }
            });
            return tabTag;
        }

        public static int[] formEditorGetGridRowSelection(XDialog xDlg)
        {
            int[] row = new int[0];
            xDlg.X.Player.Execute(() =>
            {
                // Row indices are copied to an array and sorted ascending, so the result does not
                // depend on the order of selection. An empty selection gives an empty array.
                var rows = xDlg.GetFormEditorManager().TableLayoutManager.SelectedRows;
                row = rows.ToArray();
                Array.Sort(row);
            });
            return row;
        }

        public static int[] formEditorGetGridColumnSelection(XDialog xDlg)
        {
            int[] column = new int[0];
            xDlg.X.Player.Execute(() =>
            {
                var columns = xDlg.GetFormEditorManager().TableLayoutManager.SelectedColumns;
                column = columns.ToArray();
                Array.Sort(column);
            });
            return column;
        }

        public static int[][] formEditorGetGridCellSelection(XDialog xDlg)
        {
            int[][] output = null;
            xDlg.X.Player.Execute(() =>
            {
                // Each selected cell becomes a two-element pair [Key, Value]. The pairs are sorted
                // after Execute returns.
                output = xDlg.GetFormEditorManager().TableLayoutManager.SelectedCells.Select(v => new int[] { v.Key, v.Value }).ToArray();
            });
            // Orders pairs by the first element and then the second. For example, (2,1), (0,3),
            // (2,0) sorts to (0,3), (2,0), (2,1).
            Comparison<int[]> comparison = (int[] x, int[] y) =>
            {
                if (x[0] > y[0])
                {
                    return 1;
                }
                if (x[0] < y[0])
                {
                    return -1;
                }
                if (x[1] > y[1])
                {
                    return 1;
                }
                if (x[1] < y[1])
                {
                    return -1;
                }
                return 0;
            };
            Array.Sort(output, comparison);
            return output;
        }

        public static int getDialogBoxWidth(XDialog xDlg)
        {
            int output = 0;
            xDlg.X.Player.Execute(() =>
            {
                // Measures the window on top of DialogWindowStack, which is not looked up from
                // xDlg, so it is whichever dialog window is topmost. ActualWidth is truncated to
                // int.
                output = (int)xDlg.X.MainWindow.DialogViewManager.Windows[xDlg.X.MainWindow.DialogViewManager.DialogWindowStack.Peek()].ActualWidth;
            });
            return output;
        }

        public static int getDialogBoxHeight(XDialog xDlg)
        {
            int output = 0;
            xDlg.X.Player.Execute(() =>
            {
                output = (int)xDlg.X.MainWindow.DialogViewManager.Windows[xDlg.X.MainWindow.DialogViewManager.DialogWindowStack.Peek()].ActualHeight;
            });
            return output;
        }

        public static bool isDialogBoxResizable(XDialog xDlg)
        {
            bool output = false;
            xDlg.X.Player.Execute(() =>
            {
                // Only ResizeMode.CanResize counts as resizable. CanResizeWithGrip, CanMinimize
                // and NoResize all return false.
                output = (xDlg.X.MainWindow.DialogViewManager.Windows[xDlg.X.MainWindow.DialogViewManager.DialogWindowStack.Peek()].ResizeMode == ResizeMode.CanResize);
            });
            return output;
        }

        public static void sendKeystroke(string Keystroke)
        {
            // Runs outside Player.Execute. SendKeys.SendWait sends the keystrokes to the active
            // window using the Windows Forms SendKeys syntax and waits until they are processed.
            System.Windows.Forms.SendKeys.SendWait(Keystroke);
        }

        public static bool isLineWrap(XDialog xdlg, string areaName)
        {
            bool output = false;

            xdlg.X.Player.Execute(() =>
            {
                TextArea area = (TextArea)xdlg.GetControl(areaName);
                // Only TextWrapping.Wrap counts. WrapWithOverflow and NoWrap both return false.
                output = area.TextAreaBox.TextWrapping == TextWrapping.Wrap;
            });

            return output;
        }

        public static string getWebBrowserPage(XDialog xdlg, string webBrowser)
        {
            string pageText = null;

            xdlg.X.Player.Execute(() =>
            {
                if (xdlg.HasControl(webBrowser))
                {
                    System.Windows.Controls.WebBrowser wbc = xdlg.GetFrameworkElement(webBrowser) as System.Windows.Controls.WebBrowser;
                    // The WebBrowser's Document is cast to the mshtml HTMLDocument, and the page's
                    // body innerText is returned. A missing tag throws ArgumentException from
                    // inside the lambda.
                    var doc = (HTMLDocument)wbc.Document;
                    pageText = doc.body.innerText;
                }
                else
                {
                    throw new ArgumentException("Failed to find web page with tag '" + webBrowser + "'.");
                }
            });

            return pageText;
        }

        public static string getWebBrowserLocation(XDialog xdlg, string webBrowser)
        {
            string sourceLocation = null;

            xdlg.X.Player.Execute(() =>
            {
                if (xdlg.HasControl(webBrowser))
                {
                    System.Windows.Controls.WebBrowser wbc = xdlg.GetFrameworkElement(webBrowser) as System.Windows.Controls.WebBrowser;
                    // Returns the Source URI's OriginalString, the text as it was given, not a
                    // normalised form.
                    sourceLocation = wbc.Source.OriginalString;
                }
                else
                {
                    throw new ArgumentException("Failed to find web page with tag '" + webBrowser + "'.");
                }
            });

            return sourceLocation;
        }

        public static bool isTreeNodeExpanded(XDialog xdlg, string treeTag, string nodeTag)
        {
            bool isExpanded = false;

            xdlg.X.Player.Execute(() =>
            {
                // Reads IsExpanded without changing it, unlike getChildNodes and getLeafTreeNodes,
                // which expand the nodes they visit.
                TreeViewItemModel treeNode = xdlg.GetMultiTreeViewModel(treeTag).GetTreeNode(nodeTag);
                isExpanded = treeNode.IsExpanded;
            });

            return isExpanded;
        }
    }
}
