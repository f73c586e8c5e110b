#region Using directives
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.ApplicationServices;

using RENNETOR.LiveLink.Revit.Interfaces;

#endregion // Using directives
namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
	/// <summary>
	/// Handles storage of synchronization data in a Revit Document.
	/// This fields holds a cashed copy of the settings used in the synchronization. 
	/// </summary>
	class SynchronizationSettingsStorage:IDisposable
	{
		/// <summary>
		/// GUID of the current schema or of an older one, chosen by the constructor. All reads,
		/// writes and clears go through this GUID only.
		/// </summary>
		private Guid _SchemaIdentifier;
		private Schema synchronizationSettingsSchema;

        /// <summary>
        /// Property representing the implementation of the interface <see cref="ILogger"/> 
        /// </summary>
        public ILogger Logger { get; private set; }

		/// <summary>
		/// Construct an instance of SynchronizationSettingsStorage
		/// </summary>
		/// <param name="logger"><see cref="ILogger"/> instance</param>
		public SynchronizationSettingsStorage(ILogger logger)
		{
			// Targets the current schema, which is the one used for writing.
			SchemaIdentifiers schemaIdentifiers = new SchemaIdentifiers();
			_SchemaIdentifier = schemaIdentifiers.GetSchemaIdentifier();
			this.Logger = logger;
            this.synchronizationSettingsSchema = SynchronizationSettingsSchema.GetSchema(_SchemaIdentifier);
        }

        /// <summary>
        /// Construct an instance of SynchronizationSettingsStorage that reads from previous schema version
        /// </summary>
        /// <param name="backwardCompatibleVersion"></param>
        /// <param name="logger"></param>
	    public SynchronizationSettingsStorage(BackwardCompatibleVersions backwardCompatibleVersion, ILogger logger)
	    {
            // Targets the schema of an older version. The handler uses this only for reading and
            // importing.
            SchemaIdentifiers schemaIdentifiers = new SchemaIdentifiers();
            _SchemaIdentifier = schemaIdentifiers.GetSchemaIdentifier(backwardCompatibleVersion);
            this.Logger = logger;
            this.synchronizationSettingsSchema = SynchronizationSettingsSchema.GetSchema(_SchemaIdentifier);
	    }

		/// <summary>
		/// Stores synchronization settings in a data storage in the document.
		/// </summary>
		/// <param name="document">The document into which contents of data should be stored.</param>
		/// <param name="data">String to be stored.</param>
		public void WriteSynchronizationSettings(Document document, string data)
		{
			// Reuses the storage element already carrying this schema's entity. Otherwise it
			// creates one, which needs an open transaction.
			DataStorage dataStorage = GetSynchronizationDataStorage(document);
			if (dataStorage == null)
			{
				dataStorage = DataStorage.Create(document);
			}
			Entity entityToStore = new Entity(SynchronizationSettingsSchema.GetSchema(_SchemaIdentifier));
			entityToStore.Set<string>(SynchronizationSettingsSchema.fieldName, data);
			// Overwrites any earlier entity of this schema on the element, so the stored string is
			// always the latest write.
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
			// storedData stays null whenever false is returned.
			storedData = null;
			DataStorage dataStorage = GetSynchronizationDataStorage(document);
			if (dataStorage == null)
			{
				Logger.Log( "Failed to retrieve DataStorage");
				return false;
			}
			Entity entity = dataStorage.GetEntity(synchronizationSettingsSchema);
			if (!entity.IsValid())
			{
				Logger.Log(String.Format("Failed to retrieve entity: {0} in schema: {1} in DataStorage",
					SynchronizationSettingsSchema.fieldName, 
					this.synchronizationSettingsSchema.SchemaName));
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
				// The storage element is deleted even if no entity was removed. The returned flag
				// is the DeleteEntity result.
				bool wasDeleted = dataStorage.DeleteEntity(this.synchronizationSettingsSchema);
				document.Delete(dataStorage.Id);
				return wasDeleted;
			}
			// Nothing to delete counts as success.
			return true;
		}

		private DataStorage GetSynchronizationDataStorage(Document document)
		{
			// Only the first DataStorage holding a valid entity of this schema is used. Others
			// with the same schema are ignored.
			FilteredElementCollector filteredElementCollector = new FilteredElementCollector(document);
			FilteredElementCollector elementsCollector = filteredElementCollector.OfClass(typeof (DataStorage));
			foreach (DataStorage dataStorage in elementsCollector)
			{
				Entity entity = dataStorage.GetEntity(this.synchronizationSettingsSchema);
				if(entity.IsValid())
					return dataStorage;
			}
			return null;
		}

        #region IDisposable Members
        /// <summary>
        /// Releases the schema handle, and the instance cannot be used afterwards.
        /// </summary>
        public void Dispose()
        {
            if (synchronizationSettingsSchema != null)
            {
                synchronizationSettingsSchema.Dispose();
                synchronizationSettingsSchema = null;
            }
        }
        #endregion // IDisposable Members
    }
}
