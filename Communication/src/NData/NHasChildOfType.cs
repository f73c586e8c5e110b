/*
 * Request that names a client directory and a list of extensions to look for among its children.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NHasChildOfType : NFileTransfer
    {
        /// <summary>
        /// Path to the containing directory.
        /// </summary>
        public string ClientPath { get; set; }

        public List<string> Extensions { get; set; }

        public NHasChildOfType()
        {
            // Extensions is an empty list after construction, never null.
            Extensions = new List<string>();
        }
    }
}
