using System;
using System.Windows;
using System.Windows.Controls;
using Rennetor.NData;

namespace IxteTia.Controls
{
    /// <summary>
    /// A panel framed with a caption (a server panel with a title).
    /// </summary>
    public class BorderPanel : GroupBox
    {
        public BorderPanel()
        {
            BorderLabel = new Label { Padding = new Thickness(0) };
            Header = BorderLabel;
        }

        public Label BorderLabel { get; private set; }

        public object LabelContent
        {
            get { return BorderLabel.Content; }
            set { BorderLabel.Content = value; }
        }

        public object PanelContent
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    /// <summary>
    /// A panel framed without a caption (a server panel with an empty title).
    /// </summary>
    public class UntitledBorderPanel : UserControl
    {
        public UntitledBorderPanel()
        {
            PanelBorder = new Border
            {
                BorderThickness = new Thickness(1),
                BorderBrush = SystemColors.ActiveBorderBrush,
                Padding = new Thickness(2)
            };
            Content = PanelBorder;
        }

        public Border PanelBorder { get; private set; }
    }

    /// <summary>
    /// A framed panel whose caption is a check box.
    /// </summary>
    public class CheckBorderPanel : GroupBox
    {
        public CheckBorderPanel()
        {
            BorderCheckBox = new CheckBox();
            Header = BorderCheckBox;
        }

        public CheckBox BorderCheckBox { get; private set; }

        public object CheckBoxContent
        {
            get { return BorderCheckBox.Content; }
            set { BorderCheckBox.Content = value; }
        }

        public bool? IsCheckBoxChecked
        {
            get { return BorderCheckBox.IsChecked; }
            set { BorderCheckBox.IsChecked = value; }
        }

        public object PanelContent
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    /// <summary>
    /// The canvas of a fixed-layout panel: children stand where the server put them, and the
    /// canvas asks for the room they take up to its right and bottom margins, so that a scroller
    /// around it can scroll to all of them.
    /// </summary>
    public class FixedPanelCanvas : Canvas
    {
        public int MarginLeft { get; set; }
        public int MarginTop { get; set; }
        public int MarginRight { get; set; }
        public int MarginBottom { get; set; }

        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);
            double width = MarginLeft;
            double height = MarginTop;
            foreach (UIElement child in InternalChildren)
            {
                double left = GetLeft(child);
                double top = GetTop(child);
                width = Math.Max(width, (double.IsNaN(left) ? 0 : left) + child.DesiredSize.Width);
                height = Math.Max(height, (double.IsNaN(top) ? 0 : top) + child.DesiredSize.Height);
            }
            return new Size(width + MarginRight, height + MarginBottom);
        }
    }

    /// <summary>
    /// A grid that asks for no room of its own: it takes the size its parent gives it.
    /// </summary>
    public class MinSizeZeroGrid : Grid
    {
        protected override Size MeasureOverride(Size constraint)
        {
            base.MeasureOverride(constraint);
            return new Size(0, 0);
        }
    }

    /// <summary>
    /// A form whose sections are all built open, so that their content exists before the user
    /// opens them; once shown, each section takes the state the server gave it.
    /// </summary>
    public class PreloadedForm : StackPanel
    {
        public void Preload(NForm nForm)
        {
            RoutedEventHandler loaded = null;
            loaded = (s, e) =>
            {
                Loaded -= loaded;
                int index = 0;
                foreach (UIElement child in Children)
                {
                    Section section = child as Section;
                    if (section == null || index >= nForm.Sections.Count)
                    {
                        continue;
                    }
                    section.IsPreloading = true;
                    try
                    {
                        section.SectionExpander.IsExpanded = nForm.Sections[index++].Expanded;
                    }
                    finally
                    {
                        section.IsPreloading = false;
                    }
                }
            };
            Loaded += loaded;
        }
    }
}
