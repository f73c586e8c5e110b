namespace Rennetor.NData
{
	/// <summary>
	/// A message container class for any QualityHistogramPainter data.
	/// </summary>
	public class NQualityHistogramPainter : NPaintable
	{
		/// <summary>
		/// Represents the number of quality values in each bin.
		/// [0] is how many mesh elements that fall into the bin containing the lowest quality. 
		/// [58] is how many elements that fall into the 59:th bin containing the highest quality values.
		/// </summary>
		public int[] Distr { get; set; }

		/// <summary>
		/// Left unset by the constructor, so the default is 0.
		/// </summary>
		public int Margin { get; set; }

		public int ExtraMargin { get; set; }

		/// <summary>
		/// Distr starts as an empty array, not null.
		/// </summary>
		public NQualityHistogramPainter()
		{
			Distr = new int[0];
		}
	}
}
