/*
 * Describes a divider with optional text and orientation flags; Size starts at -1 instead of 0.
 */
namespace Rennetor.NData {
    public class NDivider : NWidget {
        public string Text { get; set; }
        public bool IsVertical { get; set; }
        public bool ForceVerticalUserControl { get; set; }
        public int Size { get; set; }
        public NDivider() {
            Size = -1;
        }
    }
}
