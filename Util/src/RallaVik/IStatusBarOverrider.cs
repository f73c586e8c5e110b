namespace RallaVik
{
    /// <summary>
    /// Contain a set of methods that overrides default progress bar behaviors.
    /// </summary>
    public interface IStatusBarOverrider
    {
        /// <summary>
        /// Invoked when progress is canceled.
        /// </summary>
        void CancelButtonClicked();

        /// <summary>
        /// Gets the current progress.
        /// </summary>
        /// <returns>The current absolute progress.</returns>
        int GetProgress();
    }
}
