namespace Rennetor.NData
{
    /// <summary>
    /// Only the client path is sent.
    /// </summary>
    public class NGetImageDimensions : NFileTransfer
    {
        /// <summary>
        /// Path to the file on the client.
        /// </summary>
        public string ClientPath { get; set; }
    }
}
