namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// What a CAD add-in's preference handler shares: setting one of the desktop's preferences.
    /// </summary>
    public class PreferenceHandlerBase
    {
        /// <summary>
        /// The desktop keeps a preference by name and value; the kind (e.g. "BooleanProp") names how
        /// the value reads and is not sent.
        /// </summary>
        protected void SetPreference(string preferenceName, string preferenceKind, string preferenceValue)
        {
            CsCommands.SetPreference(preferenceName, preferenceValue);
        }
    }
}
