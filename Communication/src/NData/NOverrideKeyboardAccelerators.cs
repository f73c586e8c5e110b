/*
 * Lists of keystrokes to override and to keep working while blocked, scoped by desktop and view
 * tags.
 */
using System.Collections.Generic;

namespace Rennetor.NData {

    public class NOverrideKeyboardAccelerators {
        public List<string> OverrideKeystrokes { get; set; }
        public List<string> WorksWhenBlockedKeystrokes { get; set; }
        public string DesktopTag { get; set; }
        public string ViewTag { get; set; }

        public NOverrideKeyboardAccelerators() {
            OverrideKeystrokes = new List<string>();
            WorksWhenBlockedKeystrokes =new List<string>();
            // The tags start as empty strings and both lists start empty, so none of them is null
            // at first.
            DesktopTag = "";
            ViewTag = "";
        }
    }
}
