using System;
using System.Windows;

namespace IxteTia
{
    /// <summary>
    /// The splash screen shown while the desktop starts; it is closed once, when the first
    /// window is loaded or an error dialog is shown.
    /// </summary>
    public static class ScreenSplasher
    {
        public static SplashScreen Splash { get; set; }

        public static void ShowSplash()
        {
            Splash?.Show(false, true);
        }

        public static void CloseSplash()
        {
            SplashScreen splash = Splash;
            Splash = null;
            splash?.Close(TimeSpan.Zero);
        }

        /// <summary>
        /// Closes the splash screen when the window it is attached to is loaded.
        /// </summary>
        public static readonly RoutedEventHandler CloseHandler = (s, e) => CloseSplash();
    }
}
