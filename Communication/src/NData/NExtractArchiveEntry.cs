namespace Rennetor.NData
{
    /// <summary>
    /// NExtractArchiveEntry
    /// Side effects: none
    /// Returns: NStringResult or NException
    /// </summary>
    public class NExtractArchiveEntry : NFileTransfer
    {
        /// <summary>
        /// The path to the archive.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// The path to the entry in the archive to extract.
        /// </summary>
        public string EntryPath { get; set; }

        /// <summary>
        /// The client path of the directory to extract to.
        /// </summary>
        public string ClientOutDir { get; set; }

        /// <summary>
        /// If this is true, the file will be copied also if
        /// it is readonly on the client.
        /// </summary>
        public bool ForceReplace { get; set; }

        /// <summary>
        /// Readonly client files are not replaced by default.
        /// </summary>
        public NExtractArchiveEntry() { ForceReplace = false; }
    }
}
