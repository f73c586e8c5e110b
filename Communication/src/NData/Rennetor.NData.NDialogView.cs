/*
 * A dialog whose content is a view, held in View.
 */
namespace Rennetor.NData {
    public class NDialogView : NDialog {
        public NView View { get; set; }
    }
}
