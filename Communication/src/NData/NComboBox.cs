/*
 * Describes a combo box: its values, their descriptions, the selected value, whether it is
 * editable and its width. Both lists start empty, and Width starts at -1 instead of 0.
 */
using System;
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NComboBox : NWidget {
        public String Selected { get; set; }
        public List<String> Values { get; set; }
        public List<String> Descriptions { get; set; }
        public bool IsEditable { get; set; }
        public int Width { get; set; }
        public NComboBox() {
            Values = new List<string>();
            Descriptions = new List<string>();
            Width = -1;
        }
    }
}
