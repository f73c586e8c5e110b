/*
 * Editor-wide settings for brackets, breakpoints and folding, plus one NMethodEditorView per code
 * area; the list starts empty.
 */
using System.Collections.Generic;

namespace Rennetor.NData {

    public class NMethodEditor {

        public bool AutocompleteBrackets { get; set; }
        public bool BreakpointsEnabled { get; set; }
        public bool CodeFoldingEnabled { get; set; }

        public List<NMethodEditorView> CodeAreas { get; set; }

        public NMethodEditor() {
            CodeAreas = new List<NMethodEditorView>();
        }
    }
}
