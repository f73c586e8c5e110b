namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Interface to be implemented by the class which handles the dialog box for
    /// selecting a table.
    /// </summary>
    public interface ITablesFormController : IFormController
    {
        /// <summary>
        /// Places the dialog, which the view exposes through FormLocation.
        /// </summary>
        void SetLocation();
        void OnTableNamesSelectedIndexChanged();
        void OnOkClick();
    }
}
