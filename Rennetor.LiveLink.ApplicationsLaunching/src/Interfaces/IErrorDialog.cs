using System.Windows.Forms;

namespace Rennetor.LiveLink.ApplicationsLaunching.Interfaces
{
    /// <summary>
    /// Describes a dialog for displaying errors messages
    /// </summary>
    public interface IErrorDialog
    {
        /// <summary>
        /// Turn the given part of the message into a link.
        /// An error will be thrown if the given text is not a part of the message.
        /// </summary>
        /// <param name="text">The text to repleace with link</param>
        /// <param name="linkUrl">URL the text should point to, may be null or empty string</param>
        void MarkTextAsLink(string text, string linkUrl);

        /// <summary>
        /// Title of dialog
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Message of the dialog
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Label of the ok button
        /// </summary>
        string OkButtonLabel { get; set; }
    }
}
