/*
 * Builds WPF controls from incoming NWidget descriptions: equation labels, fillers, card panels,
 * check boxes, radio buttons, push and toggle buttons, and combo boxes. Most Add methods cast the
 * widget to its concrete type, create and configure the control, attach input handlers only when
 * AddListeners is set, and then hand the control to addToGrid, which places it in the panel and
 * leaves a WidgetPath in its Tag. Handlers read that Tag when the event fires, skip muted paths,
 * and send the user's change back as a WidgetChangeCommand through mainWindow.CommandManager.
 * Push, toggle and radio big buttons share CalcuateBigButtonWidth, which picks a width that splits
 * the caption over two lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Rennetor.NData;
using System.Windows.Documents;
using IxteTia.Bridge;
using IxteTia.TextRenderer;
using System.Windows.Media;
using Rennetor.Command;
using System.Windows.Controls.Primitives;
using System.Drawing.Imaging;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Controls;
using RallaVik;

namespace IxteTia.Controls
{
    /*
       This class creates the corresponding WPF widget for each of the incomming NWidget commands.
     */
    public partial class NWidgetToWpf
    {
        /*
          Adds an equation (e.g. $x = 10$ or \(x = 10\)) as a label to the view.
         */
        public FrameworkElement AddEquationLabel(Panel panel, NWidget widget)
        {
            // The timer is stopped and logged only after the label has been placed, so the
            // measurement includes addToGrid as well as construction.
            TimerGroup timerGroup = new TimerGroup("EquationLabel");
            NEquationLabel equationLabel = (NEquationLabel)widget;

            // Starts from the default font and black; each is replaced only when the widget
            // supplies its own value.
            CsFont csfont = WidgetUtil.DefaultFont;
            System.Windows.Media.Color c = Colors.Black;

            if (equationLabel.Font != null)
            {
                csfont = new CsFont(equationLabel.Font);
                // A font named "systemfont" or a negative size is treated as a request for the
                // default, so only that part is taken from WidgetUtil.DefaultFont and the widget's
                // other font attributes are kept.
                if (csfont.Name.Equals("systemfont"))
                {
                    csfont.Name = WidgetUtil.DefaultFont.Name;
                }
                if (csfont.Size < 0.0)
                {
                    csfont.Size = WidgetUtil.DefaultFont.Size;
                }
            }

            if (equationLabel.Foreground != null)
            {
                c = GetColor(equationLabel.Foreground);
            }

            EquationLabel equationView = new EquationLabel(equationLabel.Equation, c, csfont, equationLabel.IsLoggingEnabled, equationLabel.Wysiwyg, equationLabel.LatexEncoding, equationLabel.VisualizeError);
            SetSizeSettings(equationView, equationLabel.Width, equationLabel.Height, equationLabel);
            // Both dimensions at -1 means no size was requested, so Stretch.None shows the
            // rendered equation at its natural size instead of scaling it to the available space.
            if (equationLabel.Width == -1 && equationLabel.Height == -1)
            {
                equationView.Stretch = System.Windows.Media.Stretch.None;
            }
            addToGrid(panel, equationView, widget);
            timerGroup.Stop();
            TimerUtil.GetInstance().UpdateLog(timerGroup);
            return equationView;
        }

        /*
         Adds an empty filler widget.
         */
        public FrameworkElement AddFiller(Panel panel, NWidget widget)
        {
            NFiller filler = (NFiller)widget;

            Grid grid = new Grid();
            SetSizeSettings(grid, filler.Width, filler.Height, filler);

            // Opacity 0 makes the grid invisible while it still occupies the width and height set
            // above, so the filler only reserves space in the layout.
            grid.Opacity = 0;
            addToGrid(panel, grid, widget);
            return grid;
        }

        /*
           Adds a cardPanel to the view.
         */
        public FrameworkElement AddCardPanel(Panel panel, NWidget nPanel)
        {
            NCardPanel cardPanel = (NCardPanel)nPanel;
            Grid grid = new Grid(); /* The grid contains all cards, but only one is visible at a time. */
            // With no card tags AddCard would do nothing, so an empty grid is placed.
            if (cardPanel.CardTags.Count() > 0)
            {
                AddCard(grid, cardPanel);
            }
            addToGrid(panel, grid, nPanel);
            return grid;
        }

        /*
          Adds a card to a card panel. If the card was already added, it replaces that card.
          If any widget had the current shown flag, this widget (or card) will become visible/first (on top)
         */
        public void AddCard(Panel grid, NCardPanel cardPanel)
        {
            // Tag k is paired with Cards[k]. Any existing card with that tag is removed before the
            // new one is built, so calling AddCard again on the same grid updates cards instead of
            // duplicating them.
            for (int k = 0; k < cardPanel.CardTags.Count(); k++)
            {
                // Find the card if it already exists
                int i;
                // Linear search on the CardTag stored in each child's WidgetPath; when nothing
                // matches, i ends equal to Children.Count, which the test below reads as not
                // found.
                for (i = 0; i < grid.Children.Count; i++)
                {
                    FrameworkElement child = grid.Children[i] as FrameworkElement;
                    if (child != null)
                    {
                        WidgetPath widgetPath = child.Tag as WidgetPath;
                        if (widgetPath != null && widgetPath.CardTag.Equals(cardPanel.CardTags[k]))
                        {
                            break;
                        }
                    }
                }
                if (i < grid.Children.Count)
                {
                    // Yes, it exists, remove the widget
                    grid.Children.RemoveAt(i);
                }

                NWidget cardWidget = cardPanel.Cards[k];
                FrameworkElement transformedCard;
                // Cards whose tag is listed in CardTagsIgnoredInSizing get their grid panel built
                // with this flag and are then stretched to fill the card grid.
                bool grabCardsentialFillPolicy = cardPanel.CardTagsIgnoredInSizing.Contains(cardPanel.CardTags[k]);

                // Grid panel cards go through MakeGridPanel and addToGrid directly so the flag can
                // be passed; every other widget type goes through the generic AddWidgetToPanel.
                if (cardWidget is NGridPanel)
                {
                    transformedCard = MakeGridPanel((NContainer)(NGridPanel)cardWidget, grabCardsentialFillPolicy);
                    addToGrid(grid, transformedCard, cardWidget);
                    if (grabCardsentialFillPolicy)
                    {
                        transformedCard.HorizontalAlignment = HorizontalAlignment.Stretch;
                        transformedCard.VerticalAlignment = VerticalAlignment.Stretch;
                    }
                }
                else
                {
                    transformedCard = AddWidgetToPanel(grid, cardWidget);
                }

                // Only the card matching CurrentCardTag is shown. With PackStyle 0 the others are
                // Collapsed and take no layout space, so an auto-sized grid follows the visible
                // card; any other PackStyle uses Hidden, which keeps their space. Example: cards
                // 100 and 300 high with the 100 card current give a height of 100 with PackStyle 0
                // and 300 otherwise.
                if (cardPanel.CurrentCardTag != null && cardPanel.CurrentCardTag.Equals(cardPanel.CardTags[k]))
                {
                    transformedCard.Visibility = Visibility.Visible; /* This is the current card to be visible */
                }
                else
                {
                    // The casts below assume addToGrid or AddWidgetToPanel left a WidgetPath in
                    // Tag; the CardTag written there is what the search above matches on a later
                    // call.
                    transformedCard.Visibility = cardPanel.PackStyle == 0 ? Visibility.Collapsed : Visibility.Hidden; // By default, make it invisible
                }

                ((WidgetPath)transformedCard.Tag).CardPackToVisible = (cardPanel.PackStyle == 0);
                ((WidgetPath)transformedCard.Tag).CardTag = cardPanel.CardTags[k];
            }
        }

        /*
          Adds a checkbox to the view.
         */
        public FrameworkElement AddCheckBox(Panel panel, NWidget widget)
        {
            var checkBoxWidget = (NCheckBox)widget;
            var checkBox = new CheckBox();
            var textBlock = new TextBlock();
            textBlock.Text = checkBoxWidget.Text;

            // Only the text decorations of the widget's font are applied to the caption; a null
            // collection leaves the caption undecorated.
            if (widget.Font != null)
            {
                CsFont f = new CsFont(widget.Font);
                TextDecorationCollection t = f.getTextDecorations();
                if (t != null)
                {
                    textBlock.TextDecorations = t;
                }
            }

            checkBox.Content = textBlock;
            // The state is set before the handler is attached, and Click is raised only by user
            // input, so this initial value sends nothing back.
            checkBox.IsChecked = checkBoxWidget.Selected;
            checkBox.VerticalAlignment = VerticalAlignment.Center;

            if (AddListeners)
            {
                // Click arrives after WPF has already toggled IsChecked, so the new state is sent
                // as its string form, "True" or "False".
                checkBox.Click += (s, e) =>
                {
                    // Tag is read when the event fires because addToGrid assigns the WidgetPath
                    // only after this handler is attached.
                    var wId = (WidgetPath)checkBox.Tag;
                    // For a muted path the click changes only the local control and nothing is
                    // sent.
                    if (!wId.IsMute)
                    {
                        var cmd = new WidgetChangeCommand(mainWindow, wId.PathTag, wId.ViewTag, WidgetChangeCommand.ChangeWidgetType.CHECKBOX, checkBox.IsChecked.ToString());
                        // The error callback flips IsChecked back on the dispatcher thread,
                        // returning the box to its state before the click.
                        cmd.NoSendAfterError(() => mainWindow.MainView.GetDispatcher().BeginInvoke(new Action(() => checkBox.IsChecked = (!checkBox.IsChecked))));
                        mainWindow.CommandManager.Run(cmd);
                    }
                };
            }

            addToGrid(panel, checkBox, widget);
            return checkBox;
        }

        /*
         Adds a radio button to the view.
         */
        public FrameworkElement AddRadioButton(Panel panel, NWidget widget)
        {
            var radioWidget = (NRadioButton)widget;
            var radioButton = new RadioButton();
            // Radio buttons that share a PathTag form one WPF group, so checking one of them
            // unchecks the others.
            radioButton.GroupName = widget.PathTag;

            var textBlock = new TextBlock();
            textBlock.Text = radioWidget.Text;

            if (widget.Font != null)
            {
                CsFont f = new CsFont(widget.Font);
                TextDecorationCollection t = f.getTextDecorations();
                if (t != null)
                {
                    textBlock.TextDecorations = t;
                }
            }

            radioButton.Content = textBlock;
            // IsChecked is set before the Checked handler is attached, so the initial state raises
            // no command.
            radioButton.IsChecked = radioWidget.Selected;
            radioButton.VerticalAlignment = VerticalAlignment.Center;


            // Big radio buttons get the big-button style, a large icon when one is given, and a
            // computed width; a result of -1 leaves the style's width unchanged.
            if (radioWidget.BigButton)
            {
                Style style = (Style)mainWindow.MainView.TryFindResource("BigButtonStyle");
                radioButton.Style = style;
                if (radioWidget.Icon != null)
                {
                    AttachedProperties.SetIcon(radioButton, WidgetUtil.GetLargeImageSource(radioWidget.Icon));
                }
                // MinWidth and the font values are read after the style has been applied, so the
                // computed width reflects that style.
                double bestWidth = CalcuateBigButtonWidth(radioWidget.Text, radioButton.MinWidth, radioButton.FontFamily, radioButton.FontStyle, radioButton.FontWeight, radioButton.FontSize, radioButton.FontStretch, radioButton.FlowDirection);
                if (bestWidth > 0)
                {
                    radioButton.Width = bestWidth;
                }
            }

            if (AddListeners)
            {
                // Only Checked is handled, so only the newly selected button reports "True"; a
                // button unchecked by its group sends nothing.
                radioButton.Checked += (s, e) =>
                {
                    var wId = (WidgetPath)radioButton.Tag;
                    if (!wId.IsMute)
                    {
                        var cmd = new WidgetChangeCommand(mainWindow, wId.PathTag, wId.ViewTag, WidgetChangeCommand.ChangeWidgetType.RADIO, "True");
                        cmd.NoSendAfterError(() => mainWindow.MainView.GetDispatcher().BeginInvoke(new Action(() => radioButton.IsChecked = (!radioButton.IsChecked))));
                        mainWindow.CommandManager.Run(cmd);
                    }
                };
            }

            // BigButton is written into the WidgetPath after addToGrid because that call is what
            // creates the Tag.
            addToGrid(panel, radioButton, widget);
            ((WidgetPath)radioButton.Tag).BigButton = radioWidget.BigButton;
            return radioButton;
        }

        /* Used to compute how wide the big buttion needs to be. */

        public double CalcuateBigButtonWidth(String text, double minWidth, System.Windows.Media.FontFamily fontFamily, System.Windows.FontStyle fontStyle, System.Windows.FontWeight fontWeight, double fontSize, System.Windows.FontStretch fontStretch, FlowDirection flowDirection)
        {
            // Stays -1 only if every measured width is zero, since then no running total can
            // exceed half the total; callers skip setting the width in that case.
            double bestWidth = -1;
            // text must not be null. Empty text gives one empty word, which is measured as a
            // single space.
            String[] words = text.Split(' ');
            bool isPartOfLongWord = false;
            // A single word with exactly one hyphen, such as "Save-Close", becomes "Save-" and
            // "Close", measured without trailing spaces so the break falls right after the hyphen;
            // two or more hyphens leave the word whole.
            if (words.Length == 1)
            {
                int minusSeperatedWords = words[0].Count(f => f == '-');
                if (minusSeperatedWords == 1)
                {
                    // could be a dialog window button with long text "Save and Close"
                    words = words[0].Split('-');
                    words[0] += '-';
                    isPartOfLongWord = true;
                }
            }

            var sizes = new List<Double>();
            double accumWidth = 0;
            foreach (String word in words)
            {
                // Each word is measured with its trailing space, except in the hyphen case, so
                // consecutive widths add up to the width of a line made of those words.
                Typeface typeface = new Typeface(fontFamily, fontStyle, fontWeight, fontStretch);
                System.Windows.Media.FormattedText formatter = new FormattedText(word + (isPartOfLongWord ? "" : " "),
                          System.Globalization.CultureInfo.CurrentCulture,
                           flowDirection,
                           typeface,
                           fontSize,
                           Brushes.Black);

                sizes.Add(formatter.WidthIncludingTrailingWhitespace);
                accumWidth += formatter.WidthIncludingTrailingWhitespace;
            }
            {
                // Walks the running width until it first passes half the total; the word at that
                // point is the one whose line is decided.
                double size = 0;
                foreach (var width in sizes)
                {
                    size += width;
                    if (size > accumWidth / 2)
                    {
                        // w1 and w2 put the crossing word on the first line, w3 and w4 put it on
                        // the second; each adds 10 and is at least minWidth, and the error sums
                        // how far both lines exceed minWidth. Example: widths 30, 40, 50 with
                        // minWidth 50 give a total of 120 and a crossing at 70, so w1=80, w2=60,
                        // error1=40; w3=50, w4=100, error2=50.
                        var w1 = Math.Max(size + 10, minWidth);
                        var w2 = Math.Max(accumWidth - size + 10, minWidth);
                        var error1 = Math.Abs(minWidth - w1) + Math.Abs(minWidth - w2);

                        var small = size - width;
                        var w3 = Math.Max(small + 10, minWidth);
                        var w4 = Math.Max(accumWidth + width - size + 10, minWidth);
                        var error2 = Math.Abs(minWidth - w3) + Math.Abs(minWidth - w4);


                        // The result is the wider line of the better split, since w1 is never
                        // below w2 and w4 never below w3; in the example above 80 wins, and ties
                        // go to w4.
                        if (error1 < error2)
                            bestWidth = w1;
                        else
                            bestWidth = w4;
                        break;
                    }
                }
                return bestWidth;
            }
        }

        /*
         Adds a push button to the view.
        */
        public FrameworkElement AddPushButton(Panel panel, NWidget widget)
        {
            var buttonWidget = (NPushButton)widget;
            var button = new PushButton();

            // "DEFAULT" makes the button respond to Enter and "CANCEL" to Escape through WPF's
            // IsDefault and IsCancel; any other type sets neither.
            switch (buttonWidget.Type)
            {
                case "DEFAULT":
                    button.IsDefault = true;
                    break;
                case "CANCEL":
                    button.IsCancel = true;
                    break;
            }
            // Height -1 applies only the widget's width here; for big buttons the height may be
            // reset further down.
            SetSizeSettings(button, buttonWidget.Width, -1, buttonWidget);

            // The built-in styles use FindResource, which throws if the key is missing; a custom
            // StyleTag uses TryFindResource, which returns null and so leaves no explicit style
            // when the key is absent.
            if (widget.StyleTag == null)
            {
                button.Style = buttonWidget.BigButton ?
                              (Style)mainWindow.MainView.FindResource("BigButtonStyle") :
                              (Style)mainWindow.MainView.FindResource("TextButton");
            }
            else
            {
                button.Style = (Style)mainWindow.MainView.TryFindResource(widget.StyleTag);
            }

            // Set only by the branches whose content includes a text caption, because only those
            // are eligible for the computed big-button width below.
            bool addWdith = false;
            if (buttonWidget.LinkButton)
            {
                button.Content = buttonWidget.Text;
                // A link button always ends up with LinkButtonStyle, even when a custom StyleTag
                // was given.
                button.Style = (Style)mainWindow.MainView.FindResource("LinkButtonStyle");
            }
            else if (buttonWidget.AttachedLabelText)
            {
                button.Content = buttonWidget.Text;
                AttachedProperties.SetIcon(button, WidgetUtil.GetLargeImageSource(buttonWidget.Icon));
                addWdith = true;
            }
            else if (buttonWidget.Icon == null)
            {
                button.Content = buttonWidget.Text;
                addWdith = true;
            }
            else if (!buttonWidget.BigButton)
            {
                // Icon-only button; with a context menu a chevron image is placed after the icon
                // in a horizontal stack.
                if (widget.HasContextMenu)
                {
                    var stackPanel = new StackPanel();
                    stackPanel.Orientation = Orientation.Horizontal;
                    stackPanel.Children.Add(WidgetUtil.GetDisablableImage(buttonWidget.Icon));
                    stackPanel.Children.Add(WidgetUtil.GetDisablableImage("chevron_center.png"));
                    button.Content = stackPanel;
                }
                else
                {
                    button.Content = WidgetUtil.GetDisablableImage(buttonWidget.Icon);
                }
                // Without a custom style this replaces the TextButton style chosen above with
                // IconButton.
                if (widget.StyleTag == null)
                {
                    button.Style = (Style)mainWindow.MainView.FindResource("IconButton");
                }
            }
            else
            {
                // Big button with an icon: the caption is the content and the icon is attached as
                // the large image.
                button.Content = buttonWidget.Text;
                AttachedProperties.SetIcon(button, WidgetUtil.GetLargeImageSource(buttonWidget.Icon));
                addWdith = true;
            }

            if (buttonWidget.BigButton)
            {
                // The width is computed only when the widget requested none (-1) and its fill
                // policy is PREFERRED or IGNORED; otherwise the width from the size settings or
                // the style stays.
                if (addWdith && buttonWidget.Width == -1)
                {
                    if (widget.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.PREFERRED || NLayoutInfo.SizePolicy.IGNORED == widget.LayoutInfo.FillPolicy())
                    {
                        double bestWidth = CalcuateBigButtonWidth(buttonWidget.Text, button.MinWidth, button.FontFamily, button.FontStyle, button.FontWeight, button.FontSize, button.FontStretch, button.FlowDirection);
                        if (bestWidth > 0)
                        {
                            button.Width = bestWidth;
                        }
                    }
                }

            }
            if (buttonWidget.BigButton)
            {
                // NaN is WPF's automatic size, so for EXPANDING or IGNORED any fixed height from
                // the size settings is dropped and the layout decides the height.
                if (NLayoutInfo.SizePolicy.EXPANDING == widget.LayoutInfo.FillPolicy() || NLayoutInfo.SizePolicy.IGNORED == widget.LayoutInfo.FillPolicy())
                {
                    button.Height = Double.NaN;
                }
            }

            // The filter view replaces the button: the button configured above is discarded,
            // HasContextMenu is cleared on the widget, and the view gets its menu through its own
            // GetContextMenuCommand.
            if (buttonWidget.ShowExpressionTreeFilter)
            { 
                widget.HasContextMenu = false;
                var command = new GetContextMenuCommand(mainWindow, buttonWidget.PathTag, null, this.viewTag,false);
                var view = new ExpressionTreeFilterView(this, mainWindow, command);
                view.FilterMatchesAnySubstring = buttonWidget.FilterMatchAnySubstring;
                view.RefreshMenu();
                view.InitContextMenuAction(buttonWidget.Text, buttonWidget.Icon);
                
                // Cannot use button.Tag as tag or path tag for the layout
                // mainWindow.AddToLayout asserts if it was already tagged.
                addToGrid(panel, view, widget,
                          widget.Tag + "_exprfilterview", 
                          widget.PathTag + "_exprfilterview");
                return view;
            }

            // The popup wraps the button and is what gets placed and returned; the remaining
            // button setup below is skipped.
            if (buttonWidget.ShowExpressionTree)
            {
                widget.HasContextMenu = false;
                var exprTreePopup = new ExpressionTreePopup(this);
                exprTreePopup.AttachButton(button);
                exprTreePopup.TreePopup.Height = 300;
                if (AddListeners)
                {
                    var command = new GetContextMenuCommand(mainWindow, buttonWidget.PathTag, null,viewTag);
                    // RunAndWait holds the click until the menu answer arrives; when a menu comes
                    // back, the button's ReturnAddress is passed to the popup and cleared so it is
                    // used only once.
                    button.Click += (s, e) =>
                    {
                        var answer = mainWindow.CommandManager.RunAndWait(command);
                        if (answer.Menu != null)
                        {
                            exprTreePopup.SetReturnAddress(button.ReturnAddress);
                            button.ReturnAddress = null;
                            exprTreePopup.ShowExpressionTreePopup(answer.Menu);
                        }
                    };
                }
                // The button itself never goes through addToGrid, so its name and WidgetPath are
                // set here directly.
                button.Name = WidgetUtil.GetWidgetName(widget.PathTag); // For name repetition in the a flow panel / panel
                button.Tag = new WidgetPath(viewTag, widget.Tag, widget.PathTag);
                ((WidgetPath)button.Tag).BigButton = buttonWidget.BigButton;
                button.ReturnAfterCompletion = true;
                // Cannot use button.Tag as tag or path tag for the layout
                // mainWindow.AddToLayout asserts if it was already tagged.
                addToGrid(panel, exprTreePopup, widget,
                          widget.Tag + "_exprpopup", 
                          widget.PathTag + "_exprpopup");
                return exprTreePopup;
            }

            // Cancel buttons get no click handler, so pressing them sends no widget command.
            if (!button.IsCancel)
            {
                if (AddListeners)
                {
                    button.Click += (s, e) =>
                    {
                        var id = (WidgetPath)button.Tag;
                        if (!id.IsMute)
                        {
                            // Taking focus first makes a focused editor, such as an editable combo
                            // box, lose focus, so its LostFocus handler sends its value before
                            // this push command.
                            button.Focus();
                            if (buttonWidget.IsCancelCsProgressButton)
                            {
                                // While a command started by this button is still running, no new
                                // one is sent; preventDoubleClick ties the button to the new
                                // command.
                                if (AttachedProperties.GetRunningButtonCommand(button, mainWindow) == null)
                                {
                                    var cmd = new WidgetChangeCommand(mainWindow, id.PathTag, id.ViewTag, WidgetChangeCommand.ChangeWidgetType.PUSHBUTTON, "True");
                                    WidgetUtil.preventDoubleClick(button, cmd, mainWindow); /* no new commands until the one we just sent is done */
                                    mainWindow.CommandManager.Run(cmd);
                                }
                                // The progress command runs on every unmuted click of this kind of
                                // button, even when no widget command was sent.
                                var progressCmd = new ProgressCommand(mainWindow, true, -1, false);
                                mainWindow.CommandManager.Run(progressCmd);
                            }
                            else
                            {
                                if (AttachedProperties.GetRunningButtonCommand(button, mainWindow) == null)
                                {
                                    var cmd = new WidgetChangeCommand(mainWindow, id.PathTag, id.ViewTag, WidgetChangeCommand.ChangeWidgetType.PUSHBUTTON, "True");
                                    // No revert action is passed, since a push leaves no local
                                    // state to undo.
                                    cmd.NoSendAfterError(null);
                                    WidgetUtil.preventDoubleClick(button, cmd, mainWindow); /* no new commands until the one we just sent is done */
                                    mainWindow.CommandManager.Run(cmd);
                                }
                            }
                        }
                    };
                }
            }

            addToGrid(panel, button, widget);
            ((WidgetPath)button.Tag).BigButton = buttonWidget.BigButton;
            return button;
        }

        /*
         Adds a toggle button to the view.
        */
        public FrameworkElement AddToggleButton(Panel panel, NWidget widget)
        {
            var toggleWidget = (NToggleButton)widget;
            ToggleButton button = new ToggleButton();

            // As for push buttons, only the width comes from the widget.
            SetSizeSettings(button, toggleWidget.Width, -1, toggleWidget);
            
            // A custom StyleTag is not looked up in this method; without one, big toggles get
            // BigButtonStyle through TryFindResource, which leaves the style unset if the key is
            // missing.
            if (toggleWidget.BigButton)
            {
                button.Content = toggleWidget.Text;
                if (widget.StyleTag == null)
                {
                    Style style =  (Style)mainWindow.MainView.TryFindResource("BigButtonStyle");
                    button.Style = style;
                }
                if (toggleWidget.Icon != null)
                {
                    AttachedProperties.SetIcon(button, WidgetUtil.GetLargeImageSource(toggleWidget.Icon));
                }
                // For the size policies 'min' and 'ignored' the width of the button should be
                // computed so that in case of very long texts they don't get clipped.
                if (toggleWidget.Width == -1)
                {
                    if (widget.LayoutInfo.FillPolicy() == NLayoutInfo.SizePolicy.PREFERRED || NLayoutInfo.SizePolicy.IGNORED == widget.LayoutInfo.FillPolicy())
                    {
                        double bestWidth = CalcuateBigButtonWidth(toggleWidget.Text, button.MinWidth, button.FontFamily, button.FontStyle, button.FontWeight, button.FontSize, button.FontStretch, button.FlowDirection);
                        if (bestWidth > 0)
                        {
                            button.Width = bestWidth;
                        }
                    }

                    
                }
                // NaN, WPF's automatic size, lets the layout decide the height for EXPANDING or
                // IGNORED.
                if (NLayoutInfo.SizePolicy.EXPANDING == widget.LayoutInfo.FillPolicy() || NLayoutInfo.SizePolicy.IGNORED == widget.LayoutInfo.FillPolicy())
                {
                    button.Height = Double.NaN;
                }
            }
            else if (toggleWidget.Icon == null)
            {
                button.Content = toggleWidget.Text;
            }
            else
            {
                button.Content = (WidgetUtil.GetDisablableImage(toggleWidget.Icon));
            }
            // Set before the Click handler is attached, so the initial state sends nothing.
            button.IsChecked = toggleWidget.Selected;

            if (AddListeners)
            {
                button.Click += (s, e) =>
                {
                    var id = (WidgetPath)button.Tag;
                    if (!id.IsMute)
                    {
                        // If a command for this button is still running, the toggle the click just
                        // made is undone at once, so the button keeps the state last sent.
                        if (AttachedProperties.GetRunningButtonCommand(button, mainWindow) == null)
                        {
                            var cmd = new WidgetChangeCommand(mainWindow, id.PathTag, id.ViewTag, WidgetChangeCommand.ChangeWidgetType.TOGGLEBUTTON,button.IsChecked.ToString());
                            // On error the toggle is flipped back on the dispatcher thread.
                            cmd.NoSendAfterError(() => mainWindow.MainView.GetDispatcher().BeginInvoke(new Action(() => button.IsChecked = (!button.IsChecked))));

                            WidgetUtil.preventDoubleClick(button, cmd, mainWindow); /* while we wait for the answer we're waiting for no new commands to be sent */
                            mainWindow.CommandManager.Run(cmd);
                        }
                        else
                        {
                            button.IsChecked = !button.IsChecked;
                        }
                    }
                };
            }

            addToGrid(panel, button, widget);
            ((WidgetPath)button.Tag).BigButton = toggleWidget.BigButton;
            return button;
        }

        /*
         Adds a comboBox to the view.
        */
        public FrameworkElement AddComboBox(Panel panel, NWidget widget)
        {
            var comboWidget = (NComboBox)widget;
            ComboBox comboBox = new ComboBox();
            SetSizeSettings(comboBox, comboWidget.Width, -1, comboWidget);
            comboBox.Name = WidgetUtil.GetWidgetName(widget.PathTag); /* For name repetition in the cardstack / panel */

            comboBox.IsEditable = comboWidget.IsEditable;
            if (comboBox.IsEditable)
            {
                comboBox.IsTextSearchEnabled = false; /* true makes user input sluggish if there are many combobox items */
            }

            var descs = comboWidget.Descriptions;
            var entryNames = comboWidget.Values;

            // Items are built from Values and Descriptions; with SelectedValuePath "Name",
            // SelectedValue is matched against each item's Name, which GetComboItemName looks up
            // for the widget's selection.
            setComboItems(comboBox, entryNames, descs);
            comboBox.SelectedValuePath = "Name";
            comboBox.SelectedValue = WidgetUtil.GetComboItemName(comboWidget.Selected, comboBox);

            // In an editable box a selection that matches no item is shown as plain text instead
            // of being lost.
            if (comboBox.IsEditable && comboBox.SelectedValue == null)
            {
                comboBox.Text = comboWidget.Selected;
            }

            if (AddListeners)
            {
                // Attached after the initial selection, so setting it raises no command. The value
                // sent is the selected item's Tag string; with nothing selected an editable box
                // sends its text and a fixed box sends an empty string.
                comboBox.SelectionChanged += (s, e) =>
                {
                    var id = (WidgetPath) comboBox.Tag;
                    if (!id.IsMute)
                    {
                        var selected = (s as ComboBox).SelectedItem as ComboBoxItem;
                        var value = "";
                        if (selected != null)
                        {
                            value = selected.Tag as string;
                        }
                        else if (comboBox.IsEditable && comboBox.Text != null)
                        {
                            value = comboBox.Text;
                        }
                        var cmd = new WidgetChangeCommand(mainWindow, id.PathTag, id.ViewTag, WidgetChangeCommand.ChangeWidgetType.COMBOBOX, value);
                        mainWindow.CommandManager.Run(cmd);
                    }
                };
                if (comboWidget.IsEditable)
                {
                    // GotFocus and LostFocus bubble up from the editable box's inner TextBox;
                    // checking OriginalSource ignores focus moves among other parts such as
                    // drop-down items. The text on entry is kept so that LostFocus sends only a
                    // changed value: entering with "abc" and leaving with "abc" sends nothing.
                    comboBox.GotFocus += (s, e) =>
                    {
                        var cb = s as ComboBox;
                        if (cb == null || cb != comboBox || !(e.OriginalSource is TextBox))
                        {
                            return;
                        }

                        AttachedProperties.SetOldValue(comboBox, comboBox.Text);
                    };
                    comboBox.LostFocus += (s, e) =>
                        {
                            var cb = s as ComboBox;
                            if (cb == null || cb != comboBox || !(e.OriginalSource is TextBox))
                            {
                                return;
                            }

                            var id = (WidgetPath)comboBox.Tag;
                            if (!id.IsMute)
                            {
                                var value = comboBox.Text;
                                var oldValue = AttachedProperties.GetOldValue(comboBox);
                                if (value != oldValue)
                                {
                                    // This overload also receives the combo box itself, unlike the
                                    // one used for selection changes.
                                    var cmd = new WidgetChangeCommand(mainWindow, comboBox, id.PathTag, id.ViewTag, WidgetChangeCommand.ChangeWidgetType.COMBOBOX, value);
                                    mainWindow.CommandManager.Run(cmd);
                                }
                            }
                        };
                }
            }
            addToGrid(panel, comboBox, widget);
            return comboBox;
        }
    }
}
