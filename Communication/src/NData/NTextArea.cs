/*
 * Describes a multi-line text area, plus a styled variant that adds a style context string. The
 * constructor turns scrolling and the resizer off, sets MaxCharacters to -1 and TextAlignment to
 * 1. FontStyle is left at 0 rather than set to an inherited constant.
 */
using System;

namespace Rennetor.NData {
    public class NTextArea : NWidget {
        public String Text { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool LineWrap { get; set; }
        public bool Editable { get; set; }
        public bool ShowResizer { get; set; }
        public int FontStyle { get; set; }
        public bool HorizontalScroll { get; set; }
        public bool VerticalScroll { get; set; }
        public int MaxCharacters { get; set; }
        public int TextAlignment { get; set; }

        public NTextArea() {
            HorizontalScroll = false;
            VerticalScroll = false;
            ShowResizer = false;
            MaxCharacters = -1;
            TextAlignment = 1;
        }

        /// <summary>
        /// The same exact-equality font checks as in NLabel, so a FontStyle of 0 matches one of
        /// these three only if that constant is 0.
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

    public class NStyledTextArea : NTextArea
    {
        public String StyleContext { get; set; }
    }
}
