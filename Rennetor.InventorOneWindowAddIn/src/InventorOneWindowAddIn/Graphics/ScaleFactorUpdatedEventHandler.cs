/*
 * Delegate for handlers that receive an updated scale factor as a double.
 */
namespace Rennetor.InventorOneWindowAddIn.Graphics
{
    public delegate void ScaleFactorUpdatedEventHandler(double scaleFactor);
}
