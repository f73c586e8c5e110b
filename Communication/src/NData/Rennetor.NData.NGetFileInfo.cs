/*
 * File transfer request about a client path and a child path.
 */
using Util;

namespace Rennetor.NData {
    public class NGetFileInfo: NFileTransfer{
        public string ClientPath{get;set;}
        public string ChildPath { get; set; }
    }
}
