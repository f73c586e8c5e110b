namespace Rennetor.NData
{
	/// <summary>
	/// NGetModelLibraryInfo
	/// Returns: NModelLibraryInfo or NException
	/// </summary>
	public class NGetModelLibraryInfo : NFileTransfer
	{
		/// <summary>
		/// The full path to the directory containing the .mlibinfo file.
		/// </summary>
		public string ClientPath { get; set; }

		/// <summary>
		/// Name of the Library file (can be just a name or full path).
		/// </summary>
		public string LibraryName { get; set; }

        /// <summary>
        /// File names sent along with the request; null unless set.
        /// </summary>
        public string[] DirtyFiles { get; set; }

        public NGetModelLibraryInfo() { }
	}
}
