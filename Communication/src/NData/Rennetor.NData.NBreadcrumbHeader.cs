/*
 * Header data made up of a text, a toolbar menu and breadcrumb strings.
 */
namespace Rennetor.NData {
    public class NBreadcrumbHeader {
        public string Text{ get; set; }
        public NMenu ToolBar{get;set;}
        public string[] Breadcrumbs{ get; set; }
    }
}
