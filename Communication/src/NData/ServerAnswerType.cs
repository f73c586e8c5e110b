/*
 * Three server answer outcomes: conflict, locked or success.
 */
namespace Rennetor.NData {
    public enum ServerAnswerType {
        CONFLICT, LOCKED, SUCCESS
    }
}
