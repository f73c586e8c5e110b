/*
 * Fixed-layout container with a title, size, scroll flags and four margins.
 */
namespace Rennetor.NData {
    public class NFixedPanel : NAbstractContainer {

        public string Title { get; set; }

        public int Height { get; set; }
        public int Width { get; set; }

        public bool HorizontallyScrollable { get; set; }
        public bool VerticallyScrollable { get; set; }

        public int MarginLeft { get; set; }
        public int MarginTop { get; set; }
        public int MarginRight { get; set; }
        public int MarginBottom { get; set; }

        public NFixedPanel() {
            HorizontallyScrollable = false;
            VerticallyScrollable = false;
            // Height and Width start at -1 rather than 0, all margins start at 0, and both scroll
            // flags start off.
            Height = -1;
            Width = -1;
            MarginBottom = 0;
            MarginLeft = 0;
            MarginTop = 0;
            MarginRight = 0;
        }
    }
}
