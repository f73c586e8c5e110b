/*
 * Describes a form built from sections, with a toolbar, title, and scroll and sizing settings. The
 * constructor gives an empty Sections list, -1 for Width and Height, and "NONE" for Preload, while
 * ToolBar and Title stay null.
 */
using System;
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NForm : NWidget {
        public List<NSection> Sections { get; set; }
        public bool HorizontallyScrollable { get; set; }
        public bool VerticallyScrollable { get; set; }
        public NMenu ToolBar { get; set; }
        public String Title { get; set; }
        public bool HideAllEmptyExpanders { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Preload { get; set; }
        public NForm() {
            Sections = new List<NSection>();
            Width = -1;
            Height = -1;
            Preload = "NONE";
        }
    }
}
