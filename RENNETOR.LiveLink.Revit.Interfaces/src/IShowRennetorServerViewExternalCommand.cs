/*
 * Single-method command that shows the server view.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IShowRennetorServerViewExternalCommand
    {
        void ShowRennetorServerView();
    }
}
