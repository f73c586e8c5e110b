/*
 * One tab of a tabbed pane: its tag, title, content widget and flags for sharing group size.
 */
namespace Rennetor.NData {
    public class NTab {
        public string Tag{get;set;}
        public string Title{get;set;}
        public bool SharedHorizontalGroupSize { get;set;}
        public bool SharedVerticalGroupSize {get;set;}
        public NWidget Content {get;set;}
    }
}
