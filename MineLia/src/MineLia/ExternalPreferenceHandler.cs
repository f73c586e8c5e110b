namespace MineLia
{
    /// <summary>
    /// Sets and saves the desktop's preferences for the CAD host through bridge commands.
    /// </summary>
    public class ExternalPreferenceHandler
    {
        private IDesktopUtils desktopUtils;

        public ExternalPreferenceHandler(IDesktopUtils desktopUtils)
        {
            this.desktopUtils = desktopUtils;
        }

        public void SetPreference(string preferenceName, string preferenceValue)
        {
            desktopUtils.RunBridgeCommand("SetPreference",
                "Name", preferenceName,
                "Value", preferenceValue);
        }

        public void SavePreferences()
        {
            desktopUtils.RunBridgeCommand("SavePreferences", new string[0]);
        }
    }
}
