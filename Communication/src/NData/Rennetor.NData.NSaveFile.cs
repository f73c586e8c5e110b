/*
 * File transfer request with client and server paths and an Append flag.
 */
using Util;

namespace Rennetor.NData {
    public class NSaveFile: NFileTransfer{
        public string ClientPath{get;set;}
        public string ServerPath{get;set;}
        public bool Append{get;set;}
    }
}
