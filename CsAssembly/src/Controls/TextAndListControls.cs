using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace IxteTia.Controls
{
    /// <summary>
    /// A text field that does not widen as text is typed: it takes the width the layout gives it
    /// (its own Width or MinWidth where set), and the text scrolls inside.
    /// </summary>
    public class NonGrowingTextBox : UserControl
    {
        public NonGrowingTextBox()
        {
            TextField = new TextBox();
            Content = TextField;
        }

        public TextBox TextField { get; private set; }

        protected override Size MeasureOverride(Size constraint)
        {
            Size size = base.MeasureOverride(constraint);
            return new Size(0, size.Height);
        }
    }

    /// <summary>
    /// An item of a server list box: Name identifies it in the list, Tag is the value the server
    /// knows it by and Description what is shown.
    /// </summary>
    public class ListBoxModelItem : INotifyPropertyChanged
    {
        private string description;

        public ListBoxModelItem(string name, string tag, string description)
        {
            Name = name;
            Tag = tag;
            this.description = description;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }

        public string Tag { get; private set; }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Description"));
            }
        }
    }

    /// <summary>
    /// A list box whose whole selection can be set at once.
    /// </summary>
    public class MultiListBox : ListBox
    {
        public void SelectItems(IEnumerable items)
        {
            SetSelectedItems(items);
        }
    }

    /// <summary>
    /// The value a slider is bound to; a change is announced, which sends it to the server.
    /// </summary>
    public class SliderModel : INotifyPropertyChanged
    {
        private double value;

        public SliderModel(double value)
        {
            this.value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }
    }

    /// <summary>
    /// A server push button; after an expression completion menu it hands focus back to the field
    /// it was opened from (ReturnAddress).
    /// </summary>
    public class PushButton : Button
    {
        public bool ReturnAfterCompletion { get; set; }

        public FrameworkElement ReturnAddress { get; set; }
    }

    /// <summary>
    /// A divider line, with a caption in front when Text is set.
    /// </summary>
    public class Divider : UserControl
    {
        private readonly TextBlock caption = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 4, 0) };

        public Divider()
        {
            var panel = new DockPanel();
            DockPanel.SetDock(caption, Dock.Left);
            panel.Children.Add(caption);
            panel.Children.Add(new Separator { VerticalAlignment = VerticalAlignment.Center });
            Content = panel;
            Text = null;
        }

        public string Text
        {
            get { return caption.Text; }
            set
            {
                caption.Text = value;
                caption.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
            }
        }
    }

    /// <summary>
    /// A link that opens its URL with the program the system uses for it.
    /// </summary>
    public class CsHyperlink : TextBlock
    {
        private readonly Hyperlink link = new Hyperlink();

        public CsHyperlink(string text, string url)
        {
            Inlines.Add(link);
            LinkText = text;
            URL = url;
            link.Click += (s, e) =>
            {
                if (!string.IsNullOrEmpty(URL))
                {
                    Process.Start(URL);
                }
            };
        }

        public string URL { get; set; }

        public string LinkText
        {
            get { return new TextRange(link.ContentStart, link.ContentEnd).Text; }
            set
            {
                link.Inlines.Clear();
                link.Inlines.Add(new Run(value ?? ""));
            }
        }
    }
}
