using System;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    // This class describes the state of a FileNameControl instance.
    public class FileNameControlState
    {
        // Text to display on a FileNameControl.
        public string Text { get; set; }
        // Contents of the screentip that is displayed when the user
        // hovers the mouse over a FileNameControl.
        public string ScreenTip { get; set; }
        // Contents of the supertip of a FileNameControl.
        public string SuperTip { get; set; }

        public FileNameControlState()
        {
            // Reusing Reset means a new state starts with all three strings empty, not null.
            this.Reset();
        }

        /// <summary>
        /// Clears all three back to empty, as on construction.
        /// </summary>
        public void Reset()
        {
            this.Text = String.Empty;
            this.ScreenTip = String.Empty;
            this.SuperTip = String.Empty;
        }
    }
}
