/*
 * Internal enum naming two schema kinds; LinkedModels is its zero value.
 */
namespace Rennetor.InventorOneWindowAddIn.FileHandling
{
    enum SchemaType
    {
        LinkedModels,
        MphSaveData
    }
}
