/*
 * Creates an IRendererEvent for a given integer event type code.
 */
namespace Rennetor.NData {
    public interface IRendererEventFactory {

        IRendererEvent createEvent(int eventType);
    }
}
