/*
 * Maps an NWidget description onto a WPF element and inserts that element into a Grid or Canvas.
 * addToGrid is the main path. It applies tooltip, context menu, enabled and visible state and a
 * style looked up by tag, then calls setAppearance (foreground, setBackground, SetFont). After
 * that it sets alignment from the layout info, attaches key, mouse and focus listeners, names and
 * tags the element, optionally wraps it with a selector check box, and positions and adds it.
 * Per-element state lives in weak-keyed tables: the font an element had when SetFont first saw it,
 * the background image last recorded, and the size-changed handler currently attached.
 * SetSizeSettings separately chooses between exact and minimum sizes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Rennetor.Command;
using Rennetor.NData;
using RallaVik;
using IxteTia.TextRenderer;
using IxteTia.Bridge;
using System.Windows.Input;
using IxteTia.Controls;
using Xceed.Wpf.Toolkit;

namespace IxteTia.Controls
{
    public partial class NWidgetToWpf
    {
        /// <summary>
        /// Caches each element's font as it was the first time it was queried, so a later NFont
        /// naming "systemfont" or giving no usable size reverts to that original font rather than
        /// to the previous custom one. The ConditionalWeakTable does not keep elements alive, and
        /// each entry goes away with its element.
        /// </summary>
        private class DefaultFontInfoHolder
        {
            /// <summary>
            /// An EquationLabel entry fills only CsFont, while a Control or TextBlock entry fills
            /// only FontFamily and FontSize.
            /// </summary>
            public class DefaultFontInfo
            {
                public FontFamily FontFamily;
                public double FontSize;
                public CsFont CsFont;
            }
            static ConditionalWeakTable<FrameworkElement, DefaultFontInfo> defaultFontInfo = new ConditionalWeakTable<FrameworkElement, DefaultFontInfo>();

            /// <summary>
            /// Returns the cached snapshot if one exists; otherwise it builds one from the
            /// element's current font. Because the snapshot is taken on the first call, any font
            /// set on the element before that call becomes its default. Element types other than
            /// the three handled here yield null, and nothing is cached for them, so every call
            /// re-checks.
            /// </summary>
            public static DefaultFontInfo GetDefaultFontInfo(FrameworkElement control)
            {
                DefaultFontInfo info = null;
                if (defaultFontInfo.TryGetValue(control, out info))
                {
                    return info;
                }
                // EquationLabel is tested first so that its CsFont is captured, instead of the
                // FontFamily/FontSize pair read in the later branches.
                if (control is EquationLabel)
                {
                    info = new DefaultFontInfo();
                    info.CsFont = ((EquationLabel)control).Font;
                }
                else if (control is Control)
                {
                    Control c = (Control)control;
                    info = new DefaultFontInfo();
                    info.FontFamily = c.FontFamily;
                    info.FontSize = c.FontSize;
                }
                else if (control is TextBlock)
                {
                    TextBlock c = control as TextBlock;
                    info = new DefaultFontInfo();
                    info.FontFamily = c.FontFamily;
                    info.FontSize = c.FontSize;
                }
                if (info != null)
                {
                    // Add is reached only after TryGetValue found no entry, so the key is new at
                    // this point.
                    defaultFontInfo.Add(control, info);
                }
                return info;
            }
        }

        /// <summary>
        /// Holds, per element, the background image name and its horizontal and vertical modes as
        /// recorded by setBackground, together with the SizeChanged handlers registered through
        /// SetSizeChangedHandler. Both tables are keyed weakly by element.
        /// </summary>
        public class BgImageInfoHolder
        {
            public class BgImageInfo
            {
                public string bgImage;
                public string horMode;
                public string verMode;
                public BgImageInfo(string b, string h, string v)
                {
                    bgImage = b;
                    horMode = h;
                    verMode = v;
                }
            }
            private static ConditionalWeakTable<FrameworkElement, BgImageInfo> bgImageInfo = new ConditionalWeakTable<FrameworkElement, BgImageInfo>();

            /// <summary>
            /// Returns null when no image is recorded for the element, including after
            /// SetBgImageInfo was called with a null image.
            /// </summary>
            public static BgImageInfo GetBgImageInfo(FrameworkElement control)
            {
                BgImageInfo info = null;
                if (bgImageInfo.TryGetValue(control, out info))
                {
                    return info;
                }
                return null;
            }

            /// <summary>
            /// Remove comes first because ConditionalWeakTable.Add throws on an existing key, while
            /// Remove on a missing key just returns false. A null bgImage therefore clears the
            /// entry, which is how setBackground forgets an image when a widget switches to a plain
            /// colour or to no background.
            /// </summary>
            public static void SetBgImageInfo(FrameworkElement control, string bgImage, string horMode, string verMode)
            {
                bgImageInfo.Remove(control);
                if (bgImage != null)
                {
                    bgImageInfo.Add(control, new BgImageInfo(bgImage, horMode, verMode));
                }
            }

            /// <summary>
            /// Keeps at most one handler per element. Any earlier handler is looked up, detached
            /// and dropped from the table before the new one is attached and stored, so repeated
            /// calls do not stack callbacks. If the element is already loaded or has a non-zero
            /// size, the action runs at once with the current size. For example, an element laid
            /// out at 200 by 100 gets action(200, 100) immediately rather than waiting for the next
            /// resize.
            /// </summary>
            public static void SetSizeChangedHandler(Control element, Action<double, double> action)
            {
                SizeChangedEventHandler handlerMaybe;
                if (sizeChangedHandlers.TryGetValue(element, out handlerMaybe))
                {
                    element.SizeChanged -= handlerMaybe;
                    sizeChangedHandlers.Remove(element);
                }
                // The lambda reads the element's ActualWidth and ActualHeight at event time rather
                // than the event arguments, so the action sees the same values as the immediate
                // call below.
                var newHandler = new SizeChangedEventHandler((s, e) => action(element.ActualWidth, element.ActualHeight));
                element.SizeChanged += newHandler;
                sizeChangedHandlers.Add(element, newHandler);
                // A fresh element that is not yet loaded and has zero size gets no immediate call;
                // its first SizeChanged during layout delivers the size instead.
                if (element.IsLoaded || element.ActualWidth > 0 || element.ActualHeight > 0)
                {
                    action(element.ActualWidth, element.ActualHeight);
                }
            }

            /// <summary>
            /// Same logic as the Control overload. Both overloads share sizeChangedHandlers, so
            /// registering through either one replaces a handler registered through the other.
            /// </summary>
            public static void SetSizeChangedHandler(Panel element, Action<double, double> action)
            {
                SizeChangedEventHandler handlerMaybe;
                if (sizeChangedHandlers.TryGetValue(element, out handlerMaybe))
                {
                    element.SizeChanged -= handlerMaybe;
                    sizeChangedHandlers.Remove(element);
                }
                var newHandler = new SizeChangedEventHandler((s, e) => action(element.ActualWidth, element.ActualHeight));
                element.SizeChanged += newHandler;
                sizeChangedHandlers.Add(element, newHandler);
                if (element.IsLoaded || element.ActualWidth > 0 || element.ActualHeight > 0)
                {
                    action(element.ActualWidth, element.ActualHeight);
                }
            }

            /// <summary>
            /// Stores the handler currently attached to each element, so that a later registration
            /// can detach it.
            /// </summary>
            private static ConditionalWeakTable<FrameworkElement, SizeChangedEventHandler> sizeChangedHandlers =
                new ConditionalWeakTable<FrameworkElement, SizeChangedEventHandler>();
        }
        



        /// <summary>
        /// One shared most-recently-used list of custom colours. It is an ObservableCollection so
        /// that anything bound to it sees each insertion and removal.
        /// </summary>
        private class CustomColorListHolder
        {
            public static CustomColorListHolder INSTANCE = new CustomColorListHolder();
            /// <summary>
            /// Cap on the list length, counting the newly inserted colour.
            /// </summary>
            private const int MaxColors = 30;
            public ObservableCollection<ColorItem> ColorList = new ObservableCollection<ColorItem>();

            /// <summary>
            /// The loop walks the list and removes every entry with the same Color, plus every
            /// entry at index 29 or later; it then inserts the new item at the front. The index
            /// does not advance after a removal, so the element that shifts into that slot is still
            /// checked. Example: a full list of 30 with a match at index 5 drops that match,
            /// leaving 29 entries at indexes 0–28, so nothing more is cut and the insert makes 30.
            /// Without a match, index 29 is dropped instead.
            /// </summary>
            public void AddToColorList(ColorItem item)
            {
                for (int index = 0; index < ColorList.Count;)
                {
                    ColorItem color = ColorList[index];
                    if (item.Color.Equals(color.Color) || index >= MaxColors - 1)
                        ColorList.RemoveAt(index);
                    else
                        ++index;
                }
                ColorList.Insert(0, item);
            }
        }

        /// <summary>
        /// Multi-binding converter that returns Visible when any bound value is Visibility.Visible.
        /// Hidden, non-Visibility values such as unset bindings, and an empty array all give
        /// Collapsed.
        /// </summary>
        private class SeparatorVisibilityConverter : IMultiValueConverter
        {
            public object Convert(object[] values, System.Type targetType, object parameter,
                System.Globalization.CultureInfo culture)
            {
                foreach (var value in values)
                {
                    if (value is Visibility && (Visibility) value == Visibility.Visible)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }

            public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter,
                System.Globalization.CultureInfo culture)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds up the element for one widget and adds it to the panel. The steps run in order:
        /// state and style first, then appearance, then alignment, then listeners, then Name and
        /// Tag, then optional wrapping, then positioning. Name and Tag therefore stay on the
        /// widget's own element, while the wrapper, if any, receives the panel position. A null
        /// contextMenuHelper is replaced by a new one built for this element. Any panel that is not
        /// a Canvas is positioned with Grid attached properties.
        /// </summary>
        private void addToGrid(Panel panel, FrameworkElement control, NWidget widget, bool applyAppearance, string tag,
            string pathTag, ContextMenuHandler contextMenuHelper)
        {
            if (widget.ToolTip != null)
            {
                WidgetUpdateManager.UpdateToolTip(control, widget.ToolTip);
            }

            // Context menu wiring happens only when AddListeners is set. The same helper handles
            // both the opening event and the visibility change of the menu.
            if (widget.HasContextMenu && AddListeners)
            {
                WidgetUtil.AddContextMenu(control);
                if (contextMenuHelper == null)
                {
                    contextMenuHelper = new ContextMenuHandler(mainWindow, control);
                }

                control.ContextMenuOpening +=
                    new ContextMenuEventHandler(contextMenuHelper.WidgetContextMenuOpening);
                control.ContextMenu.IsVisibleChanged +=
                    new DependencyPropertyChangedEventHandler(
                        contextMenuHelper.WidgetContextMenuVisibleChanged);
            }

            // Only the disabled case is applied. An enabled widget leaves IsEnabled and the
            // WidgetSetEnabledState attached property at whatever they already were.
            if (!widget.IsEnabled)
            {
                control.IsEnabled = false;
                AttachedProperties.SetWidgetSetEnabledState(control, false);
            }

            // An invisible widget becomes Collapsed, taking no layout space, when IsCollapsed is
            // set, and Hidden, keeping its space, otherwise. A visible widget leaves Visibility
            // untouched.
            if (!widget.IsVisible)
            {
                control.Visibility = widget.IsCollapsed ? Visibility.Collapsed : Visibility.Hidden;
            }

            AttachedProperties.SetWidgetBlockingMethod(control, WidgetUtil.GetWidgetBlockingMethod(widget));

            // TryFindResource returns null for an unknown tag, and in that case no style is
            // applied. For ScrollViewer, BorderPanel and UntitledBorderPanel, a Grid- or
            // Canvas-targeted style goes to the inner content, reaching through a ScrollViewer
            // where one wraps it; styles with any other target type are ignored for these
            // containers. Every other element receives the style directly.
            if (control != null && widget.StyleTag != null)
            {
                Style style = (Style) mainWindow.MainView.TryFindResource(widget.StyleTag);
                if (style != null)
                {
                    if (control is ScrollViewer)
                    {
                        // The target type is checked because WPF rejects a Style whose TargetType
                        // does not match the element it is assigned to.
                        if (((ScrollViewer) control).Content is Grid && style.TargetType == typeof (Grid))
                        {
                            ((Grid)((ScrollViewer)control).Content).Style = style;
                        }
                        else if (((ScrollViewer)control).Content is Canvas && style.TargetType == typeof(Canvas))
                        {
                            ((Canvas)((ScrollViewer)control).Content).Style = style;
                        }
                    }
                    else if (control is BorderPanel)
                    {
                        if (style.TargetType == typeof (Grid))
                        {
                            var panelContent = (FrameworkElement) ((BorderPanel) control).PanelContent;
                            if (panelContent is ScrollViewer && ((ScrollViewer)panelContent).Content is Grid)
                            {
                                ((Grid)((ScrollViewer)panelContent).Content).Style = style;
                            }
                            else
                            {
                                panelContent.Style = style;
                            }
                        }
                        else if (style.TargetType == typeof (Canvas))
                        {
                            var panelContent = (FrameworkElement) ((BorderPanel) control).PanelContent;
                            if (panelContent is ScrollViewer && ((ScrollViewer)panelContent).Content is Canvas)
                            {
                                ((Canvas)((ScrollViewer)panelContent).Content).Style = style;
                            }
                            else
                            {
                                panelContent.Style = style;
                            }
                        }
                    }
                    else if (control is UntitledBorderPanel)
                    {
                        if (style.TargetType == typeof(Grid))
                        {
                            var panelContent = (FrameworkElement)((UntitledBorderPanel)control).PanelBorder.Child;
                            if (panelContent is ScrollViewer && ((ScrollViewer)panelContent).Content is Grid)
                            {
                                ((Grid)((ScrollViewer)panelContent).Content).Style = style;
                            }
                            else
                            {
                                panelContent.Style = style;
                            }
                        }
                        else if (style.TargetType == typeof(Canvas))
                        {
                            var panelContent = (FrameworkElement)((UntitledBorderPanel)control).PanelBorder.Child;
                            if (panelContent is ScrollViewer && ((ScrollViewer)panelContent).Content is Canvas)
                            {
                                ((Canvas)((ScrollViewer)panelContent).Content).Style = style;
                            }
                            else
                            {
                                panelContent.Style = style;
                            }
                        }
                    }
                    else
                    {
                        control.Style = style;
                    }
                }
            }

            // When applyAppearance is false, foreground, background and font are left exactly as
            // the element already has them.
            if (applyAppearance)
            {
                setAppearance(control, widget, true);
            }

            // A HORIZONTAL or BOTH fill policy forces Stretch regardless of the alignment setting.
            // Otherwise the alignment is mapped, and any alignment value not listed leaves the
            // element's current HorizontalAlignment, whose WPF default is Stretch.
            if (NLayoutInfo.SizePolicy.HORIZONTAL == widget.LayoutInfo.FillPolicy() ||
                NLayoutInfo.SizePolicy.BOTH == widget.LayoutInfo.FillPolicy())
            {
                control.HorizontalAlignment = HorizontalAlignment.Stretch;
            }
            else
            {
                switch (widget.LayoutInfo.getHorizontalAlignment())
                {
                    case NLayoutInfo.HorizontalAlignment.Left:
                        control.HorizontalAlignment = HorizontalAlignment.Left;
                        break;
                    case NLayoutInfo.HorizontalAlignment.Center:
                        control.HorizontalAlignment = HorizontalAlignment.Center;
                        break;
                    case NLayoutInfo.HorizontalAlignment.Right:
                        control.HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case NLayoutInfo.HorizontalAlignment.Fill:
                        control.HorizontalAlignment = HorizontalAlignment.Stretch;
                        break;
                }
            }
            // Vertical counterpart: a VERTICAL or BOTH fill policy forces Stretch; otherwise the
            // vertical alignment is mapped the same way.
            if (NLayoutInfo.SizePolicy.VERTICAL == widget.LayoutInfo.FillPolicy() ||
                NLayoutInfo.SizePolicy.BOTH == widget.LayoutInfo.FillPolicy())
            {
                control.VerticalAlignment = VerticalAlignment.Stretch;
            }
            else
            {
                switch (widget.LayoutInfo.getVerticalAlignment())
                {
                    case NLayoutInfo.VerticalAlignment.Top:
                        control.VerticalAlignment = VerticalAlignment.Top;
                        break;
                    case NLayoutInfo.VerticalAlignment.Center:
                        control.VerticalAlignment = VerticalAlignment.Center;
                        break;
                    case NLayoutInfo.VerticalAlignment.Bottom:
                        control.VerticalAlignment = VerticalAlignment.Bottom;
                        break;
                    case NLayoutInfo.VerticalAlignment.Fill:
                        control.VerticalAlignment = VerticalAlignment.Stretch;
                        break;
                }
            }

            // Key handling is set up when the widget lists keys or is a text field with a trigger
            // listener, but only if AddListeners is set.
            var textField = widget as NTextField;
            if (widget.Keys != null || (textField != null && textField.HasTriggerListener))
            {
                if (AddListeners)
                {
                    //Process widgets with key listeners.          
                    FrameworkElement keyElement = control;
                    string keyTag = tag;
                    int[] widgetKeys = widget.Keys != null ? widget.Keys : new int[0];

                    // For an ExpressionCompletionBox, the handlers go on its inner ExpressionEdit,
                    // and the tag sent with key strokes is widget.Tag instead of the tag
                    // parameter.
                    var ecb = keyElement as ExpressionCompletionBox;
                    if (ecb != null)
                    {
                        keyElement = ecb.ExpressionEdit;
                        keyTag = widget.Tag;
                    }

                    // Add special keys for text fields, programmatically
                    if (textField != null && textField.HasTriggerListener)
                    {
                        // Union adds 10 and 162 to the widget's keys without duplicates; a null
                        // Keys starts from an empty array. Example: keys {10, 27} become {10, 27,
                        // 162}.
                        widgetKeys = widgetKeys.Union(new[]
                            {10, 162}).ToArray();
                    }

                    // One handler object serves both KeyDown and KeyUp for this element.
                    var keyStrokeMethods = new KeyStrokeEventHandler(widgetKeys, widget.ConsumedKeys, keyTag, viewTag,
                        mainWindow);
                    keyElement.KeyDown += new KeyEventHandler(keyStrokeMethods.HandleKeyDown);
                    keyElement.KeyUp += new KeyEventHandler(keyStrokeMethods.HandleKeyUp);
                }
            }
            // Each listed event name attaches one handler from a shared instance of this
            // namespace's MouseEventHandler class. CLICKED and RELEASED both hook MouseUp, so
            // listing both runs two handlers per release, and a name listed twice attaches twice.
            // DOUBLECLICKED works only on Control subclasses, with MultiTreeView using its own
            // DoubleClick event; other element types skip it silently. An unknown name throws, so
            // addToGrid stops before the element is added to the panel.
            if (widget.MouseEvents != null && AddListeners)
            {
                var mouseSupportMethods = new MouseEventHandler(tag, viewTag, mainWindow);
                foreach (var mouseEvent in widget.MouseEvents)
                {
                    switch (mouseEvent)
                    {
                        case "PRESSED":
                            control.MouseDown += new MouseButtonEventHandler(mouseSupportMethods.HandleMouseDown);
                            break;
                        case "RELEASED":
                            control.MouseUp += new MouseButtonEventHandler(mouseSupportMethods.HandleMouseUp);
                            break;
                        case "CLICKED":
                            control.MouseUp += new MouseButtonEventHandler(mouseSupportMethods.HandleMouseClick);
                            break;
                        case "DOUBLECLICKED":
                            var ctrl = control as Control;
                            if (ctrl != null)
                            {
                                if (ctrl is MultiTreeView)
                                {
                                    (ctrl as MultiTreeView).DoubleClick +=
                                        new RoutedEventHandler(mouseSupportMethods.HandleMouseDoubleClick);
                                }
                                else
                                {
                                    ctrl.MouseDoubleClick += new MouseButtonEventHandler(mouseSupportMethods.HandleMouseDoubleClick);
                                }
                            }
                            break;
                        case "MOVED":
                            control.MouseMove += new System.Windows.Input.MouseEventHandler(mouseSupportMethods.HandleMouseMove);
                            break;
                        case "WHEELMOVED":
                            control.MouseWheel += new MouseWheelEventHandler(mouseSupportMethods.HandleMouseWheel);
                            break;
                        case "ENTER":
                            control.MouseEnter += new System.Windows.Input.MouseEventHandler(mouseSupportMethods.HandleMouseEnter);
                            break;
                        case "EXIT":
                            control.MouseLeave += new System.Windows.Input.MouseEventHandler(mouseSupportMethods.HandleMouseExit);
                            break;
                        default:
                            throw new Exception("Unknow mouse event type.");
                    }
                }
            }
            // GotFocus and LostFocus are bubbling routed events, so focus moving between
            // descendants also raises them here. Each one runs a WidgetFocusCommand carrying
            // pathTag, with true for gained focus and false for lost focus.
            if (widget.HasFocusListeners && AddListeners)
            {
                control.GotFocus +=
                    (s, e) =>
                        mainWindow.CommandManager.Run(new WidgetFocusCommand(mainWindow, pathTag, viewTag, true));
                control.LostFocus +=
                    (s, e) =>
                        mainWindow.CommandManager.Run(new WidgetFocusCommand(mainWindow, pathTag,
                            viewTag, false));
            }
            control.Name = WidgetUtil.GetWidgetName(pathTag);
            control.Tag = new WidgetPath(viewTag, tag, pathTag);
            // ShowCheckSelect is read as bit flags: value 1 shows a selector check box and value 2
            // makes it start checked. For example, 3 gives a checked box, 1 an unchecked box, and
            // 2 no box at all. The wrapper grid puts the box in an Auto column and the element in
            // a Star column. It copies the element's visibility and alignment so it hides and
            // aligns like the widget it replaces.
            if ((widget.ShowCheckSelect & 1) > 0)
            {
                var grid = new Grid();
                var c = new ColumnDefinition();
                c.Width = new GridLength(1, GridUnitType.Auto);
                grid.ColumnDefinitions.Add(c);
                c = new ColumnDefinition();
                c.Width = new GridLength(1, GridUnitType.Star);
                grid.ColumnDefinitions.Add(c);
                grid.Visibility = control.Visibility;
                grid.HorizontalAlignment = control.HorizontalAlignment;
                grid.VerticalAlignment = control.VerticalAlignment;

                var box = new CheckBox();
                // Appending a fixed suffix to pathTag and tag gives the check box a name and
                // WidgetPath distinct from the element's own.
                const string extraPart = "_extra_selector_check_box";
                box.Name = WidgetUtil.GetWidgetName(pathTag + extraPart);
                box.Tag = new WidgetPath(viewTag, tag + extraPart, pathTag + extraPart);
                box.IsChecked = (widget.ShowCheckSelect & 2) > 0;
                box.VerticalAlignment = VerticalAlignment.Center;
                box.ToolTip = FlLocale.getString("Select_data_source");
                Style boxStyle = (Style)mainWindow.MainView.TryFindResource("SelectorCheckBoxStyle");
                box.Style = boxStyle;

                if (AddListeners)
                {
                    // The command path comes from widget.Tag and widget.PathTag, not from the tag
                    // and pathTag parameters. The new state is sent as IsChecked.ToString(), which
                    // is "True" or "False".
                    var origPath = new WidgetPath(viewTag, widget.Tag, widget.PathTag);
                    box.Click +=
                        (s, e) =>
                            mainWindow.CommandManager.Run(new WidgetChangeCommand(mainWindow,
                                origPath.PathTag, origPath.ViewTag,
                                WidgetChangeCommand.ChangeWidgetType.CHECKBOX_SELECTOR, box.IsChecked.ToString()));
                }

                Grid.SetRow(box, 0);
                Grid.SetColumn(box, 0);
                Grid.SetRowSpan(box, 1);
                Grid.SetColumnSpan(box, 1);
                grid.Children.Add(box);

                // The element takes row 0, column 1 inside the wrapper. positionToPanel below sets
                // the panel position on the wrapper, so these inner values are not overwritten.
                Grid.SetRow(control, 0);
                Grid.SetColumn(control, 1);
                Grid.SetRowSpan(control, 1);
                Grid.SetColumnSpan(control, 1);
                grid.Children.Add(control);

                // From here on, control refers to the wrapper, so the panel position and the final
                // Add apply to it.
                control = grid;
            }

            // A Canvas gets fixed coordinates from FixedLayoutInfo; any other panel gets Grid row
            // and column values from LayoutInfo.
            if (panel is Canvas)
            {
                positionToPanel(panel as Canvas, control, widget);
            }
            else
            {
                positionToPanel(panel as Grid, control, widget);
            }
            panel.Children.Add(control);
        }

        /// <summary>
        /// ExpressionCompletionBox is checked before Control so that the foreground lands on its
        /// inner editor. Elements that are neither Control nor TextBlock ignore the foreground.
        /// SetFont always runs and does nothing when the widget has no font.
        /// </summary>
        private void setAppearance(FrameworkElement control, NWidget widget, bool applyBackground)
        {
            if (widget.Foreground != null)
            {
                if (control is ExpressionCompletionBox)
                {
                    ExpressionCompletionBox c = control as ExpressionCompletionBox;
                    c.ExpressionEdit.Foreground = GetColorBrush(widget.Foreground);
                }
                else if (control is Control)
                {
                    Control c = control as Control;
                    c.Foreground = GetColorBrush(widget.Foreground);
                }
                else if (control is TextBlock)
                {
                    TextBlock c = control as TextBlock;
                    c.Foreground = GetColorBrush(widget.Foreground);
                }
            }
            if (applyBackground)
            {
                setBackground(control, widget);
            }
            NWidgetToWpf.SetFont(control, widget.Font);
        }

        /// <summary>
        /// Reverts to the snapshot from DefaultFontInfoHolder for "systemfont" and for unusable
        /// sizes. A Control or TextBlock treats any size of 0 or less as unusable, while an
        /// EquationLabel reverts only on a negative size. Weight and style always come from the
        /// NFont. Example: a TextBlock first seen with family F at size 12, given "systemfont" at
        /// size -1, ends up with F, size 12, and the NFont's weight and style. A null NFont leaves
        /// the element unchanged.
        /// </summary>
        public static void SetFont(FrameworkElement control, NFont nFont)
        {
            if (nFont != null)
            {
                var defaultFont = DefaultFontInfoHolder.GetDefaultFontInfo(control);
                if (control is EquationLabel)
                {
                    var csFont = new CsFont(nFont);
                    if (nFont.Name == "systemfont")
                    {
                        csFont.Name = defaultFont.CsFont.Name;
                    }
                    if (nFont.Size < 0)
                    {
                        csFont.Size = defaultFont.CsFont.Size;
                    }
                    ((EquationLabel)control).Font = csFont;
                }
                else if (control is Section)
                {
                    var section = control as Section;
                    SetFont(section.SectionLabel, nFont);
                }
                else if (control is Control)
                {
                    Control c = control as Control;
                    CsFont f = new CsFont(nFont);
                    if (!("systemfont".Equals(nFont.Name)))
                    {
                        c.FontFamily = f.GetFontFamily();
                    }
                    else
                    {
                        c.FontFamily = defaultFont.FontFamily;
                    }
                    if (nFont.Size > 0)
                    {
                        c.FontSize = f.Size;
                    }
                    else {
                        c.FontSize = defaultFont.FontSize;
                    }
                    c.FontWeight = f.getFontWeight();
                    c.FontStyle = f.getFontStyle();
                    // Control has no TextDecorations property, so decorations are set only on a
                    // TextBlock found inside a CheckBox or RadioButton and on a TextArea's
                    // TextAreaBox.
                    if (c is CheckBox)
                    {
                        if (((CheckBox)c).Content is TextBlock)
                        {
                            ((TextBlock)((CheckBox)c).Content).TextDecorations = f.getTextDecorations();
                        }
                    }
                    else if (c is RadioButton)
                    {
                        if (((RadioButton)c).Content is TextBlock)
                        {
                            ((TextBlock)((RadioButton)c).Content).TextDecorations = f.getTextDecorations();
                        }
                    }
                    else if (c is TextArea)
                    {
                        ((TextArea)c).TextAreaBox.TextDecorations = f.getTextDecorations();
                    }
                }
                else if (control is TextBlock)
                {
                    TextBlock c = control as TextBlock;
                    CsFont f = new CsFont(nFont);
                    if (!("systemfont".Equals(nFont.Name)))
                    {
                        c.FontFamily = f.GetFontFamily();
                    }
                    else
                    {
                        c.FontFamily = defaultFont.FontFamily;
                    }
                    if (nFont.Size > 0)
                    {
                        c.FontSize = f.Size;
                    }
                    else {
                        c.FontSize = defaultFont.FontSize;
                    }
                    c.FontWeight = f.getFontWeight();
                    c.FontStyle = f.getFontStyle();
                    c.TextDecorations = f.getTextDecorations();
                }
            }
        }

        /// <summary>
        /// There are three cases. A container with a background image records the image on the
        /// outer element and paints an image brush, combined with the background colour if one is
        /// given, on the inner panel or control. A plain colour clears the recorded image and sets
        /// the brush. Neither case clears the record but leaves the current background in place.
        /// </summary>
        private void setBackground(FrameworkElement control, NWidget widget)
        {
            if (widget is NAbstractContainer && ((NAbstractContainer)widget).BgImage != null)
            {
                NAbstractContainer container = (NAbstractContainer)widget;
                BgImageInfoHolder.SetBgImageInfo(control, container.BgImage, container.BgImageHorMode, container.BgImageVerMode);
                // The image target is found by unwrapping: a BorderPanel's PanelContent or an
                // UntitledBorderPanel's PanelBorder.Child, then the Content of a ScrollViewer if
                // one is there. A result that is neither a Panel nor a Control receives no image.
                FrameworkElement control2 = control;
                if (control2 is BorderPanel)
                {
                    control2 = (FrameworkElement)((BorderPanel)control).PanelContent;
                }
                else if (control2 is UntitledBorderPanel)
                {
                    control2 = (FrameworkElement)((UntitledBorderPanel)control).PanelBorder.Child;
                }
                if (control2 is ScrollViewer)
                {
                    control2 = (FrameworkElement)((ScrollViewer)control2).Content;
                }
                if (control2 is Panel)
                {
                    WidgetUtil.ApplyBgImageBrush((Panel)control2, container.BgImage,
                        widget.Background != null ? GetColorBrush(widget.Background) : null, container.GetBgImgHorizontalMode(), container.GetBgImgVerticalMode());
                }
                else if (control2 is Control)
                {
                    WidgetUtil.ApplyBgImageBrush((Control)control2, container.BgImage,
                        widget.Background != null ? GetColorBrush(widget.Background) : null, container.GetBgImgHorizontalMode(), container.GetBgImgVerticalMode());
                }
            }
            else if (widget.Background != null)
            {
                BgImageInfoHolder.SetBgImageInfo(control, null, null, null);
                // NonGrowingTextBox is checked before Control so that the colour goes to its inner
                // TextField.
                if (control is NonGrowingTextBox)
                {
                    ((NonGrowingTextBox)control).TextField.Background = GetColorBrush(widget.Background);
                }
                else if (control is Control)
                {
                    Control c = control as Control;
                    c.Background = GetColorBrush(widget.Background);
                }
                else if (control is TextBlock)
                {
                    TextBlock c = control as TextBlock;
                    c.Background = GetColorBrush(widget.Background);
                }
                else if (control is Panel)
                {
                    Panel c = control as Panel;
                    c.Background = GetColorBrush(widget.Background);
                }
            }
            else
            {
                BgImageInfoHolder.SetBgImageInfo(control, null, null, null);
            }
        }

        /// <summary>
        /// Sets Canvas Left, Top and ZIndex from FixedLayoutInfo, which must be non-null. TabIndex
        /// is set only for Control elements. The panel argument is not read; only attached
        /// properties on the element change.
        /// </summary>
        private void positionToPanel(Canvas panel, FrameworkElement control, NWidget widget)
        {
            var layout = widget.FixedLayoutInfo;
            Canvas.SetLeft(control, layout.X);
            Canvas.SetTop(control, layout.Y);
            Canvas.SetZIndex(control, layout.ZIndex);
            var ctrl = control as Control;
            if (ctrl != null)
            {
                ctrl.TabIndex = layout.TabIndex;
            }
        }

        private void positionToPanel(Grid panel, FrameworkElement control, NWidget widget)
        {
            // Assume arguments are valid
            Grid.SetRow(control, widget.LayoutInfo.Row);
            Grid.SetColumn(control, widget.LayoutInfo.Column);
            Grid.SetRowSpan(control, widget.LayoutInfo.RowSpan);
            Grid.SetColumnSpan(control, widget.LayoutInfo.ColumnSpan);

            // A margin is applied when either value is at least 0, with a negative value clamped
            // to 0. For example, horizontal 4 and vertical -1 give Thickness(4, 0, 4, 0). When
            // both are negative, Margin is left untouched.
            if (widget.LayoutInfo.HorizontalMargin >= 0 || widget.LayoutInfo.VerticalMargin >= 0)
            {
                var vm = Math.Max(widget.LayoutInfo.VerticalMargin, 0);
                var hm = Math.Max(widget.LayoutInfo.HorizontalMargin, 0);
                Thickness tm = new Thickness(hm, vm, hm, vm);
                control.Margin = tm;
            }
        }

        /// <summary>
        /// A negative width or height leaves that dimension alone, while 0 is applied. In flow
        /// layout, meaning no FixedLayoutInfo, a dimension that fills, by fill policy or by Fill
        /// alignment, gets the value as a minimum so it can still stretch. Otherwise the value
        /// becomes the exact size. Example: width 120 with HORIZONTAL fill gives MinWidth 120; the
        /// same widget with FixedLayoutInfo gets Width 120.
        /// </summary>
        public static void SetSizeSettings(FrameworkElement control, int width, int height, NWidget nwidget)
        {
            var layoutInfo = nwidget.LayoutInfo;
            var hasFixedLayoutInfo = nwidget.FixedLayoutInfo != null;
            if (width >= 0)
            {
                if (!hasFixedLayoutInfo && layoutInfo != null &&
                    (NLayoutInfo.SizePolicy.BOTH == layoutInfo.FillPolicy() ||
                     NLayoutInfo.SizePolicy.HORIZONTAL == layoutInfo.FillPolicy() ||
                     layoutInfo.getHorizontalAlignment() == NLayoutInfo.HorizontalAlignment.Fill))
                {
                    control.MinWidth = width;
                }
                else
                {
                    control.Width = width;
                }
            }
            if (height >= 0)
            {
                // Same rule for height, using the VERTICAL policy and Fill alignment; a null
                // layoutInfo always gives an exact Height.
                if (!hasFixedLayoutInfo && layoutInfo != null &&
                    (NLayoutInfo.SizePolicy.BOTH == layoutInfo.FillPolicy() ||
                     NLayoutInfo.SizePolicy.VERTICAL == layoutInfo.FillPolicy() ||
                     layoutInfo.getVerticalAlignment() == NLayoutInfo.VerticalAlignment.Fill))
                {
                    control.MinHeight = height;
                }
                else
                {
                    control.Height = height;
                }
            }
        }
    }
}
