/*
 * Holds the preferences to save as a single string array.
 */
namespace Rennetor.NData {
    public class NSavePreferences {
        public string[] Prefs{ get; set; }
    }
}
