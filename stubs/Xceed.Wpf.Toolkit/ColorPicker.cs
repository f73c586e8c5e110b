// Stand-in for the Xceed WPF toolkit's ColorPicker and ColorItem (the toolkit is not served):
// a plain control that keeps its selected colour and its palettes and raises SelectedColorChanged.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    public class ColorItem
    {
        public ColorItem(Color color, string name)
        {
            Color = color;
            Name = name;
        }

        public Color Color { get; set; }
        public string Name { get; set; }
    }

    public class ColorPicker : Control
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, (d, e) => ((ColorPicker)d).RaiseEvent(
                new RoutedPropertyChangedEventArgs<Color>((Color)e.OldValue, (Color)e.NewValue, SelectedColorChangedEvent))));

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color>), typeof(ColorPicker));

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<Color> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        /// <summary>
        /// Both palettes start empty and both Show flags start false in this stub, whereas the
        /// toolkit's ColorPicker fills its available and standard palettes and shows both by
        /// default.
        /// </summary>
        public ObservableCollection<ColorItem> AvailableColors { get; set; } = new ObservableCollection<ColorItem>();
        public ObservableCollection<ColorItem> StandardColors { get; set; } = new ObservableCollection<ColorItem>();
        public string AvailableColorsHeader { get; set; }
        public string StandardColorsHeader { get; set; }
        public bool ShowAvailableColors { get; set; }
        public bool ShowStandardColors { get; set; }
        public bool IsOpen { get; set; }
    }
}
