/*
 * Handles the preferences form's OK click and its check box changes for language detection, manual
 * language and two ribbon buttons, after Bind.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    interface IPreferencesController : IFormController
    {
        void OnDetectedLanguageCheckBoxCheckChanged();
        void OnExportRibbonButtonCheckChanged();
        void OnManualLanguageCheckBoxCheckChanged();
        void OnOkButtonClick();
        void OnSnapshotRibbonButtonCheckChanged();
    }
}
