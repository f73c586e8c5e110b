/*
 * Describes one form section with a tag, text, toolbar and content panel. It starts collapsible,
 * not expanded, and using the shared group size.
 */
using System;

namespace Rennetor.NData {
    public class NSection {
        public String Tag { get; set; }
        public String Text { get; set; }
        public bool Expanded { get; set; }
        public bool Collapsible { get; set; }
        public NMenu ToolBar { get; set; }
        public NAbstractContainer Panel { get; set; }
        public bool UseSharedGroupSize { get; set; }

        public NSection() {
            Collapsible = true;
            UseSharedGroupSize = true;
        }
    }
}
