/*
 * Data for opening a new window: its tags and whether it shares with the primary one.
 */
namespace Rennetor.NData {

    public class NNewWindow {
        public string WindowTag { get; set; }
        public bool ShareWithPrimary { get; set; }
        public string XTag { get; set; }
        public string WindowClientTag { get; set; }
    }
}
