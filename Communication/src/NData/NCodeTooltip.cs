/*
 * Data holder carrying a single tooltip string for code.
 */
namespace Rennetor.NData {

    public class NCodeTooltip {
        public string Tooltip {
            get;
            set;
        }
    }
}
