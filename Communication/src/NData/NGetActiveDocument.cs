/*
 * CAD operation identified by a link name, for the active document.
 */
namespace Rennetor.NData {

    public class NGetActiveDocument : NCadOperation {
        public string LinkName { get; set; }
    }
}
