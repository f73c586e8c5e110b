/*
 * Abstract base for selectable buttons, holding text, selected state and a big-button flag; only
 * subclasses can construct it.
 */
using System;

namespace Rennetor.NData {
    public abstract class NStateButton : NWidget {
        public String Text { get; set; }
        public bool Selected { get; set; }
        public bool BigButton { get; set; }

        protected NStateButton() {
        }
    }
}
