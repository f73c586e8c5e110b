/*
 * AddPreferenceListener registers this object with the Preferences singleton for two keys, and
 * RemovePreferenceListener unregisters it for the same keys. PreferenceChange receives a key and
 * its new value as a string and queues the matching ribbon update on the window's dispatcher.
 */
using System;
using IxteTia.ControlsImpl;
using RallaVik;

namespace IxteTia
{
    /// <summary>
    /// Applies the desktop's own preferences to a main window when the server changes them: the
    /// ribbon's minimized state and the quick access tool bar's place.
    /// </summary>
    public class DesktopPreferencesListener : IPreferenceListener
    {
        private const string MINIMIZE_RIBBON = "general.custom.minimizeribbon";
        private const string QUICK_ACCESS_ABOVE = "general.custom.quickaccessabove";
        /// <summary>
        /// Both the register and the unregister loops go over this one array, so a key added here
        /// is also removed again.
        /// </summary>
        private static readonly string[] preferences = { MINIMIZE_RIBBON, QUICK_ACCESS_ABOVE };

        private readonly MainWindow mainWindow;

        public DesktopPreferencesListener(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
        }

        public void AddPreferenceListener()
        {
            foreach (string preference in preferences)
            {
                Preferences.GetInstance().AddPreferenceListener(preference, this);
            }
        }

        public void RemovePreferenceListener()
        {
            foreach (string preference in preferences)
            {
                Preferences.GetInstance().RemovePreferenceListener(preference, this);
            }
        }

        public void PreferenceChange(string pref, string newValue)
        {
            MainWindowView view = mainWindow.MainView as MainWindowView;
            // A change that arrives while the main view is not a MainWindowView, or has no ribbon
            // manager yet, is dropped and is not replayed later.
            if (view == null || view.RibbonManager == null)
            {
                return;
            }
            // Only the exact string "on" counts as on; any other value, null included, means off.
            bool on = "on".Equals(newValue);
            // BeginInvoke queues the work, so the ribbon is changed on the window's dispatcher
            // thread after this method has returned.
            mainWindow.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (MINIMIZE_RIBBON.Equals(pref))
                {
                    view.RibbonManager.MuteMinimizeListener(true);
                    // The ribbon also stays minimized while no tab is open, even when the
                    // preference is off; the listener is muted only around this one assignment.
                    view.Ribbon.IsMinimized = on || !view.RibbonManager.HasOpenTabs;
                    view.RibbonManager.MuteMinimizeListener(false);
                }
                else if (QUICK_ACCESS_ABOVE.Equals(pref))
                {
                    view.RibbonManager.UpdateQuickAccessPosition(on);
                }
            }));
        }
    }
}
