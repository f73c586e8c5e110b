namespace Rennetor.NData {
    /// <summary>
    /// Container class used for communicating clipboard and system clipboard content.
    /// </summary>
    public class NClipBoardContent {
        /// <summary>
        /// true if the content can be read/is acceptable for pasting
        /// </summary>
        public bool IsSet { get; set; }
        
        /// <summary>
        /// A string representation of the content of the Clipboard/Javas Transferable.
        /// </summary>
        public string ClipBoardContentString { get; set; }

        /// <summary>
        /// IsSet defaults to true, unlike NClipboardImage, so content counts as usable unless
        /// cleared.
        /// </summary>
        public NClipBoardContent() {
            IsSet = true;    
        }
    }
}
