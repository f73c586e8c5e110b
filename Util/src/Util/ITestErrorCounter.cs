namespace Util
{
    /// <summary>
    /// Generic test error counting functionality.
    /// </summary>
    public interface ITestErrorCounter
    {
        /// <summary>
        /// Get the error count on a TestSuite.
        /// </summary>
        int GetErrorCount();
    }
}
