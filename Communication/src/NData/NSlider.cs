/*
 * Extends NProgressBar with a minimum and a maximum value, both 0 until set.
 */
namespace Rennetor.NData {
    public class NSlider : NProgressBar {
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
    }
}
