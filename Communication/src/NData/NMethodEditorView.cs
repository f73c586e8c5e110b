/*
 * State for one code view: its view and widget tags, text changes, debug stop line and method
 * state. TextChanges starts empty.
 */
using System.Collections.Generic;

namespace Rennetor.NData {

    public class NMethodEditorView {

        public string ViewTag { get; set; }
        public string WidgetTag { get; set; }

        public List<NMethodEditorTextChange> TextChanges { get; set; }

        public int DebugStopLine { get; set;}

        public NMethodState MethodState { get; set; }

        public NMethodEditorView() {
            TextChanges = new List<NMethodEditorTextChange>();
        }
    }
}
