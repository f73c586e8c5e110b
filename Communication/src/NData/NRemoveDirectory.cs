namespace Rennetor.NData
{
    /// <summary>
    /// NRemoveDirectory
    /// Side effects: Concurrent changes on netdrive may occur.
    /// Returns: NVoidResult or NException
    /// </summary>
    public class NRemoveDirectory : NFileTransfer
    {
        /// <summary>
        /// The directory to remove.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// The server answers with NVoidResult or NException.
        /// </summary>
        public NRemoveDirectory() { }
    }
}
