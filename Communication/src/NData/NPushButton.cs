/*
 * Describes a push button: its text, icon, a type string, display flags, width, and a flag for a
 * cancel-progress button. The constructor sets Type to "NORMAL" and Width to -1, and the flags
 * start false.
 */
using System;

namespace Rennetor.NData {
    public class NPushButton : NWidget {
        public String Text { get; set; }
        public String Icon { get; set; }
        public String Type { get; set; }
        public bool BigButton { get; set; }
        public bool LinkButton { get; set; }
        public bool ShowExpressionTree { get; set; }
        public bool ShowExpressionTreeFilter { get; set; }
        public bool FilterMatchAnySubstring { get; set; }
        public bool AttachedLabelText { get; set; }
        public int Width { get; set; }
        public bool IsCancelCsProgressButton { get; set; }

        public NPushButton() {
            Type = "NORMAL";
            Width = -1;
            IsCancelCsProgressButton = false;
        }
    }
}
