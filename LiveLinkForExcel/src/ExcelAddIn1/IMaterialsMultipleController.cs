/*
 * Declares the handlers the multiple-materials dialog forwards after Bind: Browse, directory text
 * changes, New and Open.
 */
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    interface IMaterialsMultipleController : IFormController
    {
        void OnBrowseButtonClick();
        void OnDirectoryTextBoxTextChanged();
        void OnNewButtonClick();
        void OnOpenButtonClick();
    }

}
