/*
 * Each of the four setters stores or clears one of two nullable progress values and then calls
 * Update, which reads the containing window's TaskbarItemInfo and writes a state and a value from
 * whichever value is set. A null field means that progress is hidden.
 */
using System;
using System.Windows.Shell;
using MineLia.Controls;

namespace IxteTia.ControlsImpl
{
    /// <summary>
    /// Shows the progress on the window's task bar button: the primary progress wins over the
    /// secondary one while both are set.
    /// </summary>
    public class TaskBarProgress : ITaskBarProgress
    {
        private readonly MainWindowView view;
        private double? primary;
        private double? secondary;

        public TaskBarProgress(MainWindowView view)
        {
            this.view = view;
        }

        public void SetPrimaryProgress(Double work) { primary = work; Update(); }

        public void SetSecondaryProgress(Double work) { secondary = work; Update(); }

        public void HidePrimaryProgress() { primary = null; Update(); }

        public void HideSecondaryProgress() { secondary = null; Update(); }

        private void Update()
        {
            // With no window or no TaskbarItemInfo nothing is shown, but the stored values stay
            // and are shown by the next setter call that finds one.
            TaskbarItemInfo info = view.ContainingWindow == null ? null : view.ContainingWindow.TaskbarItemInfo;
            if (info == null)
            {
                return;
            }
            // Example: primary null and secondary 0.4 give state Normal and value 0.4; both null
            // give state None and value 0.
            double? work = primary ?? secondary;
            info.ProgressState = work == null ? TaskbarItemProgressState.None : TaskbarItemProgressState.Normal;
            info.ProgressValue = work ?? 0;
        }
    }
}
