namespace Rennetor.NData
{
    public class NOpenNewMphSession : NFileTransfer
    {
        /// <summary>
        /// The path to the .mph.
        /// </summary>
        public string ClientPath { get; set; }

        /// <summary>
        /// Only the .mph path is sent.
        /// </summary>
        public NOpenNewMphSession() { }
    }
}
