namespace Rennetor.NData
{
	/// <summary>
	/// NGetModelIndex
	/// Side effects: none
	/// Returns: NModelIndex or NException
	/// </summary>
	public class NGetModelIndex : NFileTransfer
	{
		/// <summary>
		/// The path to the .mph whose index should be read.
		/// </summary>
		public string ClientPath { get; set; }

		/// <summary>
		/// The server answers with NModelIndex or NException.
		/// </summary>
		public NGetModelIndex() { }
	}
}
