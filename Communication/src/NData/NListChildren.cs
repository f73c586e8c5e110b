using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NListChildren : NFileTransfer
    {
        /// <summary>
        /// The path to the containing directory.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// True if the listing should contain directories.
        /// </summary>
        public bool ListDirs { get; set; }

        /// <summary>
        /// True if the listing should contain files.
        /// </summary>
        public bool ListFiles { get; set; }

        /// <summary>
        /// Server result, containing the file names in the current directory.
        /// </summary>
        public List<string> FileNames { get; set; }

        /// <summary>
        /// File extensions used to filter the listing; starts empty.
        /// </summary>
        public List<string> Extensions { get; set; }

        //Constructor
        public NListChildren()
        {
            // FileNames starts empty and is filled by the server result.
            FileNames = new List<string>();
            Extensions = new List<string>();
        }
    }
}
