/*
 * Extends IFormController with form positioning, table selection change and OK handlers.
 */
namespace ExcelAddIn1
{
    public interface ITablesFormController : IFormController
    {
        void SetLocation();

        void OnTableNamesSelectedIndexChanged();

        void OnOkClick();
    }
}
