/*
 * Callback that receives the IBridgeCommandManager whose connection was lost.
 */
namespace Rennetor.Communication {
    public interface ILostConnectionListener {
        void OnLostConnection(IBridgeCommandManager commandManager);
    }
}
