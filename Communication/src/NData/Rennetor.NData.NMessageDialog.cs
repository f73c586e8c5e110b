namespace Rennetor.NData {
    public class NMessageDialog : NDialog {
        // <summary>
        // dialog window title
        // </summary>
        public string Title {get;set;}
        // <summary>
        // message
        // </summary>
        public string Message{get;set;}

        /// <summary>
        /// Empty strings rather than null for title and message.
        /// </summary>
        public NMessageDialog():base() {
            this.Title = "";
            this.Message= "";
        }
    }
}
