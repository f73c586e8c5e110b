namespace Rennetor.NData
{
    /// <summary>
    /// NGetArchiveEntry
    /// Side effects: none
    /// Returns: NStringResult or NException
    /// </summary>
    public class NGetArchiveEntry : NFileTransfer
    {
        /// <summary>
        /// Path of the containing archive on the client.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// Path of the containing entry on the client.
        /// </summary>
        public string EntryPath { get; set; }

        /// <summary>
        /// Path of the resulting file on the server.
        /// </summary>
        public string ServerPath { get; set; }

        /// <summary>
        /// All three paths start null.
        /// </summary>
        public NGetArchiveEntry() { }
    }
}
