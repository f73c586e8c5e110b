using System.Text;

namespace Rennetor.NData
{
    public class NAppendFile : NFileTransfer
    {
        /// <summary>
        /// Path to the file that should be appended to.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// Array of strings to append to the file.
        /// </summary>
        public string[] NewLines { get; set; }

        /// <summary>
        /// Shown here with no comment; it is a plain flag sent next to NewLines.
        /// </summary>
        public bool Append { get; set; }

        /// <summary>
        /// Kept as a string, not an Encoding object, so that it can go over the wire.
        /// </summary>
        public string Encoding { get; set; }

        public NAppendFile() {}
    }
}
