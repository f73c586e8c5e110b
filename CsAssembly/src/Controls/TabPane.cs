using System.Windows.Controls;

namespace IxteTia.Controls
{
    /// <summary>
    /// A server tabbed pane. While semi-blocked a tab the user selects is selected back
    /// (ResetSemiBlocked marks that reselection); a selection the server makes is let through
    /// (ProcessingChangeFromServer).
    /// </summary>
    public class TabPane : TabControl
    {
        public bool SemiBlocked { get; set; }

        public bool ResetSemiBlocked { get; set; }

        public bool ProcessingChangeFromServer { get; set; }

        /// <summary>
        /// True while the tabs are selected one by one to build them; those selections are not
        /// the user's.
        /// </summary>
        public bool SelectingDuringPreload { get; protected set; }
    }

    /// <summary>
    /// A tabbed pane whose tabs are all built when it is shown, not when they are first selected.
    /// </summary>
    public class PreloadedTabControl : TabPane
    {
        public void PreloadTabs()
        {
            SelectingDuringPreload = true;
            try
            {
                int selected = SelectedIndex;
                for (int i = 0; i < Items.Count; i++)
                {
                    SelectedIndex = i;
                    UpdateLayout();
                }
                SelectedIndex = selected;
            }
            finally
            {
                SelectingDuringPreload = false;
            }
        }
    }
}
