/*
 * Reports expand and collapse of a Section's expander to the server as a
 * WidgetSectionChangeCommand carrying "True" or "False", using the WidgetPath held in the
 * section's Tag. Events during preloading are ignored, and a muted path changes only locally.
 * While the section is SemiBlocked, the user's toggle is undone by setting IsExpanded back.
 * ResetSemiBlocked is raised around that assignment so the opposite handler, if it receives the
 * resulting event, leaves the restored state alone; the finally block clears the flag even if the
 * setter throws.
 */
namespace IxteTia.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using Bridge;
    using Rennetor.Command;

    public class SectionExpandEventHandler
    {
        private string formTag;

        private string sectionTag;

        private MainWindow mainWindow;

        private Section section;

        public SectionExpandEventHandler(string formTag, string sectionTag, MainWindow mainWindow, Section section)
        {
            this.formTag = formTag;
            this.sectionTag = sectionTag;
            this.mainWindow = mainWindow;
            this.section = section;
        }

        public void HandleExpanded(object sender, RoutedEventArgs e)
        {
            // Nothing is sent or reverted while the section preloads.
            if (this.section.IsPreloading)
            {
                return;
            }

            if (!this.section.SemiBlocked)
            {
                WidgetPath wp = (WidgetPath)this.section.Tag;
                if (!wp.IsMute)
                {
                    WidgetSectionChangeCommand command = new WidgetSectionChangeCommand(this.mainWindow, this.formTag, wp.ViewTag, this.sectionTag, "True");
                    this.mainWindow.CommandManager.Run(command);
                }
            }
            else
            {
                // The flag stops a revert that is already running from starting another; while it
                // is up, HandleCollapsed also skips its own revert and sends nothing.
                if (!this.section.ResetSemiBlocked)
                {
                    this.section.ResetSemiBlocked = true;
                    try
                    {
                        this.section.SectionExpander.IsExpanded = false;
                    }
                    finally
                    {
                        this.section.ResetSemiBlocked = false;
                    }
                }
            }
        }

        public void HandleCollapsed(object sender, RoutedEventArgs e)
        {
            if (this.section.IsPreloading)
            {
                return;
            }

            if (!this.section.SemiBlocked)
            {
                WidgetPath wp = (WidgetPath)this.section.Tag;
                // A section that cannot collapse is reopened at once, and the collapse is not
                // sent to the server.
                if (!wp.SectionCollapsable)
                {
                    Expander ex = (Expander)sender;
                    ex.IsExpanded = true;
                    // Marking the event handled stops the collapse from routing any further.
                    e.Handled = true;
                    return;
                }

                if (!wp.IsMute)
                {
                    WidgetSectionChangeCommand command = new WidgetSectionChangeCommand(this.mainWindow, this.formTag, wp.ViewTag, this.sectionTag, "False");
                    this.mainWindow.CommandManager.Run(command);
                }
            }
            else
            {
                if (!this.section.ResetSemiBlocked)
                {
                    this.section.ResetSemiBlocked = true;
                    try
                    {
                        // Mirror of the revert in HandleExpanded: if HandleExpanded receives the
                        // reopening, the raised flag makes it do nothing.
                        this.section.SectionExpander.IsExpanded = true;
                    }
                    finally
                    {
                        this.section.ResetSemiBlocked = false;
                    }
                }
            }
        }
    }
}
