namespace RallaVik
{
    // Wrapper around an inter-process Local Renderer Comm Channel
    public interface ILocalRendererMessageHandler
    {
        ILocalRendererMessage GetNextLocalRendererMessage();
        void HandleLocalRendererMessage(ILocalRendererMessage message);
        /// <summary>
        /// Listeners are keyed by target axis; registering the same axis again depends on the
        /// implementation.
        /// </summary>
        void RegisterContext3D(string targetAxis, ICanvasContext3DListener context3dListener);
        void DeregisterContext3D(string targetAxis);
    }
}
