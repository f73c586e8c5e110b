/*
 * Four entity kinds, ordered Point, Edge, Face, Domain, with Point as the zero value.
 */
namespace Rennetor.InventorOneWindowAddIn
{
    public enum EntityType { Point, Edge, Face, Domain }
}
