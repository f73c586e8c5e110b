namespace Rennetor.NData
{
    /// <summary>
    /// NRemoveFile
    /// Side effects: Concurrent changes on netdrive may occur.
    /// Returns: NVoidResult or NException
    /// </summary>
    public class NRemoveFile : NFileTransfer
    {
        /// <summary>
        /// The file or directory to remove.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// The server answers with NVoidResult or NException.
        /// </summary>
        public NRemoveFile() { }
    }
}
