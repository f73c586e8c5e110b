/*
 * Widget with link text and the URL it points to.
 */
namespace Rennetor.NData {

    public class NHyperlink : NWidget {
        public string Text { get; set; }
        public string Url { get; set; }
    }
}
