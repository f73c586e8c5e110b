using System.Windows.Controls;

namespace IxteTia.Controls
{
    /// <summary>
    /// The header of a view with panes: a title and a bar with the back and forth buttons and the
    /// breadcrumbs of the panes the user came through.
    /// </summary>
    public class BreadcrumbHeader : StackPanel
    {
        public BreadcrumbHeader()
        {
            Text = new Label();
            BreadcrumbBar = new BreadcrumbBar();
            Children.Add(Text);
            Children.Add(BreadcrumbBar);
        }

        public Label Text { get; private set; }

        public BreadcrumbBar BreadcrumbBar { get; private set; }
    }

    public class BreadcrumbBar : DockPanel
    {
        public BreadcrumbBar()
        {
            BackAndForths = new StackPanel { Orientation = Orientation.Horizontal };
            Breadcrumbs = new StackPanel { Orientation = Orientation.Horizontal };
            SetDock(BackAndForths, Dock.Left);
            Children.Add(BackAndForths);
            Children.Add(Breadcrumbs);
        }

        public StackPanel BackAndForths { get; private set; }

        public StackPanel Breadcrumbs { get; private set; }
    }
}
