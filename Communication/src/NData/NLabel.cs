/*
 * Describes a text label with an optional icon, font style and size. Width and Height start at -1,
 * and FontStyle starts at the inherited NORMAL_FONT constant.
 */
using System;

namespace Rennetor.NData {
    public class NLabel : NWidget {
        public String Text { get; set; }
        public int FontStyle { get; set; }
        public int FontSize { get; set; }
        public String Icon { get; set; }
        public bool StretchIcon { get; set; }
        public bool NoPaddingAroundIcon { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public NLabel() {
            Width = -1;
            Height = -1;
            FontStyle = NORMAL_FONT;
        }

        /// <summary>
        /// Each of these three tests is an exact equality against one inherited constant, not a bit
        /// test, so a FontStyle counts as bold only if it equals BOLD_FONT exactly.
        /// </summary>
        public bool isBold() {
            return FontStyle == BOLD_FONT;
        }

        public bool isItalic() {
            return FontStyle == ITALIC_FONT;
        }

        public bool isMonoSpace() {
            return FontStyle == MONOSPACE_FONT;
        }
    }
}
