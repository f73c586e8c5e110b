namespace Rennetor.NData {

    // class to identify the path to a file on the client
    public class NOpenDocument : NFileTransfer {
        /// <summary>
        /// Path on the client computer.
        /// </summary>
        public string ClientPath { get; set; }
    }
}
