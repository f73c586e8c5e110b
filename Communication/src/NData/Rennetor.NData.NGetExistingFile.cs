/*
 * File transfer request for an existing file, with client and server paths, search settings and a
 * Local flag.
 */
using Util;

namespace Rennetor.NData
{
    public class NGetExistingFile: NFileTransfer{
        public string ClientPath{get;set;}
        public string ServerPath{get;set;}
        public string ModelDir{get;set;}
        public string SearchPath{get;set;}
        public bool Search {get;set;}
        public bool Local { get; set; }
    }
}
