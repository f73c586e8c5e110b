/*
 * One styled text run for NHTMLLabel: text, foreground and background NColor, and independent
 * boolean style flags.
 */
namespace Rennetor.NData {
    public class NHTMLTextFormat {
        public string Text { get; set; }
        public NColor Color { get; set; }
        public NColor BgColor { get; set; }
        public bool Sub { get; set; }
        public bool Sup { get; set; }
        public bool Italic { get; set; }
        public bool Bold { get; set; }
        public bool Center { get; set; }
        public bool Br { get; set; }
        public bool Symb { get; set; }

        /// <summary>
        /// Sets nothing, so every flag starts false and both colors start null.
        /// </summary>
        public NHTMLTextFormat()
        {
        }
    }
}
