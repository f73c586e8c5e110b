#region Using directives
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.ApplicationServices;

using RENNETOR.LiveLink.Revit.Interfaces;

#endregion // Using directives
namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
	/// <summary>
	/// Handles storage of common synchronization data in a Revit Document.
    /// This is intended as an info field for clients that are to synchronize data with the 
    /// current desktop application, so they can be used to indicate whether back-compatibility is needed.
	/// </summary>
	internal class CommonSynchronizationSettingsStorage:IDisposable
	{
        /// <summary>
        /// This schema is looked up or created once per instance and is used both to find the
        /// storage element and to read its entity.
        /// </summary>
        private Schema commonSynchronizationSettingsSchema;

        /// <summary>
        /// Property representing the implementation of the interface <see cref="ILogger"/> 
        /// </summary>
        public ILogger Logger { get; private set; }

        /// <summary>
        /// Construct an instance of common SynchronizationSettingsStorage
        /// </summary>
        /// <param name="logger"><see cref="ILogger"/> instance</param>
        public CommonSynchronizationSettingsStorage(ILogger logger)
        {
            this.Logger = logger;
            this.commonSynchronizationSettingsSchema = CommonSynchronizationSettingsSchema.GetSchema();
        }

        /// <summary>
        /// Stores synchronization settings in a data storage in the document.
        /// </summary>
        /// <param name="document">The document into which contents of data should be stored.</param>
        /// <param name="data">String to be stored.</param>
        public void WriteSynchronizationSettings(Document document, string data)
        {
            // An existing DataStorage that already carries this schema's entity is reused, so
            // repeated writes keep a single shared record. A new one is created only when none is
            // found.
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            if (dataStorage == null)
            {
                dataStorage = DataStorage.Create(document);
            }
            Entity entityToStore = new Entity(CommonSynchronizationSettingsSchema.GetSchema());
            entityToStore.Set<string>(CommonSynchronizationSettingsSchema.fieldName, data);
            // SetEntity replaces any earlier entity of the same schema on this element, so each
            // write overwrites the whole record. The call needs an open transaction.
            dataStorage.SetEntity(entityToStore);
        }

        /// <summary>
        /// Read a value in the document and return true (and the found value) if the
        /// value is found
        /// </summary>
        /// <param name="document"></param>
        /// <param name="storedData"></param>
        /// <returns></returns>
        public bool ReadSynchronizationSettings(Document document, out string storedData)
        {
            // storedData is null on every false return.
            storedData = null;
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            if (dataStorage == null)
            {
                Logger.Log( "Failed to retrieve DataStorage");
                return false;
            }
            Entity entity = dataStorage.GetEntity(commonSynchronizationSettingsSchema);
            if (!entity.IsValid())
            {
                Logger.Log(String.Format("Failed to retrieve entity: {0} in schema: {1} in DataStorage",
                    CommonSynchronizationSettingsSchema.fieldName,
                    this.commonSynchronizationSettingsSchema.SchemaName));
                return false;
            }
            storedData = entity.Get<string>(SynchronizationSettingsSchema.fieldName);
            return true;
        }

        /// <summary>
        /// Clears (and deletes) the datastorage in the document.
        /// </summary>
        /// <param name="document">The document to work on.</param>
        /// <returns>Returns true if all the datastorage is cleared.</returns>
        public bool Clear(Document document)
        {
            DataStorage dataStorage = GetSynchronizationDataStorage(document);
            if (dataStorage != null)
            {
                // The element is deleted whatever DeleteEntity reports, and the result only
                // reflects whether the entity was present.
                bool wasDeleted = dataStorage.DeleteEntity(this.commonSynchronizationSettingsSchema);
                document.Delete(dataStorage.Id);
                return wasDeleted;
            }
            // A document with no such storage counts as already cleared.
            return true;
        }

        private DataStorage GetSynchronizationDataStorage(Document document)
        {
            // Scans every DataStorage in the document and returns the first one carrying a valid
            // entity of this schema. Any later matches are ignored.
            FilteredElementCollector filteredElementCollector = new FilteredElementCollector(document);
            FilteredElementCollector elementsCollector = filteredElementCollector.OfClass(typeof (DataStorage));
            foreach (DataStorage dataStorage in elementsCollector)
            {
                Entity entity = dataStorage.GetEntity(this.commonSynchronizationSettingsSchema);
                if(entity.IsValid())
                    return dataStorage;
            }
            return null;
        }

        #region IDisposable Members
        /// <summary>
        /// Releases the schema handle. The instance must not be used after this call.
        /// </summary>
        public void Dispose()
        {
            if (commonSynchronizationSettingsSchema != null)
            {
                commonSynchronizationSettingsSchema.Dispose();
                commonSynchronizationSettingsSchema = null;
            }
        }
        #endregion // IDisposable Members
    }
}
