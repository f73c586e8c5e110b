/*
 * A state button that adds an icon name to the inherited text and selection.
 */
using System;

namespace Rennetor.NData {
    public class NRadioButton : NStateButton {
        public String Icon { get; set; }
    }
}
