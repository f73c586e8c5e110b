/*
 * Builds WPF controls from widget descriptions: colour pickers, dividers, list boxes, sliders,
 * progress bars, tabbed panes and display tables. Each Add method casts the NWidget to its
 * concrete type, configures a control, places it with addToGrid and returns it. When AddListeners
 * is set, user changes become WidgetChangeCommand or WidgetDisplayTableChangeCommand objects run
 * through mainWindow.CommandManager. These commands are addressed by the WidgetPath read from the
 * control's Tag, and most handlers skip sending while that path is muted. The static helpers
 * setComboItems and setListItems either relabel existing items or rebuild them, and tab content is
 * built recursively through AddWidgetsToPanel.
 */
using Rennetor.NData;
using RallaVik;
using Xceed.Wpf.Toolkit;
using IxteTia.Bridge;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Rennetor;
using IxteTia;
using IxteTia.Controls;
using Rennetor.Command;
using System.Windows.Controls.Primitives;
using UserControl = System.Windows.Controls.UserControl;
using System.Windows.Documents;
namespace IxteTia.Controls
{
    public partial class NWidgetToWpf
    {
        #region ColorCombo

        /// <summary>
        /// Builds a colour picker whose palette comes from the widget's Colors and whose
        /// standard-colours section shows the shared custom list. The Loaded and Unloaded handlers
        /// attach and detach the CollectionChanged and Click subscriptions as a pair, so the shared
        /// list holds this picker's handlers only while it is loaded.
        /// </summary>
        public FrameworkElement AddColorCombo(Panel panel, NWidget widget)
        {
            NColorSelector colorCombo = (NColorSelector)widget;

            var comboColorPicker = new ColorPicker();
            // SelectedColor is set before SelectedColorChanged is subscribed further down, so this
            // initial value sends no command.
            comboColorPicker.SelectedColor = GetColor(colorCombo.Selected);
            comboColorPicker.AvailableColorsHeader = FlLocale.getString("Basic_colors", true);

            ObservableCollection<ColorItem> paletteColors = new ObservableCollection<ColorItem>();
            foreach (NColor color in colorCombo.Colors)
            {
                paletteColors.Add(new ColorItem(GetColor(color), null));
            }
            comboColorPicker.AvailableColors = paletteColors;
            comboColorPicker.ShowAvailableColors = true;

            //Setup the "Custom colors"
            comboColorPicker.ShowStandardColors = CustomColorListHolder.INSTANCE.ColorList.Count > 0;
            // StandardColors is given the holder's ColorList, the collection whose
            // CollectionChanged is watched below; the visibility flag set just above is only a
            // snapshot, which customChangedHandler keeps current.
            comboColorPicker.StandardColors = CustomColorListHolder.INSTANCE.ColorList;
            comboColorPicker.StandardColorsHeader = FlLocale.getString("Custom_colors", true);

            // Shows the custom section only while the shared list has items; for example, the
            // first add takes the count from 0 to 1 and reveals it.
            NotifyCollectionChangedEventHandler customChangedHandler = delegate (object s2, NotifyCollectionChangedEventArgs e2)
            {
                comboColorPicker.ShowStandardColors = CustomColorListHolder.INSTANCE.ColorList.Count > 0;
            };

            // Copies the picker's current SelectedColor into the shared list when the template's
            // add button is clicked.
            RoutedEventHandler addToCustomListener = delegate (object s2, RoutedEventArgs e2)
            {
                CustomColorListHolder.INSTANCE.AddToColorList(new ColorItem(comboColorPicker.SelectedColor, null));
            };

            comboColorPicker.Unloaded += (s, e) =>
            {
                CustomColorListHolder.INSTANCE.ColorList.CollectionChanged -= customChangedHandler;

                // FindName searches the applied template; the as-cast plus null check lets a
                // template without that named part pass without error.
                Button addToCustomButton = comboColorPicker.Template.FindName("_addToCustomButton", comboColorPicker) as Button;
                if (addToCustomButton != null)
                {
                    addToCustomButton.Click -= addToCustomListener;
                }
            };

            // Template parts only exist once the template is applied, which is why the button
            // lookups and label changes wait for Loaded.
            comboColorPicker.Loaded += (s, e) =>
            {
                CustomColorListHolder.INSTANCE.ColorList.CollectionChanged += customChangedHandler;


                Button addToCustomColorsButton = comboColorPicker.Template.FindName("_addToCustomButton", comboColorPicker) as Button;
                if (addToCustomColorsButton != null)
                {
                    addToCustomColorsButton.Content = FlLocale.getString("Add_to_custom_colors");
                    addToCustomColorsButton.Click += addToCustomListener;
                }

                ToggleButton showPaletteButton = comboColorPicker.Template.FindName("_colorMode", comboColorPicker) as ToggleButton;
                if (showPaletteButton != null)
                {
                    showPaletteButton.Content = FlLocale.getString("Define_custom_colors") + " >>";

                    // The toggle label swaps with its state: checked shows the palette-only label
                    // with a leading arrow, unchecked restores the define-custom label.
                    showPaletteButton.Checked += delegate (object s2, RoutedEventArgs e2)
                    {
                        showPaletteButton.Content = "<< " + FlLocale.getString("Show_color_palette_only");
                    };
                    showPaletteButton.Unchecked += delegate (object s2, RoutedEventArgs e2)
                    {
                        showPaletteButton.Content = FlLocale.getString("Define_custom_colors") + " >>";
                    };
                }
            };

            //Setup the Rennetor listeners


            if (AddListeners)
            {
                // State shared by the closures below: communicatorStarted marks a pending delayed
                // send so only one timer runs at a time, and latestColor is the most recent user
                // choice.
                bool communicatorStarted = false;
                Color latestColor = comboColorPicker.SelectedColor;

                // latestValid is the last colour actually sent; it is used to restore the picker
                // if the popup closes before a pending send runs.
                Color latestValid = comboColorPicker.SelectedColor;
                // Runs either immediately or after the delay. If the popup is still open, it sends
                // latestColor and waits for the command, then records that colour as latestValid.
                // If the popup has closed, it reverts SelectedColor to latestValid. For example,
                // picking a custom colour and closing the popup within 300 ms restores the last
                // sent colour.
                Action delayedCommunicator = () =>
                //Send setChangedCommand with latestColor
                    {
                        if (comboColorPicker.IsOpen)
                        {
                            WidgetPath path = (WidgetPath)comboColorPicker.Tag;

                            if (!path.IsMute)
                            {
                                // A local snapshot ensures that the value sent and the value
                                // stored in latestValid are the same, even if latestColor is
                                // reassigned while RunAndWait is running.
                                Color _latestColor = latestColor;
                                // Channels are sent in R, G, B, A order; opaque red, for example,
                                // becomes {255, 0, 0, 255}.
                                WidgetChangeCommand command = new WidgetChangeCommand(mainWindow, path.PathTag, path.ViewTag,
                                    WidgetChangeCommand.ChangeWidgetType.COLOR, new int[] { _latestColor.R, _latestColor.G, _latestColor.B, _latestColor.A });
                                mainWindow.CommandManager.RunAndWait(command);

                                latestValid = _latestColor;
                            }
                        }
                        else
                        {
                            comboColorPicker.SelectedColor = latestValid;
                        }
                        // Clearing the flag lets the next change schedule a fresh delayed send.
                        communicatorStarted = false;
                    };
                comboColorPicker.SelectedColorChanged += delegate (object s, RoutedPropertyChangedEventArgs<Color> e)
                {
                    WidgetPath path = (WidgetPath)comboColorPicker.Tag;

                    if (!path.IsMute)
                    {
                        latestColor = e.NewValue;

                        // Colours picked from the palette or the custom list are sent at once. Any
                        // other colour, such as one from the custom-colour editor, is debounced.
                        if (comboColorPicker.AvailableColors.FirstOrDefault(c => c.Color == latestColor) != null
                            || comboColorPicker.StandardColors.FirstOrDefault(c => c.Color == latestColor) != null)
                        {
                            delayedCommunicator.Invoke();
                            return;
                        }

                        if (!communicatorStarted)
                        {
                            // The scheduler is captured on the UI thread, so the continuation runs
                            // there and may touch the picker.
                            TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

                            // Only the first change in a burst starts the timer; later ones just
                            // update latestColor. Changes at 0, 100 and 250 ms therefore produce
                            // one send at about 300 ms carrying the 250 ms colour.
                            Task.Delay(300).ContinueWith((_) =>
                                delayedCommunicator.Invoke(), scheduler);

                            communicatorStarted = true;
                        }
                    }
                };
            }
            addToGrid(panel, comboColorPicker, colorCombo);
            return comboColorPicker;
        }

        #region setColorComboItems
        /// <summary>
        /// Has two modes. Relabel mode applies when values is null, or when values is empty but
        /// descriptions is not: the description count must equal the existing item count or
        /// ArgumentException is thrown, and only the Content is replaced. Otherwise the items are
        /// rebuilt from values with matching descriptions. Empty values with empty descriptions
        /// take the rebuild path and leave the combo empty.
        /// </summary>
        public static void setComboItems(ComboBox comboBox, List<string> values, List<string> descriptions)
        {
            //In Rennetor 4.4, some combos have editable non-list values. To handle this, if the values passed are null and there are descriptions, 
            // then we assume we should just update the existing items without removing them.
            //The content is now updated directly, this case of update should not exist now. 
            if (values == null || (values.Count() == 0 && descriptions.Count() != 0))
            {
                if (descriptions.Count() != comboBox.Items.Count)
                {
                    throw new System.ArgumentException("Different number of items and descriptions");
                }

                for (int i = 0; i < descriptions.Count(); i++)
                {
                    // In relabel mode, every existing item is expected to be a ComboBoxItem.
                    ComboBoxItem comboBoxItem = comboBox.Items[i] as ComboBoxItem;
                    comboBoxItem.Content = descriptions[i];
                }
            }
            else
            {

                //When making the items programatically, we need to keep track of the current selection and reselect it after
                //adding items.
                string currentSelection = (string)comboBox.SelectedValue;

                // After clearing, descriptions is indexed in step with values, so it must have at
                // least as many entries.
                comboBox.Items.Clear();
                for (int i = 0; i < values.Count; i++)
                {
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = WidgetUtil.GetComboItemName(values[i], comboBox);
                    // The raw value is kept in Tag, while Name is derived by WidgetUtil from the
                    // value and the combo.
                    comboBoxItem.Tag = values[i];
                    comboBoxItem.Content = descriptions[i];
                    comboBox.Items.Add(comboBoxItem);
                }
                // Reselects the item whose value equals the old selection, so that a rebuild
                // containing the same value keeps the user's choice.
                comboBox.SelectedValue = currentSelection;
            }
        }
        #endregion

        #endregion

        #region Divider

        /// <summary>
        /// Picks a control by orientation. A vertical divider uses a fixed-height VerticalDivider
        /// when sized, or otherwise a stretching VerticalDivider or styled Divider. A horizontal
        /// divider uses a Divider with text and an optional fixed width.
        /// </summary>
        public FrameworkElement AddDivider(Panel panel, NWidget widget)
        {
            NDivider divider = (NDivider)widget;

            FrameworkElement w;
            if (divider.IsVertical)
            {
                //Vertical divider: If width is 0, fill the parent, otherwise size it to the correct width
                if (divider.Size != -1 && (widget.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.NONE || NLayoutInfo.SizePolicy.HORIZONTAL == widget.LayoutInfo.FillPolicy()))
                {
                    // A fixed height is used only when Size is not -1 and the fill policy is NONE
                    // or HORIZONTAL, meaning the divider is not asked to stretch vertically.
                    w = new VerticalDivider
                    {
                        Height = divider.Size,
                    };
                }
                else
                {
                    if (divider.ForceVerticalUserControl)
                    {
                        w = new VerticalDivider();
                    }
                    else
                    {
                        // TryFindResource returns null when the style is missing, which leaves the
                        // Divider with its default style rather than throwing.
                        w = new Divider()
                        {
                            Style = (Style)mainWindow.MainView.TryFindResource("VerticalDividerStyle"),
                        };
                    }
                }
            }
            else
            {
                //Horizontal divider

                Divider d = new Divider();
                d.Text = divider.Text;
                // Mirrors the vertical rule: for example, Size 120 with policy HORIZONTAL leaves
                // Width unset so the divider fills the row.
                if (divider.Size != -1 && (widget.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.NONE || NLayoutInfo.SizePolicy.VERTICAL == widget.LayoutInfo.FillPolicy()))
                {
                    d.Width = divider.Size;
                }



                w = d;
            }

            addToGrid(panel, w, widget);
            return w;
        }
        #endregion

        #region ListBox
        /// <summary>
        /// Builds a MultiListBox over an ObservableCollection of ListBoxModelItem, applies the
        /// widget's selection mode and initial selection, and reports selection deltas.
        /// </summary>
        public FrameworkElement AddListBox(Panel panel, NWidget widget)
        {
            NListBox listBoxArea = (NListBox)widget;

            MultiListBox listBox = new MultiListBox();
            listBox.Name = WidgetUtil.GetWidgetName(widget.PathTag);

            SetSizeSettings(listBox, listBoxArea.Width, listBoxArea.Height, listBoxArea);

            if (listBoxArea.MinHeight >= 0)
            {
                listBox.MinHeight = listBoxArea.MinHeight;
            }

            //Setup data, which is separated in value -> description columns values and descriptions (in that order_
            string[][] data = listBoxArea.getListData();

            // Row 0 of the list data holds values and row 1 holds descriptions; a missing row
            // becomes an empty array, so null data yields an empty list.
            string[] values = (data != null && data.Count() > 0 && data[0] != null) ? data[0] : new string[0];
            string[] descriptions = (data != null && data.Count() > 1 && data[1] != null) ? data[1] : new string[0];

            ObservableCollection<ListBoxModelItem> listBoxData = new ObservableCollection<ListBoxModelItem>();
            // ItemsSource must be the collection before setListItems runs, because that method
            // reads ItemsSource back and fills it in place.
            listBox.ItemsSource = listBoxData;
            setListItems(listBox, values, descriptions);
            listBox.DisplayMemberPath = "Description";
            listBox.SelectedValuePath = "Name";


            // A selection mode other than Single or Extended leaves SelectionMode unchanged.
            switch (listBoxArea.getSelectionMode())
            {
                case NListBox.ListSelectionMode.Single:
                    listBox.SelectionMode = SelectionMode.Single;
                    break;
                case NListBox.ListSelectionMode.Extended:
                    listBox.SelectionMode = SelectionMode.Extended;
                    break;
            }
            //Set selected
            if (listBox.SelectionMode == SelectionMode.Single)
            {
                // In single mode, only the first selected index is applied.
                if (listBoxArea.Selected.Count() > 0)
                {
                    listBox.SelectedIndex = listBoxArea.Selected[0];
                }
            }
            else
            {
                //Select indices listed in data.Selected
                List<ListBoxModelItem> newSelected = new List<ListBoxModelItem>(listBoxArea.Selected.Count());
                foreach (int n in listBoxArea.Selected)
                {
                    // Each entry in Selected is an index into Items and must be within range.
                    newSelected.Add((ListBoxModelItem)listBox.Items[n]);
                }
                listBox.SelectItems(newSelected);
            }

            //Register for changes
            if (AddListeners)
            {
                // Sends the change as a delta: the Tags of added items go under "Added" and those
                // of removed items under "Removed", with an empty side omitted. For example,
                // moving from "a" to "b" sends Added [b] and Removed [a].
                listBox.SelectionChanged += delegate (object s, SelectionChangedEventArgs e)
                {
                    WidgetPath path = (WidgetPath)listBox.Tag;

                    if (!path.IsMute)
                    {
                        List<String> addedInd = new List<String>();
                        foreach (ListBoxModelItem item in e.AddedItems)
                        {
                            addedInd.Add(item.Tag);
                        }
                        List<String> removedInd = new List<String>();
                        foreach (ListBoxModelItem item in e.RemovedItems)
                        {
                            removedInd.Add(item.Tag);
                        }

                        WidgetChangeCommand command = new WidgetChangeCommand(mainWindow, path.PathTag, path.ViewTag,
                            WidgetChangeCommand.ChangeWidgetType.LISTBOX);
                        if (addedInd.Count() > 0)
                        {
                            command.AddParameter("Added", addedInd.ToArray());
                        }
                        if (removedInd.Count() > 0)
                        {
                            command.AddParameter("Removed", removedInd.ToArray());
                        }

                        mainWindow.CommandManager.Run(command);
                    }
                };
            }

            addToGrid(panel, listBox, widget);
            return listBox;
        }

        #region setListItems
        /// <summary>
        /// Uses the same two modes as setComboItems, but works on the backing ObservableCollection.
        /// Relabel mode sets Description on the existing model items, and rebuild mode clears the
        /// collection and adds new items built from name, value and description.
        /// </summary>
        public static void setListItems(ListBox listBox, string[] values, string[] descriptions)
        {
            //In Rennetor 4.4, some list have editable non-list values. To handle this, if the values passed are null and there are descriptions, 
            // then we assume we should just update the existing items without removing them. 
            //The content is now updated directly, this case of update should not exist now. 
            if (values == null || (values.Count() == 0 && descriptions.Count() != 0))
            {
                if (descriptions.Count() != listBox.Items.Count)
                {
                    throw new System.ArgumentException("Different number of items and descriptions");
                }

                ObservableCollection<ListBoxModelItem> listBoxData = (ObservableCollection<ListBoxModelItem>)listBox.ItemsSource;
                for (int i = 0; i < descriptions.Count(); i++)
                {
                    ListBoxModelItem comboBoxItem = listBoxData[i];
                    comboBoxItem.Description = descriptions[i];
                }
            }
            else
            {
                ObservableCollection<ListBoxModelItem> listBoxData = listBox.ItemsSource as ObservableCollection<ListBoxModelItem>;
                listBoxData.Clear();
                if (values != null)
                {
                    for (int i = 0; i < values.Count(); i++)
                    {
                        listBoxData.Add(new ListBoxModelItem(WidgetUtil.GetListItemName(values[i], listBox), values[i], descriptions[i]));
                    }
                }
            }


        }
        #endregion

        #endregion

        #region Slider
        /// <summary>
        /// Builds an integer-stepped slider. When listeners are on, the slider is bound to a
        /// SliderModel whose changes are sent as SLIDER commands.
        /// </summary>
        public FrameworkElement AddSlider(Panel panel, NWidget widget)
        {
            NSlider nSlider = (NSlider)widget;
            Slider slider = new Slider();

            SetSizeSettings(slider, nSlider.Width, -1, nSlider);

            // Any orientation string other than "VERTICAL" gives a horizontal slider.
            slider.Orientation = nSlider.Orientation == "VERTICAL" ? Orientation.Vertical : Orientation.Horizontal;
            slider.Minimum = nSlider.MinValue;
            slider.Maximum = nSlider.MaxValue;
            slider.Value = nSlider.Value;

            #region Ticks
            DoubleCollection ticks = new DoubleCollection();
            // Ticks sit at every integer strictly between the minimum and maximum; with snapping,
            // a range of 0 to 5 gets ticks 1 to 4 and the thumb stops only on whole numbers.
            for (int i = nSlider.MinValue + 1; i < nSlider.MaxValue; i++)
            {
                ticks.Add(i);
            }

            slider.Ticks = ticks;
            slider.TickPlacement = TickPlacement.Both;
            slider.IsSnapToTickEnabled = true;
            // Integer division gives a tenth of the range, with a minimum of 1: a range of 0 to 25
            // gives 2, and 0 to 5 gives 0, which is raised to 1.
            slider.LargeChange = Math.Max(1, (nSlider.MaxValue - nSlider.MinValue) / 10);
            #endregion

            #region Communication

            // 1) Bind data to slider so that when data changes, the slider is informed. 
            // Using PropertyChanged is not enough, as data is kept locally and slider position
            // may not be correct.

            if (AddListeners)
            {
                var binding = new Binding("Value");
                // The purpose of Delay is just to throttle the rate at which we send commands 
                // when the slider is changed manually.
                // 50ms is short enough to keep the value in sync and large enough to prevent flooding,
                // without delay FPS can easily drop to unresponsive levels.
                binding.Delay = 50;
                slider.SetBinding(Slider.ValueProperty, binding);

                // The model starts at the widget's value, so the binding does not move the thumb
                // from the value set above.
                SliderModel data = new SliderModel(nSlider.Value);
                slider.DataContext = data;

                // 2) Commmunicate when data changes through the Command Manager 
                data.PropertyChanged += (s, e) =>
                {
                    WidgetPath path = (WidgetPath)slider.Tag;

                    if (!path.IsMute)
                    {
                        // Value is sent as its string form, through concatenation with an empty
                        // string.
                        mainWindow.CommandManager.Run(new WidgetChangeCommand(mainWindow, path.PathTag,
                            path.ViewTag, WidgetChangeCommand.ChangeWidgetType.SLIDER, data.Value + ""));
                    }
                };
            }

            #endregion
            addToGrid(panel, slider, widget);
            return slider;
        }
        #endregion

        #region Progress bars

        /// <summary>
        /// Builds a fixed-thickness progress bar on a 0 to 100 scale, fed either by a listener on
        /// mainWindow or by the widget's static value.
        /// </summary>
        public FrameworkElement AddProgressBar(Panel panel, NWidget widget)
        {
            NProgressBar nProgressBar = (NProgressBar)widget;
            ProgressBar progressBar = new ProgressBar();

            SetSizeSettings(progressBar, nProgressBar.Width, -1, nProgressBar);

            if (nProgressBar.Orientation == "VERTICAL")
            {
                progressBar.Orientation = Orientation.Vertical;
                //This is just to make for a nicer default look.
                progressBar.Width = 15;
            }
            else
            {
                progressBar.Orientation = Orientation.Horizontal;
                progressBar.Height = 15;
            }

            // A non-negative CsProgressLevel means the bar starts at 0 and is then driven through
            // AddCsProglevelListener; otherwise the widget's Value is shown as is.
            if (nProgressBar.CsProgressLevel >= 0)
            {
                progressBar.Value = 0;
                mainWindow.AddCsProglevelListener(progressBar, nProgressBar.CsProgressLevel, nProgressBar.CsProgressLabelTag);
            }
            else
            {

                progressBar.Value = nProgressBar.Value;
            }
            progressBar.Maximum = 100;


            addToGrid(panel, progressBar, widget);
            return progressBar;
        }
        #endregion

        #region Tabbed Pane

        /// <summary>
        /// Builds a tab control with one TabItem per NTab and selects the tab whose Tag matches
        /// Selected. Selection changes are forwarded as TABBEDPANE commands unless the pane is
        /// semi-blocked, in which case the user's change is undone.
        /// </summary>
        public FrameworkElement AddTabbedPane(Panel panel, NWidget widget)
        {
            NTabbedPane nTabPane = (NTabbedPane)widget;

            // A preloading pane gets PreloadedTabControl, whose PreloadTabs runs at the end, after
            // the pane has been added to the grid.
            TabPane tabPane = nTabPane.Preload ? new PreloadedTabControl() : new TabPane();

            // The style is a resource reference keyed by the TabControl type, so it follows later
            // resource changes.
            tabPane.SetResourceReference(Control.StyleProperty, typeof(TabControl));

            // The pane is a shared-size scope, so the row and column groups each tab defines in
            // AddTabToTabbedPane line up only across tabs of this pane.
            Grid.SetIsSharedSizeScope(tabPane, true);

            SetSizeSettings(tabPane, nTabPane.Width, nTabPane.Height, nTabPane);

            foreach (NTab tab in nTabPane.Tabs)
            {
                TabItem tabItem = AddTabToTabbedPane(tabPane, tab, widget.PathTag);
                setAppearance((TextBlock)tabItem.Header, widget, false);
            }

            // The loop has no break, so with duplicate tags the last match wins; if nothing
            // matches, SelectedIndex is left as it is.
            for (int i = 0; i < nTabPane.Tabs.Count; i++)
            {
                if (nTabPane.Tabs[i].Tag == nTabPane.Selected)
                {
                    tabPane.SelectedIndex = i;
                }
            }

            //Setup listeners
            if (AddListeners)
            {
                // Selector events from nested lists or tabs bubble up here, so only events raised
                // by this pane are handled, and selections made during preload are ignored.
                tabPane.SelectionChanged += delegate (object s, SelectionChangedEventArgs e)
                {
                    //Source is not propagated so ignore reverse order child selections 
                    if (e.OriginalSource == tabPane && !tabPane.SelectingDuringPreload)
                    {
                        var currentEvent = e;
                        try
                        {
                            // A change is sent when the pane is not semi-blocked or when the
                            // change was flagged as coming from the server; otherwise the
                            // selection is reverted.
                            if (!tabPane.SemiBlocked || tabPane.ProcessingChangeFromServer)
                            {
                                WidgetPath path = (WidgetPath)tabPane.Tag;

                                if (!path.IsMute && (e.AddedItems.Count > 0 && e.AddedItems[0] is TabItem))
                                {
                                    mainWindow.CommandManager.Run(new WidgetChangeCommand(mainWindow, path.PathTag,
                                        path.ViewTag, WidgetChangeCommand.ChangeWidgetType.TABBEDPANE,
                                        ((WidgetPath)((TabItem)e.AddedItems[0]).Tag).PathTag));
                                }
                            }
                            else if (!tabPane.ResetSemiBlocked)
                            {
                                // ResetSemiBlocked stops the SelectionChanged raised by the revert
                                // itself from triggering a second revert.
                                tabPane.ResetSemiBlocked = true;
                                try
                                {
                                    //Force selection to be set back to the value it had before
                                    tabPane.SelectedItem = currentEvent.RemovedItems[0];
                                }
                                finally
                                {
                                    tabPane.ResetSemiBlocked = false;
                                }
                            }
                        }
                        finally
                        {
                            // Clearing the flag after every handled event limits
                            // ProcessingChangeFromServer to a single selection change.
                            tabPane.ProcessingChangeFromServer = false;
                        }

                    }
                };
            }
            // Appearance is not applied here because each tab header already received it through
            // setAppearance.
            addToGrid(panel, tabPane, widget, applyAppearance: false);

            if (nTabPane.Preload)
            {
                ((global::IxteTia.Controls.PreloadedTabControl)tabPane).PreloadTabs();
            }

            return tabPane;
        }

        /// <summary>
        /// The public overload takes the shared-size group name from the PathTag in the pane's Tag.
        /// </summary>
        public FrameworkElement AddTabToTabbedPane(TabPane tabPane, NTab nTab)
        {
            return AddTabToTabbedPane(tabPane, nTab, ((WidgetPath)tabPane.Tag).PathTag);
        }

        /// <summary>
        /// Each tab is built as a TextBlock header plus a Grid holding the tab's content, wrapped
        /// in an auto-scrolling ScrollViewer. The grid's Tag uses the tab tag with a "_bgFromChild"
        /// suffix.
        /// </summary>
        private TabItem AddTabToTabbedPane(TabPane tabPane, NTab nTab, string sharedSizeGroup)
        {
            TabItem tabItem = new TabItem();

            tabItem.Name = WidgetUtil.GetWidgetName(nTab.Tag);
            tabItem.Tag = new WidgetPath(viewTag, nTab.Tag, nTab.Tag);

            TextBlock text = new TextBlock();
            text.Margin = new Thickness { Left = 0, Right = 0, Top = 0, Bottom = 0 };
            text.Text = nTab.Title;
            tabItem.Header = text;
            Grid newPanel = new Grid();
            newPanel.Tag = new WidgetPath(viewTag, nTab.Tag, nTab.Tag + "_bgFromChild");

            string sharedSizeName = WidgetUtil.GetWidgetName(sharedSizeGroup);
            // Group names derive from sharedSizeGroup, so every tab in the pane that sets the flag
            // shares one row height and, separately, one column width.
            if (nTab.SharedVerticalGroupSize)
            {
                RowDefinition rowSpec = new RowDefinition();
                rowSpec.SharedSizeGroup = sharedSizeName + "_row";
                newPanel.RowDefinitions.Add(rowSpec);
            }
            if (nTab.SharedHorizontalGroupSize)
            {
                ColumnDefinition colSpec = new ColumnDefinition();
                colSpec.SharedSizeGroup = sharedSizeName + "_column";
                newPanel.ColumnDefinitions.Add(colSpec);
            }

            List<NWidget> nWidgets = new List<NWidget>();
            // The single content widget is passed as a one-item list, so the tab body is built by
            // the same recursive path as any panel.
            nWidgets.Add(nTab.Content);
            AddWidgetsToPanel(newPanel, nWidgets);


            ScrollViewer scrollViewer = new ScrollViewer();
            scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollViewer.Content = newPanel;

            tabItem.Content = scrollViewer;

            // The background is applied after the content has been added to the grid.
            setBackground(newPanel, nTab.Content);

            tabPane.Items.Add(tabItem);
            return tabItem;
        }
        #endregion

        #region DisplayTable
        /// <summary>
        /// Builds a read-only Table over a TableModel with all-text columns, applies the initial
        /// selection and per-cell foregrounds, and reports selection changes and header clicks.
        /// </summary>
        public FrameworkElement AddDisplayTable(Panel panel, NWidget widget)
        {
            NDisplayTable display = (NDisplayTable)widget;

            List<TableModel.ColumnType> columnTypes = new List<TableModel.ColumnType>();
            // One TEXT column type is created per header; the header text itself is used later by
            // AddDisplayTableColumns.
            foreach (String header in display.ColumnHeaders)
            {
                columnTypes.Add(TableModel.ColumnType.TEXT);
            }
            TableModel displayTableContents = new TableModel(mainWindow, columnTypes, false, widget.PathTag, viewTag)
            {
                MinWidthForColumns = true
            };

            // Foreground is read through the NWidget base type; when it is set, it becomes the
            // default cell colour.
            if (((NWidget)display).Foreground != null)
            {
                displayTableContents.DefaultCellForeground = GetColorBrush(((NWidget)display).Foreground);
            }


            displayTableContents.SetTableContent(display.TableData);
            Table displayTable = new Table(mainWindow, null, false, display.MultiSelect);
            displayTable.TableGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            displayTable.TableGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            displayTable.IsResizerVisible = false;
            displayTable.TableGrid.EnableColumnVirtualization = true;


            AddDisplayTableColumns(display.ColumnHeaders, display.DefaultColumnWidths, displayTable, displayTable.TableGrid, displayTableContents);
            displayTable.IsPopUpTableSupported = false;

            displayTable.DataContext = displayTableContents;

            // Selected holds row indices into Rows. In multi-select mode every index is selected,
            // while in single mode only the first is used and an empty array clears the selection.
            if (display.MultiSelect)
            {
                displayTable.TableGrid.SelectedItems.Clear();
                for (int i = 0; i < display.Selected.Length; i++)
                {
                    object rowItem = displayTableContents.Rows[display.Selected[i]];
                    displayTable.TableGrid.SelectedItems.Add(rowItem);
                }
            }
            else
            {
                if (display.Selected.Length > 0)
                {
                    object rowItem = displayTableContents.Rows[display.Selected[0]];
                    displayTable.TableGrid.SelectedValue = rowItem;
                }
                else
                {
                    displayTable.TableGrid.SelectedValue = null;
                }
            }

            // Tag is read after addToGrid and cached in widgetPath for both handlers, so they do
            // not see any later change to Tag.
            addToGrid(panel, displayTable, widget);

            //Setup listeners

            WidgetPath widgetPath = (WidgetPath)displayTable.Tag;

            if (AddListeners)
            {
                // Sends the full current selection as row indices, not a delta, on every change.
                displayTable.TableGrid.SelectionChanged += delegate (object s, SelectionChangedEventArgs e)
                {
                    List<int> selectedRows = new List<int>();
                    foreach (object rowItem in displayTable.TableGrid.SelectedItems)
                    {
                        selectedRows.Add(((TableRowModel)rowItem).RowIndex);
                    }

                    mainWindow.CommandManager.Run(new WidgetDisplayTableChangeCommand(mainWindow,
                        widgetPath.PathTag, widgetPath.ViewTag, WidgetDisplayTableChangeCommand.ChangeType.SELECT, selectedRows, null, false));
                };
                // A header click sends the clicked column through the column-based command
                // constructor.
                displayTable.TableColumnHeaderClicked += ce =>
                {
                    mainWindow.CommandManager.Run(new WidgetDisplayTableChangeCommand(mainWindow,
                        widgetPath.PathTag, widgetPath.ViewTag, ce.Column));
                };
            }

            foreach (NTableCellForeground fg in display.Foregrounds)
            {
                // Per-cell colours are applied after the content is set; Row and Column index into
                // the rows and their cells.
                displayTableContents.Rows.ElementAt(fg.Row).Data.ElementAt(fg.Column).Foreground = GetColorBrush(mainWindow, fg.Color);
            }
            //The table should take up more space if available
            displayTable.HorizontalAlignment = HorizontalAlignment.Stretch;
            displayTable.VerticalAlignment = VerticalAlignment.Stretch;
            return displayTable;
        }

        /// <summary>
        /// Appends one text column per header after any columns the grid already has, and turns the
        /// header row on when any header text exists. A single NTableColumn is reused and
        /// reconfigured on each iteration.
        /// </summary>
        public void AddDisplayTableColumns(List<string> columnHeaders, int[] defaultColumnWidths, Table table, DataGrid tableGrid, TableModel tableData)
        {
            NTableColumn col = new NTableColumn();
            col.DataTypeStr = "TEXT";
            col.Resizable = true;
            // Fixed widths are used only when one width is given per header. With 3 headers and
            // widths [100, 80], all columns auto-size with width 1 and Grow is false.
            col.AutoSize = !(defaultColumnWidths != null && defaultColumnWidths.Length == columnHeaders.Count);
            col.Grow = !col.AutoSize;

            int previousExtraCol = table.TableGrid.Columns.Count;
            // Headers that were already visible on existing columns keep the header row on.
            bool hasHeaders = (previousExtraCol > 0 && table.TableGrid.HeadersVisibility == DataGridHeadersVisibility.Column);
            for (int i = 0; i < columnHeaders.Count; i++)
            {
                if (columnHeaders[i] != null && columnHeaders[i].Length > 0)
                {
                    hasHeaders = true;
                    col.Header = columnHeaders[i];
                }
                else
                {
                    col.Header = "";
                }

                if (!col.AutoSize)
                {
                    col.Width = defaultColumnWidths[i];
                }
                else
                {
                    col.Width = 1;
                }
                // Pads ColumnInfo until it has an entry for column index previousExtraCol + i. For
                // example, with 1 existing column, i of 0 and a ColumnInfo count of 1, the loop
                // runs once and the count becomes 2; if the count is already sufficient, nothing
                // is added.
                for (int j = previousExtraCol + i - tableData.ColumnInfo.Count + 1; j > 0; j--)
                {
                    tableData.ColumnInfo.Add(new TableColumnInfo(TableModel.ColumnType.TEXT, null, null));
                }

                AddATableColumn(mainWindow, col, previousExtraCol + i, table, tableGrid, tableData);
            }

            if (hasHeaders)
            {
                tableGrid.HeadersVisibility = DataGridHeadersVisibility.Column;
            }
            else
            {
                tableGrid.HeadersVisibility = DataGridHeadersVisibility.None;
            }

            // FindResource throws if "TableDataGrid" is missing, unlike the TryFindResource used
            // for dividers.
            tableGrid.Style = (Style)mainWindow.MainView.FindResource("TableDataGrid");
        }
        #endregion

    }
}
