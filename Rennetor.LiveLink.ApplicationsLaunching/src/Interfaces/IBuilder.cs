namespace Rennetor.LiveLink.ApplicationsLaunching.Interfaces
{
    /// <summary>
    /// Interface that describes functionality for creating classes for Rennetor Client Browser
    /// </summary>
    public interface IBuilder
    {
        /// <summary>
        /// Create the dialog service
        /// </summary>
        /// <returns>The dialog service to use</returns>
        IDialogService CreateDialogService();

        /// <summary>
        /// Create the localization for Rennetor Client Browser
        /// </summary>
        /// <returns>The Rennetor Client Browser localization object</returns>
        ILocalization CreateLocalization();
    }
}
