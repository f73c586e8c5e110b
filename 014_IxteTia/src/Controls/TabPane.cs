using System.Windows.Controls;

namespace IxteTia.Controls
{
    /// <summary>
    /// A server tabbed pane.
    /// </summary>
    public class TabPane : TabControl
    {
    }

    /// <summary>
    /// A tabbed pane whose tabs are all built when it is shown, not when they are first selected.
    /// </summary>
    public class PreloadedTabControl : TabPane
    {
        public void PreloadTabs()
        {
            int selected = SelectedIndex;
            for (int i = 0; i < Items.Count; i++)
            {
                SelectedIndex = i;
                UpdateLayout();
            }
            SelectedIndex = selected;
        }
    }
}
