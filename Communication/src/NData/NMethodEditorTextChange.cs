/*
 * One text edit given by its text and its start and end positions; Text starts as an empty string
 * rather than null.
 */
namespace Rennetor.NData {

    public class NMethodEditorTextChange {

        private string text = "";

        public string Text {
            get { return text; }
            set { text = value; }
        }

        public int StartPosition { get; set; }
        public int EndPosition { get; set; }
    }
}
