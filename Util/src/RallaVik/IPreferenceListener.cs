namespace RallaVik
{
    // Interface to a wrapper which manages preferences.
    public interface IPreferenceListener
    {
        /// <summary>
        /// Called with the preference name and its new value.
        /// </summary>
        void PreferenceChange(string pref, string newValue);
    }
}
