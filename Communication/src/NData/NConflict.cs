/*
 * Pairs a conflict type string with the model ID it concerns.
 */
namespace Rennetor.NData {
	public class NConflict
	{
		public string ConflictType { get; set; }

		public int ModelID { get; set; }
	}
}
