/*
 * A menu item holding only an optional Text string.
 */
namespace Rennetor.NData {
    public class NMenuSeparator : NMenuItem {
        public string Text { get; set; }
    }
}
