namespace Rennetor.NData
{
    /// <summary>
    /// //NClearModelFilters
    /// Side effects: Clear the server filters for importing models.
    /// Returns: NVoidResult or NException
    /// </summary>
    public class NClearModelFilters : NFileTransfer
    {
        /// <summary>
        /// Has no fields; the request alone tells the server to clear its filters.
        /// </summary>
        public NClearModelFilters() { }
    }
}
