/*
 * A preference change given as two string arrays, Props and Values.
 */
namespace Rennetor.NData {
    public class NPreferenceChange {
        public string[] Props{ get; set; }

        public string[] Values{ get; set; }
    }
}
