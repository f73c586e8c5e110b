/*
 * Two environment states; Other is the zero value and so the default.
 */
namespace Rennetor.InventorOneWindowAddIn
{
    public enum CurrentEnvironment
    {
        Other,
        Analyze
    }
}
