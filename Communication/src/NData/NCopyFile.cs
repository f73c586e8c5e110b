namespace Rennetor.NData
{
    public class NCopyFile : NFileTransfer
    {

        /// <summary>
        /// The soure of the file to copy.
        /// </summary>
        public string FromPath { get; set; }

        /// <summary>
        /// The destination for the file copy.
        /// </summary>
        public string ToPath { get; set; }
        
        /// <summary>
        /// Both paths start null.
        /// </summary>
        public NCopyFile() { }
    }
}
