/*
 * Reports a section that was added, along with view, container and form tags; Tags starts as an
 * empty list.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
	public class NSectionAdded {
        public List<string> Tags{get;set;}
        public NSection Section{get;set;}
        public string ViewTag{get;set;}
        public string ViewContainer{get;set;}
        public string FormTag{get;set;}        
        public NSectionAdded(){
            this.Tags = new List<string>();
        }
    }
}
