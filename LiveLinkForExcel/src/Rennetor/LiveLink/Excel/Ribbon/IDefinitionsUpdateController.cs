/*
 * Adds OK and Cancel click handlers to the Bind step of IFormController.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IDefinitionsUpdateController : IFormController
    {
        void OnCancelButtonClick();
        void OnOkButtonClick();
    }
}
