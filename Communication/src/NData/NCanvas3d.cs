namespace Rennetor.NData
{
    /// <summary>
    /// Only the target axis is added to NWidget.
    /// </summary>
    public class NCanvas3d : NWidget
    {
        /// <summary>
    	/// The High-level command on which to filter for getting tagged geom objects in the 3dview.
    	/// </summary>
        public string TargetAxis { get; set; }   
    }
}
