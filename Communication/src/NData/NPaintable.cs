namespace Rennetor.NData
{
    public class NPaintable
    {
		/// <summary>
		/// All painters are usually assigned IDs in some sense.
		/// This is the ID that the painter is currently assigned.
		/// </summary>
		public string PaintableTag { get; set; }
        /// <summary>
        /// Position relative to the parent; not set by any constructor here.
        /// </summary>
        public int XRel { get; set; }
        public int YRel { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        
        /// <summary>
        /// Indicates if we should include the painter in the style
        /// sheet.
        /// </summary>
        public bool IsVisible { get; set; }
    }
}
