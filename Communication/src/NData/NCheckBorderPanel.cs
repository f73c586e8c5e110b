/*
 * A grid panel that also carries a checked state in IsChecked.
 */
namespace Rennetor.NData {
    public class NCheckBorderPanel : NGridPanel {
        public bool IsChecked { get; set; }
    }
}
