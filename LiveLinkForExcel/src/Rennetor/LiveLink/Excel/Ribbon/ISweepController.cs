namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface for SweepController class, which implements IFormController
    /// </summary>
    internal interface ISweepController : IFormController
    {
        /// <summary>
        /// Handlers called by the view, so the controller holds the logic and the form holds none.
        /// </summary>
        void OnExportButtonClick();
        void OnUpdateButtonClick();
        void OnStudyComboBoxSelectedIndexChanged();
    }
}
