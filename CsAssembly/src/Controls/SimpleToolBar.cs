using System.Windows;
using System.Windows.Controls;

namespace IxteTia.Controls
{
    /// <summary>
    /// The desktop's tool bars (the main tool bar and the views', forms' and sections' tool bars):
    /// a row, or column, of buttons and separators.
    /// </summary>
    public class SimpleToolBar : ContentControl
    {
        public SimpleToolBar()
        {
            ToolBarPanel = new StackPanel { Orientation = Orientation.Horizontal };
            Content = ToolBarPanel;
            Focusable = false;
        }

        public StackPanel ToolBarPanel { get; private set; }

        public Orientation Orientation
        {
            get { return ToolBarPanel.Orientation; }
            set { ToolBarPanel.Orientation = value; }
        }

        public void Add(UIElement element)
        {
            ToolBarPanel.Children.Add(element);
        }
    }
}
