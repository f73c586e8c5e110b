namespace RallaVik
{
    // Messages that can be passed over inter-process Local Renderer Channel
    public interface ILocalRendererMessage
    {
        /// <summary>
        /// Tells the receiver which kind of message this is.
        /// </summary>
        LocalRendererMessageType LocalRendererMessageType { get; set; }
    }
}
