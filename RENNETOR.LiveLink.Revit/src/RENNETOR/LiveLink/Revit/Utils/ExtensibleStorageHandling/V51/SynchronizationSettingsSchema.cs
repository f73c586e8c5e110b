using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling.V51
{
    /// <summary>
    /// This class contains the implementation for the schema used to store the synchronization settings
    /// </summary>
    class SynchronizationSettingsSchema
    {
        /// <summary>
        /// Stored data is found only under this GUID. V50 uses a different GUID, so settings
        /// written by one are never found by the other.
        /// </summary>
        static readonly Guid schemaIdentifier = new Guid("{17F96E77-4C56-4272-9AF8-B62F33F14958}");
        static readonly string schemaName = "SynchronizationSettingsSchema";
        /// <summary>
        /// Must match the field registered in GetSchema, because Set and Get look the value up by
        /// this name.
        /// </summary>
        internal static string fieldName = "data";
        static readonly string fieldDocumentation = "Synchronization settings";

        /// <summary>
        /// Returns the schema already registered in the session, or else builds and registers it.
        /// The field name, type and vendor id must stay unchanged for stored data to match.
        /// </summary>
        public static Schema GetSchema()
        {
            // See if the schema was created successfully in the past by doing a lookup.
            Schema schema = Schema.Lookup(schemaIdentifier);
            if (schema != null)
                return schema;

            // If the schema wasn't found, create a new one.
            SchemaBuilder schemaBuilder = new SchemaBuilder(schemaIdentifier);

            // Only allow the vendor to read from and write to this schema
            schemaBuilder.SetReadAccessLevel(AccessLevel.Vendor);
            // Vendor access means only an add-in with the same vendor id can read or write this
            // entity.
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Vendor);

            schemaBuilder.SetVendorId(ExtensibleStorageHandler.VendorId);

            FieldBuilder fieldBuilder = schemaBuilder.AddSimpleField(fieldName, typeof(string));
            fieldBuilder.SetDocumentation(fieldDocumentation);

            // Set the name of the schema
            schemaBuilder.SetSchemaName(schemaName);

            // Register the schema with Revit, which returns the Schema object.
            schema = schemaBuilder.Finish();

            return schema;
        }
    }

    /// <summary>
    /// This class reads, writes and clears the synchronization settings stored in the document
    /// </summary>
    class SynchronizationSettingsStorage : IDisposable
    {
        Schema synchronizationSettingsSchema;
        public ILogger Logger { get; private set; }

        /// <summary>
        /// Constructs a new storage for the synchronization settings schema
        /// </summary>
        public SynchronizationSettingsStorage(ILogger logger)
        {
            Logger = logger;
            synchronizationSettingsSchema = SynchronizationSettingsSchema.GetSchema();
        }

        /// <summary>
        /// Write the given string to the extensible storage of the given element
        /// </summary>
        public void WriteSynchronizationSettings(Autodesk.Revit.DB.Document document, string data)
        {
            // Reuses the first DataStorage that already holds this schema, or creates one. This
            // changes the document, so an open transaction is needed. SetEntity replaces any
            // earlier entity of this schema.
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            if (dataStorage == null)
            {
                dataStorage = DataStorage.Create(document);
            }

            // Use the Schema and value stored in the extensible storaged
            Entity entity = new Entity(SynchronizationSettingsSchema.GetSchema());
            entity.Set<string>(SynchronizationSettingsSchema.fieldName, data);

            dataStorage.SetEntity(entity);
        }

        /// <summary>
        /// Read the instant synchronization data stored in the extensible storage
        /// </summary>
        public bool ReadSynchronizationSettings(Autodesk.Revit.DB.Document document, out string storedData)
        {
            // Returns false and logs when nothing is stored; storedData then stays null.
            storedData = null;
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            if (dataStorage == null)
            {
                Logger.Log("Failed to retrieve DataStorage");
                return false;
            }

            var entity = dataStorage.GetEntity(synchronizationSettingsSchema);
            if (!entity.IsValid())
            {
                Logger.Log(string.Format("Failed to retrieve entity: {0} in schema: {1} in DataStorage", SynchronizationSettingsSchema.fieldName, synchronizationSettingsSchema.SchemaName));
                return false;
            }

            storedData = entity.Get<System.String>(SynchronizationSettingsSchema.fieldName);

            return true;
        }

        /// <summary>
        /// Deletes the entity and then its DataStorage element, and returns the DeleteEntity
        /// result. Returns true when nothing was stored. Needs an open transaction.
        /// </summary>
        public bool Clear(Autodesk.Revit.DB.Document document)
        {
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            if (dataStorage != null)
            {
                var deleteEntity = dataStorage.DeleteEntity(synchronizationSettingsSchema);
                document.Delete(dataStorage.Id);
                return deleteEntity;
            }

            return true;
        }

        private DataStorage GetSynchronizationDataStorage(Autodesk.Revit.DB.Document document)
        {
            // Scans every DataStorage element and returns the first one with a valid entity of
            // this schema; any later ones are ignored. Returns null when none match.
            FilteredElementCollector collector = new FilteredElementCollector(document);
            FilteredElementCollector dataStorages = collector.OfClass(typeof(DataStorage));

            foreach(DataStorage tempDataStorage in dataStorages)
            {
                Entity entity = tempDataStorage.GetEntity(synchronizationSettingsSchema);
                if(entity.IsValid())
                {
                    return tempDataStorage;
                }
            }

            return null;
        }

        public void Dispose()
        {
            // Releases the schema obtained in the constructor.
            if(synchronizationSettingsSchema != null)
            {
                synchronizationSettingsSchema.Dispose();
                synchronizationSettingsSchema = null;
            }
        }
    }
}
