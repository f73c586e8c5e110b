/*
 * Five template surface shapes; Cone and Arrow each have a negative variant, and Cone is zero.
 */
namespace Rennetor.InventorOneWindowAddIn.Graphics.PlotDataHandling
{
    public enum TemplateSurfaceType
    {
        Cone,
        ConeNegative,
        Arrow,
        ArrowNegative,
        Sphere,
    }
}
