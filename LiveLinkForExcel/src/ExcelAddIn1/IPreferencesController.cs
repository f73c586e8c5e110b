/*
 * Declares the internal preferences dialog handlers: detected and manual language check boxes,
 * export and snapshot ribbon button options, start-server check box, and OK.
 */
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    internal interface IPreferencesController : IFormController
    {
        void OnDetectedLanguageCheckBoxCheckChanged();
        void OnExportRibbonButtonCheckChanged();
        void OnManualLanguageCheckBoxCheckChanged();
        void OnOkButtonClick();
        void OnSnapshotRibbonButtonCheckChanged();
        void OnStartServerCheckBoxCheckChanged();
    }


}
