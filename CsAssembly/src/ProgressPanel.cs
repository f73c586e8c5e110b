using System.Windows.Controls;

namespace IxteTia
{
    /// <summary>
    /// The content of the progress view: the panel the view shows, holding the progress details.
    /// </summary>
    public class ProgressPanel : UserControl
    {
        public ProgressPanel()
        {
            ProgressView = new ProgressView();
            MainPanel = new Grid();
            MainPanel.Children.Add(ProgressView);
            Content = MainPanel;
        }

        public Grid MainPanel { get; private set; }

        public ProgressView ProgressView { get; private set; }
    }
}
