/*
 * Holds completion suggestions as separate string arrays for text, insert-before and insert-after
 * parts, description, help link and icon. Count is stored apart from these arrays.
 */
namespace Rennetor.NData {

    public class NCompletionSuggestions {
        public int Count {
            get;
            set;
        }

        public string[] Text {
            get;
            set;
        }

        public string[] InsertBefore {
            get;
            set;
        }

        public string[] InsertAfter {
            get;
            set;
        }

        public string[] Description {
            get;
            set;
        }

        public string[] HelpLink {
            get;
            set;
        }

        public string[] Icons {
            get;
            set;
        }
    }
}
