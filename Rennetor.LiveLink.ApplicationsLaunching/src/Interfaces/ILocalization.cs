namespace Rennetor.LiveLink.ApplicationsLaunching.Interfaces
{
    /// <summary>
    /// Handles the localization of strings for the Rennetor Client Browser.
    /// </summary>
    public interface ILocalization
    {
        /// <summary>
        /// Localize an word, like "OK" and also capitalizes it according to the current locale.
        /// If no localization string exists, the original value is returned.
        /// </summary>
        /// <param name="resource">The word to localize</param>
        string LocalizeAndCapitalize(string resource);

        /// <summary>
        /// Localize a text, like "Title" and return it as is, like "Title"
        /// If no localization string exists, the original value is returned.
        /// </summary>
        /// <param name="resource">The text to localize</param>
        string Localize(string resource);

        /// <summary>
        /// Localize an error message
        /// </summary>
        /// <param name="resource">The error message</param>
        string LocalizeError(string resource);
    }
}
