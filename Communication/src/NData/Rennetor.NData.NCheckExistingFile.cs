/*
 * File transfer request that names a client path, a model directory and a search path.
 */
using Util;

namespace Rennetor.NData {
    public class NCheckExistingFile : NFileTransfer {
        public string ClientPath { get; set; }
        public string ModelDir { get; set; }
        public string SearchPath { get; set; }
    }
}
