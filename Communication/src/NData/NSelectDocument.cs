/*
 * CAD operation with a link name and the document strings to select.
 */
namespace Rennetor.NData {

    public class NSelectDocument : NCadOperation {
        public string LinkName { get; set; }
        public string[] Doc { get; set; }
    }
}
