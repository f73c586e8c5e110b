/*
 * A separate progress window that the user cannot close. Once loaded, it strips the title-bar
 * system menu through Win32 style bits, and OnClosing cancels every close unless AllowClose is
 * set. The constructor registers two progress bar and message pairs with the main window as levels
 * 0 and 1. SetShownRennetorProgressLevels switches between one general bar and one or two level
 * bars. Cancel sends a ProgressCommand that cancels at level -1.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using Rennetor.NData;
using Rennetor.Command;
using MineLia.Controls;
using IxteTia.Controls;
using IxteTia.Bridge;

namespace IxteTia
{
    public partial class ProgressWindow : Window, System.Windows.Markup.IComponentConnector
    {
        private readonly MainWindow mainWindow;

        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x00080000; //window menu button

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// The native handle exists by Loaded; clearing WS_SYSMENU removes the system menu and with
        /// it the title bar's close button.
        /// </summary>
        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            var value = GetWindowLong(hwnd, GWL_STYLE);
            SetWindowLong(hwnd, GWL_STYLE, (int)(value & ~WS_SYSMENU));
        }

        /// <summary>
        /// Code that wants to close the window must set this to true first, or OnClosing cancels
        /// the close.
        /// </summary>
        public bool AllowClose
        {
            get;
            set;
        }

        public ProgressTarget CurrentTarget
        {
            get;
            set;
        }

        public ProgressWindow(MainWindow mainWindow)
        {
            this.InitializeComponent();

            this.Icon = WidgetUtil.GetImageSource("rennetor_small.png");

            this.AllowClose = false;
            this.ShowInTaskbar = false;
            this.mainWindow = mainWindow;

            // The second argument is the level index each bar and message pair listens to:
            // Progress1 gets 0 and Progress2 gets 1.
            mainWindow.AddCsProglevelListener(this.Progress1, 0, this.Message1);
            mainWindow.AddCsProglevelListener(this.Progress2, 1, this.Message2);
            this.Loaded += new RoutedEventHandler(Window_Loaded);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // When closing is not allowed, Closing subscribers still run through base, and then
            // Cancel is forced to true whatever they set.
            if (!AllowClose)
            {
                base.OnClosing(e);
                e.Cancel = true;
            }
        }

        void CancelClick(object sender, RoutedEventArgs e)
        {
            // Here cancel is true and level is -1, unlike the per-row stop buttons, which send
            // false with a row index.
            this.mainWindow.CommandManager.Run(new ProgressCommand(this.mainWindow, true, -1, false));
        }

        public void SetShownRennetorProgressLevels(int levels)
        {
            // Level 0 shows only the general Progress and Message, 1 shows the first level pair,
            // and 2 shows both pairs. Unused controls are Hidden, so the layout keeps their space,
            // and any other count throws.
            if (levels == 0)
            {
                this.Progress2.Visibility = Visibility.Hidden;
                this.Message2.Visibility = Visibility.Hidden;
                this.Progress1.Visibility = Visibility.Hidden;
                this.Message1.Visibility = Visibility.Hidden;
                this.Progress.Visibility = Visibility.Visible;
                this.Message.Visibility = Visibility.Visible;
            }
            else if (levels == 1)
            {
                this.Progress2.Visibility = Visibility.Hidden;
                this.Message2.Visibility = Visibility.Hidden;
                this.Progress1.Visibility = Visibility.Visible;
                this.Message1.Visibility = Visibility.Visible;
                this.Progress.Visibility = Visibility.Hidden;
                this.Message.Visibility = Visibility.Hidden;
            }
            else if (levels == 2)
            {
                this.Progress2.Visibility = Visibility.Visible;
                this.Message2.Visibility = Visibility.Visible;
                this.Progress1.Visibility = Visibility.Visible;
                this.Message1.Visibility = Visibility.Visible;
                this.Progress.Visibility = Visibility.Hidden;
                this.Message.Visibility = Visibility.Hidden;
            }
            else
            {
                throw new ArgumentException("Only two levels implemented");
            }
        }
    }
}
