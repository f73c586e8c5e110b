using System.Collections.Generic;

namespace Rennetor.NData
{
    /// <summary>
    /// NListSubdirectories
    /// </summary>
    public class NListSubdirectories : NFileTransfer
    {
        /// <summary>
        /// Path of the containing directory.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// Levels of hierarchy to list.
        /// 1 for only direct children.
        /// </summary>
        public int Levels { get; set; }

        /// <summary>
        /// Whether to return the absolute paths of the subdirectories.
        /// </summary>
        public bool Absolute { get; set; }

        /// <summary>
        /// Library name.
        /// </summary>
        public string LibraryName { get; set; }

        /// <summary>
        /// Extensions considered valid.
        /// </summary>
        public List<string> Extensions { get; set; }

        /// <summary>
        /// Only Extensions is created; Levels defaults to 0.
        /// </summary>
        public NListSubdirectories() { Extensions = new List<string>(); }
    }
}
