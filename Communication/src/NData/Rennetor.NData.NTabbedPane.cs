/*
 * A tabbed pane widget with a list of tabs, a Selected value, a Preload flag and a size; Tabs
 * starts empty and Width and Height start at -1.
 */
using System.Collections.Generic;
namespace Rennetor.NData{
    public class NTabbedPane : NWidget{
        public string Selected{get;set;}
        public bool Preload{get;set;}
        public List<NTab> Tabs{get;set;}
        public int Width {get;set;}
        public int Height {get;set;}
        public NTabbedPane():base(){
            Tabs = new List<NTab>();
            Width = -1;
            Height = -1;
        }
    }
}
