/*
 * Adds browse, open, new and directory-text handlers to Bind for the multiple-materials form.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    interface IMaterialsMultipleController : IFormController
    {
        void OnBrowseButtonClick();

        void OnDirectoryTextBoxTextChanged();

        void OnNewButtonClick();

        void OnOpenButtonClick();
    }
}
