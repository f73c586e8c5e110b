namespace Rennetor.NData
{
    public class NCreateTempFile : NFileTransfer
    {
        /// <summary>
        /// The extension of the temp file (dot should be included).
        /// </summary>
        public string Ext { get; set; }

        /// <summary>
        /// Whether or not a named temp file should be created.
        /// This flag is used when such a file is to be used to
        /// display text, for example log files.
        /// </summary>
        public bool Named { get; set; }

        /// <summary>
        /// Setting Named to false only restates the bool default.
        /// </summary>
        public NCreateTempFile()
        {
            Named = false;
        }
    }
}
