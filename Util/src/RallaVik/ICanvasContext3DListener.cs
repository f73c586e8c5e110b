namespace RallaVik
{
    /*
     * A handler/listener for callbacks that happen in the Context3D
     */
    public interface ICanvasContext3DListener
    {
        /**
         * @param context3DMessage
         * 			Command that should be handled by the plugin.
         */
        void HandleContext3DMessage(IContext3DMessage context3DMessage);
    }
}
