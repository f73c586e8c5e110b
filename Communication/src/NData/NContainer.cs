namespace Rennetor.NData {
    /// <summary>
    /// Container for use with a grid based layout
    /// </summary>
    public class NContainer : NAbstractContainer {
        
        /// <summary>
        /// Row and column counts of the grid; the grow arrays hold indexes into it.
        /// </summary>
        public int NRows { get; set; }

        public int NColumns { get; set; }

        public int[] GrowColumns { get; set; }
        public int[] GrowRows { get; set; }

    }
}
