/*
 * Older stored-data versions that SchemaIdentifiers maps to schema ids.
 */
namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
    public enum BackwardCompatibleVersions
    {
        V50,
        V51,
        v52
    }
}
