/*
 * Declares the parameter update dialog handlers, after Bind: Cancel, OK and the
 * update-with-selected option.
 */
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IParameterUpdateController : IFormController
    {
        void OnCancelButtonClick();
        void OnOkButtonClick();
        void OnUpdateWithSelectedCheckChanged();

    }

}
