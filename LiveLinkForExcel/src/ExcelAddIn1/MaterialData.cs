/*
 * Holds one material property description, filled by position from a string array.
 */
namespace ExcelAddIn1
{
    public class MaterialData
    {
		public string Module { get; set; }
		public string Group { get; set; }
		public string Property { get; set; }
		public string Name { get; set; }
		public string APIName { get; set; }
		public string Unit { get; set; }
		public string PropertyGroup { get; set; }
		public string Dimension { get; set; }

		/// <summary>
		/// Expects at least eight entries in fixed order. A shorter array throws
		/// IndexOutOfRangeException, and extra entries are ignored.
		/// </summary>
		public MaterialData(string[] data)
        {
			Module = data[0];
			Group = data[1];
			Property = data[2];
			Name = data[3];
			APIName = data[4];
			Unit = data[5];
			PropertyGroup = data[6];
            Dimension = data[7];
        }

        public override string ToString()
        {
            // Displays as PropertyGroup.Name, e.g. "Basic.Density".
            return string.Format("{0}.{1}", PropertyGroup, Name);
        }
    }
}
