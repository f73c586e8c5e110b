namespace Rennetor.NData
{
	/// <summary>
    /// NReadExcelFile
    /// Side effects: none
    /// Returns: NExcelReadResult or NException
    /// </summary>
	public class NReadExcelFile : NFileTransfer
	{
        /// <summary>
        /// The path of the containing file on the client.
        /// </summary>
		public string ClientPath { get; set; }

        /// <summary>
        /// The server path of the containing file.
        /// </summary>
		public string ServerPath { get; set; }

        /// <summary>
        /// The sheet to read.
        /// </summary>
		public string Sheet { get; set; }

        /// <summary>
        /// The range within sheet to read.
        /// </summary>
		public string Range { get; set; }

        /// <summary>
        /// The server answers with NExcelReadResult or NException.
        /// </summary>
        public NReadExcelFile() { }
	}
}
