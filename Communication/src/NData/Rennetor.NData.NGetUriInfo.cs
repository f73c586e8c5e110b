/*
 * File transfer request that carries a single client URI string.
 */
using Util;

namespace Rennetor.NData {
    public class NGetUriInfo: NFileTransfer{
        public string ClientUri {get; set;}
    }
}
