/*
 * An embedded web browser widget with a location, a URL or page content, cookies, callback
 * function names and a size. Cookie and CallbackFunctions start empty, and Width and Height start
 * at -1, as they do in NTabbedPane and NEquationLabel.
 */
using System.Collections.Generic;
namespace Rennetor.NData
{
    public class NWebBrowser : NWidget{
        public string Location{get;set;}
        public string UrlString{get;set;}
        public string Page {get;set;}
        public List<string> Cookie{get;set;}
        public List<string> CallbackFunctions{get;set;}
        public bool HasBrowserListener {get;set;}
        public int Width { get; set; }
        public int Height { get; set; }
        public bool AllowWpfAirspaceHack { get; set; }
        public NWebBrowser():base(){
            Cookie = new List<string>();
            CallbackFunctions = new List<string>();
            Width = -1;
            Height = -1;
        }
    }
}
