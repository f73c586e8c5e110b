/*
 * Gets the extensible storage schema for common synchronization settings and creates it when it is
 * absent. Schema.Lookup returns the schema if one is already known under the fixed GUID. Otherwise
 * a schema is built with one string field named "data", readable and writable only by the vendor
 * given by ExtensibleStorageHandler.VendorId.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{   
    internal class CommonSynchronizationSettingsSchema
    {
        private static readonly Guid schemaIdentifier = new Guid("{34A39459-8711-4282-8CF5-D34740F64357}");
        private static readonly string schemaName = "CommonSynchronizationSettingsSchema";
        internal static string fieldName = "data";
        private static readonly string fieldDocumentation = "Common synchronization settings";

        public static Schema GetSchema()
        {
            Schema schema = Schema.Lookup(schemaIdentifier);
            if (schema != null)
            {
                return schema;
            }

            // Otherwise set up the schema and a simple field.
            SchemaBuilder schemaBuilder = new SchemaBuilder(schemaIdentifier);
            schemaBuilder.SetReadAccessLevel(AccessLevel.Vendor);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Vendor);
            schemaBuilder.SetVendorId(ExtensibleStorageHandler.VendorId);
            FieldBuilder fieldBuilder = schemaBuilder.AddSimpleField(fieldName, typeof(string));
            fieldBuilder.SetDocumentation(fieldDocumentation);

            schemaBuilder.SetSchemaName(schemaName);

            
            // Finish registers the schema, so later calls find it through Lookup instead of
            // building it again.
            schema = schemaBuilder.Finish();
            return schema;
        }
    }
}
