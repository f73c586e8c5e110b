/*
 * Lists the model operation contexts; NonSpecific is the zero value and so the default.
 */
namespace Rennetor.InventorOneWindowAddIn.Common
{
    public enum ModelOperationContext
    {
        NonSpecific,
        Meshing,
        PostProcessing,
        Study
    }
}
