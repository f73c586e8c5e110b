/*
 * Extends IFormController with handlers for the export button, the update button and study
 * selection changes.
 */
namespace ExcelAddIn1 {
    internal interface ISweepController : IFormController {
        void OnExportButtonClick();

        void OnUpdateButtonClick();

        void OnStudyComboBoxSelectedIndexChanged();
    }
}
