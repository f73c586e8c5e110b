/*
 * Widget data giving a position, stacking order and tab order for fixed layout.
 */
namespace Rennetor.NData {

    public class NFixedLayoutInfo : NWidget {

        public int X { get; set; }
        public int Y { get; set; }
        public int ZIndex { get; set; }
        public int TabIndex { get; set; }

    }
}
