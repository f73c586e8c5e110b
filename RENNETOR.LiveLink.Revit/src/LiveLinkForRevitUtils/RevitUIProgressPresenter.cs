/*
 * Reports progress by writing the message into the status bar of Revit's main window. The value
 * and the visibility are only stored. The main window handle is read once at construction, and the
 * status bar is looked up again on every message change.
 */
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using System;

namespace LiveLinkForRevitUtils
{
    public class RevitUIProgressPresenter : IProgressPresenter
    {
        private System.Windows.Visibility progressVisibility;
        /// <summary>
        /// Starts as an empty delegate, so it can be invoked before any caller assigns one.
        /// </summary>
        private Action onProgressChange = delegate {  };
        private string progressMessage = string.Empty;
        private IntPtr revitHandle;
        private IntPtr statusBarHandle;
        
        public RevitUIProgressPresenter()
        {
            // Read once, so the presenter stays tied to whatever main window the process has when
            // it is constructed.
            revitHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;            
        }

        private double progressValue;

        /// <summary>
        /// Only stored: setting it updates nothing on screen and does not call OnProgressChange.
        /// </summary>
        public double ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                progressValue = value;
            }
        }        

        public string ProgressMessage
        {
            get
            {
                return progressMessage;
            }

            set
            {
                progressMessage = value;
                // Searches the main window's direct children for the standard status bar control
                // class. When none is found, the message is kept but not shown.
                this.statusBarHandle = Win32.FindWindowEx(this.revitHandle, IntPtr.Zero, "msctls_statusbar32", "");
                if (this.statusBarHandle != IntPtr.Zero)
                {
                    Win32.SetWindowText(this.statusBarHandle, this.progressMessage);
                }
            }
        }

        public System.Windows.Visibility ProgressVisibility
        {
            get
            {
                return progressVisibility;
            }
            set
            {
                progressVisibility = value;
            }
        }

        public Action OnProgressChange
        {
            get
            {
                return onProgressChange;
            }
            set
            {
                onProgressChange = value;
            }
        }
    }
}
