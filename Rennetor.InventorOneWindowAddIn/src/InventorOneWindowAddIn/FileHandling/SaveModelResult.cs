/*
 * Internal three-way outcome of a save, Ok, Cancel or Error, with Ok as the default.
 */
namespace Rennetor.InventorOneWindowAddIn.FileHandling
{
    enum SaveModelResult
    {
        Ok,
        Cancel,
        Error
    }

}
