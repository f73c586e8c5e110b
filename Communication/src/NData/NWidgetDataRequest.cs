/*
 * Asks for the data of widgets named by tag, scoped by desktop, view and parent grid tags; the tag
 * list starts empty.
 */
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NWidgetDataRequest {
        public string DesktopTag { get; set; }
        public string ViewTag { get; set; }
        public string ParentGridTag { get; set; }

        public List<string> WidgetTags { get; set; }

        public NWidgetDataRequest() {
            WidgetTags = new List<string>();
        }
    }
}
