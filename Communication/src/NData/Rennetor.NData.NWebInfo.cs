/*
 * A list of URI strings that starts empty.
 */
using System.Collections.Generic;
namespace Rennetor.NData
{
    public class NWebInfo{
        public List<string> UriStrings{get;set;}
        public NWebInfo(){
            UriStrings = new List<string>();
        }
    }
}
