/*
 * Names three render modes; DRAWORGEOM is the zero value and so the default.
 */
namespace Rennetor.InventorOneWindowAddIn.Common
{
    public enum RenderModeEnum
    {
        DRAWORGEOM,
        MESH,
        POST
    }
}
