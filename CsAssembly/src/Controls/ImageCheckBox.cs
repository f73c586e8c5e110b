/*
 * Replaces the check box's template with a single Image showing CheckedIcon or UncheckedIcon. The
 * icon is chosen again whenever either icon property changes or the box is checked or unchecked.
 * When the icon for the current state is null, the template is reset so the normal check box look
 * returns. Setting only one icon therefore gives an image in one state and a plain box in the
 * other.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxteTia.Controls
{
    /// <summary>
    /// A check box drawn as an icon for each state where the icons are set (a table's check box
    /// cells); without icons it is a plain check box.
    /// </summary>
    public class ImageCheckBox : CheckBox
    {
        public static readonly DependencyProperty CheckedIconProperty = DependencyProperty.Register(
            "CheckedIcon", typeof(ImageSource), typeof(ImageCheckBox), new PropertyMetadata(null, (d, e) => ((ImageCheckBox)d).UpdateIcon()));

        public static readonly DependencyProperty UncheckedIconProperty = DependencyProperty.Register(
            "UncheckedIcon", typeof(ImageSource), typeof(ImageCheckBox), new PropertyMetadata(null, (d, e) => ((ImageCheckBox)d).UpdateIcon()));

        public ImageCheckBox()
        {
            Checked += (s, e) => UpdateIcon();
            Unchecked += (s, e) => UpdateIcon();
        }

        public ImageSource CheckedIcon
        {
            get { return (ImageSource)GetValue(CheckedIconProperty); }
            set { SetValue(CheckedIconProperty, value); }
        }

        public ImageSource UncheckedIcon
        {
            get { return (ImageSource)GetValue(UncheckedIconProperty); }
            set { SetValue(UncheckedIconProperty, value); }
        }

        private void UpdateIcon()
        {
            // IsChecked is a nullable bool, so the indeterminate state (null) takes the same
            // branch as unchecked and shows UncheckedIcon.
            ImageSource icon = IsChecked == true ? CheckedIcon : UncheckedIcon;
            if (icon == null)
            {
                // ClearValue rather than assigning null lets the style or default template apply
                // again.
                ClearValue(TemplateProperty);
                return;
            }
            var image = new FrameworkElementFactory(typeof(Image));
            image.SetValue(Image.SourceProperty, icon);
            image.SetValue(Image.StretchProperty, Stretch.None);
            // The template holds only the image, with Stretch.None so the icon keeps its own pixel
            // size; the box's Content is not shown while an icon is in use.
            Template = new ControlTemplate(typeof(ImageCheckBox)) { VisualTree = image };
        }
    }
}
