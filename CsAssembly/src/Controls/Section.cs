using System.Windows;
using System.Windows.Controls;

namespace IxteTia.Controls
{
    /// <summary>
    /// A form section: an expander whose header holds the section's title and tool bar and whose
    /// content is the section's widget grid.
    /// </summary>
    public class Section : UserControl
    {
        private readonly MainWindow mainWindow;

        public Section(StackPanel parentPanel, MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
            ParentPanel = parentPanel;
            SectionLabel = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            SectionHead = new DockPanel();
            SectionHead.Children.Add(SectionLabel);
            SectionGrid = new Grid();
            SectionExpander = new Expander { Header = SectionHead, Content = SectionGrid };
            Content = SectionExpander;
        }

        public StackPanel ParentPanel { get; private set; }

        public Expander SectionExpander { get; private set; }

        public DockPanel SectionHead { get; private set; }

        public TextBlock SectionLabel { get; private set; }

        public Grid SectionGrid { get; private set; }

        public SimpleToolBar ToolBar { get; private set; }

        /// <summary>
        /// True while a preloaded form opens its sections; the expand handlers report nothing then.
        /// </summary>
        public bool IsPreloading { get; set; }

        /// <summary>
        /// A semi-blocked section cannot be expanded by the user.
        /// </summary>
        public bool SemiBlocked { get; set; }

        public bool ResetSemiBlocked { get; set; }

        public void SetToolBar(SimpleToolBar toolBar)
        {
            if (ToolBar != null)
            {
                SectionHead.Children.Remove(ToolBar);
            }
            ToolBar = toolBar;
            DockPanel.SetDock(toolBar, Dock.Right);
            SectionHead.Children.Insert(0, toolBar);
        }
    }
}
