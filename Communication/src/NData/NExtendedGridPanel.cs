/*
 * Grid panel whose constructor turns on explicit grid sizing; the scrolling and -1 size lines
 * repeat what NGridPanel already sets.
 */
namespace Rennetor.NData {

    public class NExtendedGridPanel : NGridPanel {

        public NExtendedGridPanel() {
            HorizontallyScrollable = false;
            VerticallyScrollable = false;
            Height = -1;
            Width = -1;
            ExplicitGridSizing = true;
        }
    }
}
