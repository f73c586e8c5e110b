/*
 * Keeps the synchronization settings string in one Revit DataStorage element, under a schema with
 * a single string field and Vendor-only access. SynchronizationSettingsSchema finds that schema by
 * its fixed GUID or builds it once. SynchronizationSettingsStorage finds the DataStorage that
 * carries an entity of the schema, then writes, reads or deletes it. Writes and Clear change the
 * document, so they need an open transaction.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
    class SynchronizationSettingsSchema
    {
        /// <summary>
        /// Settings saved under this GUID can be found in a later session only while this value
        /// stays the same.
        /// </summary>
        private static readonly Guid schemaIdentifier = new Guid("{679B6417-00AA-4B43-A2E1-C345B7173D19}");
        private static readonly string schemaName = "SynchronizationSettingsSchema";
        /// <summary>
        /// Not private, because the storage class sets and reads the entity through this field
        /// name.
        /// </summary>
        internal static string fieldName = "data";
        private static readonly string fieldDocumentation = "Synchronization settings";

        public static Schema GetSchema()
        {
            // Get a reference to the Schema
            Schema schema = Schema.Lookup(schemaIdentifier);
            if (schema != null)
            {
                return schema;
            }
            // create a schema builder
            // This can be used to create a new Schema:
            SchemaBuilder schemaBuilder = new SchemaBuilder(schemaIdentifier);

            schemaBuilder.SetReadAccessLevel(AccessLevel.Vendor);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Vendor);
            schemaBuilder.SetVendorId(ExtensibleStorageHandler.VendorId);

            // create a field to store a string
            FieldBuilder fieldBuilder = schemaBuilder.AddSimpleField(fieldName, typeof(string));

            fieldBuilder.SetDocumentation(fieldDocumentation);

            schemaBuilder.SetSchemaName(schemaName);

            // register the Schema object
            schema = schemaBuilder.Finish();

            return schema;
        }
    }

    class SynchronizationSettingsStorage : IDisposable
    {
        private Schema synchronizationSettingsSchema;
        public ILogger Logger { get; private set; }

        public SynchronizationSettingsStorage(ILogger logger)
        {
            Logger = logger;
            // The schema is fetched once here, so every lookup by this instance uses the same
            // Schema object.
            synchronizationSettingsSchema = SynchronizationSettingsSchema.GetSchema(); // create schema to store and retrieve data
        }

        public void WriteSynchronizationSettings(Document document, string data)
        {
            // Reuses the first DataStorage that already carries the settings entity, so repeated
            // writes replace the string instead of creating more elements.
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            if (dataStorage == null)
            {
                // Create new storage place
                dataStorage = DataStorage.Create(document);
            }

            // set data in storage place
            Entity entity = new Entity(SynchronizationSettingsSchema.GetSchema());
            entity.Set<string>(SynchronizationSettingsSchema.fieldName, data);
            // An element holds one entity per schema, so this replaces the previous settings
            // string.
            dataStorage.SetEntity(entity);
        }

        public bool ReadSynchronizationSettings(Document document, out string storedData)
        {
            storedData = null;
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            // No DataStorage with a valid settings entity exists, which is the usual case for a
            // document that never stored settings.
            if (dataStorage == null)
            {
                Logger.Log("Failed to retrieve DataStorage");

                return false;
            }

            Entity entity = dataStorage.GetEntity(synchronizationSettingsSchema); 
            if (!entity.IsValid())
            {
                Logger.Log(string.Format("Failed to retrieve entity: {0} in schema: {1} in DataStorage", SynchronizationSettingsSchema.fieldName, synchronizationSettingsSchema.SchemaName));
                return false;
            }

            storedData = entity.Get<string>(SynchronizationSettingsSchema.fieldName);

            return true;
        }

        /// <summary>
        /// Removes the entity and then deletes the whole DataStorage element. Returns true when
        /// none exists, so clearing a document with no settings counts as success.
        /// </summary>
        public bool Clear(Document document)
        {
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            if (dataStorage != null)
            {
                bool removed = dataStorage.DeleteEntity(synchronizationSettingsSchema);
                // delete storage place
                document.Delete(dataStorage.Id);
                return removed;
            }
            return true;
        }

        /// <summary>
        /// Walks every DataStorage in the document and returns the first whose entity for this
        /// schema is valid, or null when none has one.
        /// </summary>
        private DataStorage GetSynchronizationDataStorage(Document document)
        {
            // find dataStorage where synchronizationSettingsSchema entity exists
            var collection = new FilteredElementCollector(document);
            collection.OfClass(typeof(DataStorage));

            foreach (DataStorage dataStorage in collection)
            {
                // find the schema in the element's entity
                Entity entity = dataStorage.GetEntity(synchronizationSettingsSchema);
                if (entity.IsValid())
                {
                    return dataStorage;
                }
            }
            return null;
        }

        /// <summary>
        /// Releases the schema handle; GetSchema can look it up again by its GUID.
        /// </summary>
        public void Dispose()
        {
            if (synchronizationSettingsSchema != null)
            {
                synchronizationSettingsSchema.Dispose();
                synchronizationSettingsSchema = null;
            }
        }
    }
}
