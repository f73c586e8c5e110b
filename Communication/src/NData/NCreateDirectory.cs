namespace Rennetor.NData
{
    /// <summary>
    /// NCreateDirectory
    /// Side effects: Concurrent changes on netdrive may occur.
    /// Returns: NBooleanResult or NException
    /// </summary>
    public class NCreateDirectory : NFileTransfer
    {
        /// <summary>
        /// The path to the directory to create.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// The server answers with NBooleanResult or NException.
        /// </summary>
        public NCreateDirectory() { }
    }
}
