/*
 * Carries two help settings: a refresh-only flag and a window string to sync help with.
 */
namespace Rennetor.NData {
    public class NHelpInfo {

        public bool RefreshOnly { get; set; }
        public string SynchWithHelpInThisWindow { get; set; }
    }
}
