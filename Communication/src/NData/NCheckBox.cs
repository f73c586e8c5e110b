/*
 * A state button with no members of its own; its text and selection come from NStateButton.
 */
namespace Rennetor.NData {
    public class NCheckBox : NStateButton {
    }
}
