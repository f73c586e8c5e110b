/*
 * Builds a button whose content is a horizontal panel holding a 16-pixel image and a text block.
 * Icon and Text read and write those two children directly, so the button keeps no copies of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxteTia.Controls
{
    /// <summary>
    /// A quick-access tool bar button: its icon, then its text when it has one.
    /// </summary>
    public class RibbonToolBarButton : Button
    {
        private readonly Image image = new Image { Width = 16, Height = 16 };
        private readonly TextBlock text = new TextBlock { Margin = new Thickness(2, 0, 0, 0) };

        public RibbonToolBarButton()
        {
            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(image);
            panel.Children.Add(text);
            Content = panel;
        }

        public ImageSource Icon
        {
            get { return image.Source; }
            // Setting a null icon collapses the image, so a button with only text leaves no empty
            // 16-pixel gap before it.
            set { image.Source = value; image.Visibility = value == null ? Visibility.Collapsed : Visibility.Visible; }
        }

        public string Text
        {
            get { return text.Text; }
            set { text.Text = value; }
        }
    }
}
