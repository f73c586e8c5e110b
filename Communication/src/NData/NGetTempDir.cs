using System;

namespace Rennetor.NData
{
    public class NGetTempDir : NFileTransfer
    {
        /// <summary>
        /// Whether or not a random temp directory should be created.
        /// This flag exists for backwards-compabibility reasons, and
        /// will only throw exceptions on the server for std Level 3 RENNETOR
        /// Multiphysics, where it will otherwise return "user.dir".
        /// </summary>
        public bool Random { get; set; }

        /// <summary>
        /// Setting Random to false only restates the bool default.
        /// </summary>
        public NGetTempDir()
        {
            Random = false;
        }
    }
}
