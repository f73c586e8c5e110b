namespace RallaVik
{
    /// <summary>
    /// Interface to the basic function of the "Status Bar".
    /// </summary>
    public interface IStatusBarBase
    {
        /// <summary>
        /// Sets the override that the StatusBar will communicate to on user interactions.
        /// </summary>
        /// <param name="overrider">The value to override default progress bar behavior.</param>
        void SetOverrider(IStatusBarOverrider overrider);
    }
}
