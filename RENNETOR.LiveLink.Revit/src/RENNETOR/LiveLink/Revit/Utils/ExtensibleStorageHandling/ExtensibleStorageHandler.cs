/*
 * Static helpers that keep add-in data in Revit extensible storage. They handle three kinds of
 * data: a string stored on any element, the synchronization settings XML kept in a DataStorage
 * element under a versioned schema GUID, and a common XML record whose CreatedInVersion elements
 * list the add-in versions that wrote settings. Storing settings serializes
 * AssocHandler.Configurations and then adds the current version to the common record. Reading
 * imports the current schema and then every backward-compatible schema, and clearing drops the
 * settings and removes the current version again. Public methods with a useTransaction flag either
 * open their own transaction or rely on one the caller already holds, and they log exceptions and
 * return false.
 */
#region Using directives
using System;
using System.Runtime.InteropServices;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.Exceptions;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Xml.Linq;
using System.Linq;

using RENNETOR.LiveLink.Revit.Interfaces;

using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit.Interfaces.VersionHandling;
using RENNETOR.LiveLink.Revit.UI;
#endregion // Using directives

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
    /// <summary>
    /// Stateless apart from the static VendorId, Logger and VersionHandler, which every call
    /// shares.
    /// </summary>
    public class ExtensibleStorageHandler
	{
        // Vendor id set on all schemas created by this application.
        // This should ensure unique schema for accessing different data storages in a Revit Documents
        public static string VendorId = "CMPH";

        /// <summary>
        /// Catch blocks and read failures call this without a null check, so it has to be assigned
        /// before any method here runs.
        /// </summary>
        public static RENNETOR.LiveLink.Revit.Interfaces.ILogger Logger { get; set; }
        /// <summary>
        /// Several version branches test this for null before use, but the path that creates a
        /// fresh common record reads CurrentVersion directly.
        /// </summary>
        public static IVersionHandler VersionHandler { get; set; }

		/// <summary>
		/// Stores the 'data' string in an element of the current Revit document.
		/// </summary>
		/// <param name="document">The revit document for which the storage shall be made.</param>
		/// <param name="element">The element into which the information shall be stored.</param>
		/// <param name="schemaIdentifier">Identifier for the schema to store our stuff!</param>
		/// <param name="schemaName">The name of the schema. An example could be "RevitObjectsFilename".</param>
		/// <param name="fieldName">Name of the field that can hold the data we want to store. A good example could be
		/// "filename".</param>
		/// <param name="fieldDocumentation">The Documentation of the field, i.e. "filename", could be "original filename".</param>
		/// <param name="data">The string data that is to be stored.</param>
        /// <returns>A boolean that indicates if the data was succesfully stored.</returns>
        public static bool StoreStringInElement(
            Document document,
            Element element,
            Guid schemaIdentifier,
            string schemaName,
			string fieldName,
			String fieldDocumentation,
			string data)
		{
			// Opens its own transaction, so the caller must not already hold an open transaction
			// on this document.
			using (Transaction trx = new Transaction(document))
			{
				trx.Start("Store data in document");
				try
				{
					// Looks up or registers the schema by GUID first, so the Entity and Field
					// below are built against the same definition.
					Schema schema = GetSchema(schemaIdentifier, schemaName, fieldName, fieldDocumentation);
					Entity diversity = new Entity(schema);
					Field f = schema.GetField(fieldName);
					diversity.Set<string>(f, data);
					element.SetEntity(diversity);
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
					return false;
				}
				finally
				{
					// The transaction is committed in every case, including the path where the
					// catch has already chosen to return false.
					trx.Commit();
				}
			}
            return true;
		}

		/// <summary>
		/// Reads stored data from an element of the document.
		/// </summary>
		/// <param name="document">The revit doc from which the storage is retrieved.</param>
		/// <param name="element">The element from which the information shall be read.</param>
		/// <param name="schemaIdentifier">Identifier for the schema to read.</param>
		/// <param name="schemaName">The name of the schema. An example could be "RevitObjectsFilename".</param>
		/// <param name="fieldName">Name of the field that holds the data we wish to read. A good example could be
		/// "filename".</param>
		/// <param name="fieldDocumentation">The Documentation of the field, i.e. "filename", could be "original filename".</param>
		/// <param name="storedData">The string that contains data read.</param>
        /// <returns>A boolean that indicates if the data was succesfully read.</returns>
        public static bool ReadStoredStringInElement(
            Document document,
            Element element,
            Guid schemaIdentifier,
			string schemaName,
			string fieldName,
			String fieldDocumentation,
			out String storedData)
		{
			// The read is wrapped in a transaction just like the store, and it is committed the
			// same way in the finally.
			using (Transaction trx = new Transaction(document))
			{
				storedData = null; 
				trx.Start("Retrieve stored data in Element");
				try
				{
					// GetEntity yields an invalid entity rather than null when the element holds
					// nothing under this schema, hence the IsValid check.
					Entity diversity = element.GetEntity(
						GetSchema(schemaIdentifier,schemaName,fieldName,fieldDocumentation)
						);
					if (!diversity.IsValid())
					{
						Logger.Log( string.Format("Failed to retrieve entity: {0} in schema: {1} in Element: {2}",
							fieldName ,schemaName, element.Name));
						return false;
					}
					storedData = diversity.Get<string>(fieldName);
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
					return false;
				}
				finally
				{
					trx.Commit();
				}
			}
			return true;
		}
		/// <summary>
		/// With useTransaction false, the caller must already have a transaction open, because
		/// writing a DataStorage and its entity modifies the document.
		/// </summary>
		public static bool StoreSynchronizationSettings(Document document, bool useTransaction)
		{
			if (useTransaction)
			{
				using (Transaction trx = new Transaction(document))
				{
					trx.Start("Store stored data in document");
					try
					{
						// Both the settings and the common-record version update run inside this
						// one transaction.
						StoreSynchronizationSettings(document);
					}
					catch (Exception ex)
					{
						Logger.LogException(ex);
						return false;
					}
					finally
					{
						trx.Commit();
					}
					return true;
				}
			}
			try
			{
				StoreSynchronizationSettings(document);
				return true;
			}
			catch (Exception ex)
			{
				Logger.LogException(ex);
				return false;
			}
		}

		/// <summary>
		/// The order matters: the settings XML is written first and the current version is recorded
		/// afterwards. Passing false to AddVersionToCommonStorage keeps that step in the caller's
		/// transaction instead of opening a nested one.
		/// </summary>
		private static void StoreSynchronizationSettings(Document document)
		{
			/* Create string to store */
			XElement configurationsXml = AssocHandler.CreateConfigurationSettingsXml(
				AssocHandler.Configurations, VersionHandler);
			string data = configurationsXml.ToString();
			/* Store xml */
			SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
						
			synchronizationSettingsStorage.WriteSynchronizationSettings(document, data);
		    // The returned flag is ignored, so a failure to record the version leaves the settings
		    // stored without any error being reported here.
		    AddVersionToCommonStorage(document, false);
		}
        
        /// <summary>
        /// Replays one stored settings string into the shared AssocHandler configurations through
        /// AddStoredDataCommand.
        /// </summary>
        private static void ImportStoredData(Document document, string storedData)
        {
            // The delegate carries the document in a closure, so it recomputes adjacency against
            // this document whenever the command calls it.
            CurrentAssoc currentAssoc = new CurrentAssoc
            {
                Configurations = AssocHandler.Configurations,
                Parameters = AssocHandler.Parameters,
                AddSpatialElementsBoundaryAdjacencyForSelectedRooms = configuration =>
                {
                    // recompute spatial element boundary adjacency
                    List<SpatialElement> selectedSpatialElements = SpatialElementUtils.GetSpatialElementsByUniqueIds(document,
                        configuration.Settings.SelectedRooms, true);
                    // The configuration's boundary adjacency is replaced wholesale by the
                    // adjacency of the rooms that were resolved from its SelectedRooms unique ids.
                    configuration.SpatialElementBoundaryAdjacency = SpatialElementUtils.GetAdjacentBoundaries(document,
                         selectedSpatialElements);
                },
            };

            /* Import  */
            ICommand command = new AddStoredDataCommand(storedData, currentAssoc);
            // The command mutates AssocHandler.Configurations directly, so importing twice adds
            // the stored data twice.
            command.Execute(AssocHandler.Configurations);
        }

	    /// <summary>
	    /// The return value reflects only the current-schema storage. Backward-compatible schemas
	    /// are still read and imported even when that read finds nothing.
	    /// </summary>
	    public static bool ReadSynchronizationSettings(Document document, IDialogUtils dialogUtils)
		{
			using (Transaction trx = new Transaction(document))
			{
				string storedData = null;
				trx.Start("Retrieve data in document");
			    bool wasStored;
				try
				{
					/* Prepare */
					SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
					wasStored = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);
					if (wasStored)
					{
                        ImportStoredData(document, storedData);
                    }
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
					return false;
				}
				finally
				{
					trx.Commit();
				}

                // This runs after the first transaction has been committed, because
                // ReadBackwardCompatibleSynchronizationSettings opens a transaction of its own.
                ReadBackwardCompatibleSynchronizationSettings(document);
                return wasStored;
			}
        }

        /// <summary>
        /// Every schema version that holds data gets imported. A document with both an old and a
        /// new version stored is therefore imported more than once.
        /// </summary>
        public static bool ReadBackwardCompatibleSynchronizationSettings(Document document)
        {
            bool foundSettingSchema = false;
            // Each value of the BackwardCompatibleVersions enum maps to its own schema GUID
            // through SchemaIdentifiers.
            var versions = Enum.GetValues(typeof(BackwardCompatibleVersions)).Cast<BackwardCompatibleVersions>();
            using (Transaction trx = new Transaction(document))
            {
                string storedData = null;
                trx.Start("Retrieve data in document");
                try
                {
                    foreach (var version in versions)
                    {
                        bool wasStored = false;

                        SynchronizationSettingsStorage synchronizationSettingsStorage =
                            new SynchronizationSettingsStorage(version, Logger);
                        // A missing DataStorage for a version only logs and returns false, so the
                        // loop moves on to the next version.
                        wasStored = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);
                        if (wasStored)
                        {
                            foundSettingSchema = true;
                            ImportStoredData(document, storedData);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the loop, but the versions imported before it stay
                    // imported, and the result still reflects whatever had been found.
                    Logger.LogException(ex);
                }
                finally
                {
                    trx.Commit();
                }
            }
            return foundSettingSchema;
        }
        
        #region Common settings

        /// <summary>
        /// Sets the flag to true when any CreatedInVersion element in the common record compares
        /// above zero against the current version. Otherwise the flag is left unchanged.
        /// </summary>
        private static void DocumentContainsFutureVersionConfigurations(Document document, string storedData, ref bool containsFutureVersionsConfigurations)
        {
            /* Read */
            CommonSynchronizationSettingsStorage synchronizationSettingsStorage = new CommonSynchronizationSettingsStorage(Logger);
            bool wasStored = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);

            // parse data
            if (wasStored)
            {
                XDocument root = XDocument.Parse(storedData);
                if (root == null)
                {
                    containsFutureVersionsConfigurations = false;
                    return;
                }
                // Only the first Configurations element is examined, at any depth in the stored
                // document.
                XElement configurations = root.Descendants("Configurations").FirstOrDefault();
                IEnumerable<XElement> configurationsCreatedInVersionElements = null;
                if (configurations != null)
                {
                    configurationsCreatedInVersionElements = configurations.Descendants("CreatedInVersion");
                }
                if (configurationsCreatedInVersionElements != null && VersionHandler != null)
                {
                    try
                    {
                        // Each element value is parsed with the Version constructor. A malformed
                        // value throws, the exception is logged, and the scan stops with the flag
                        // as it stood.
                        foreach (XElement createdInVersionElement in configurationsCreatedInVersionElements)
                        {
                            var version = new Version(createdInVersionElement.Value);
                            // For example, with stored versions 1.0 and 3.0 and a comparison above
                            // zero for 3.0, the flag becomes true and the loop breaks.
                            if (VersionHandler.CompareRennetorReleaseVersionAgainstCurrentVersion(version) > 0)
                            { 
                                containsFutureVersionsConfigurations = true;
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                    }
                }
            }
        }
        /// <summary>
        /// Checks whether the document contains configurations created in a future version.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="useTransaction">Should a new transaction be started</param>
        /// <returns>True if the settings is stored in the 'future' (new) data storage</returns>
        public static bool DocumentContainsFutureVersionConfigurations(Document document, bool useTransaction)
        {
            // The storedData variable is passed by value, so nothing read by the helper comes back
            // here.
            string storedData = null;
            bool containsFutureVersionsConfigurations = false;
            if (useTransaction)
            {
                using (Transaction trx = new Transaction(document))
                {
                    trx.Start("Retrieve data in document");
                    try
                    {
                        DocumentContainsFutureVersionConfigurations(document, storedData,
                            ref containsFutureVersionsConfigurations);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        return false;
                    }
                    finally
                    {
                        trx.Commit();
                    }
                }
            }
            else
            {
                try
                {
                    DocumentContainsFutureVersionConfigurations(document, storedData, ref containsFutureVersionsConfigurations);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                    return false;
                }
            }
            return containsFutureVersionsConfigurations;
        }
        /// <summary>
        /// Only the current schema's DataStorage is checked, and the string that was read is
        /// discarded.
        /// </summary>
        public static bool DocumentContainsConfigurations(Document document, bool useTransaction)
        {
            string storedData = null;
            bool wasStored = false;
            if (useTransaction)
            {
                using (Transaction trx = new Transaction(document))
                {
                    trx.Start("Retrieve data in document");
                    try
                    {
                        /* Prepare */
                        SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
                        bool wasStoredData = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);
                        wasStored = wasStoredData;
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        return false;
                    }
                    finally
                    {
                        trx.Commit();
                    }
                }
            }
            else
            {
                try
                {
                    /* Prepare */
                    SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
                    bool wasStoredData = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);
                    wasStored = wasStoredData;
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                    return false;
                }
            }
            return wasStored;
        }

        /// <summary>
        /// The return inside the try still passes through the finally, so the transaction commits
        /// before the result reaches the caller.
        /// </summary>
        public static bool AddVersionToCommonStorage(Document document, bool useTransaction)
        {
            if (useTransaction)
            {
                using (Transaction trx = new Transaction(document))
                {
                    trx.Start("Retrieve data in document");
                    try
                    {
                        return AddVersionToCommonStorage(document);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        return false;
                    }
                    finally
                    {
                        trx.Commit();
                    }
                }
            }
            try
            {
                return AddVersionToCommonStorage(document);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Ensures the common record lists the current version, writing the record only when that
        /// entry is missing.
        /// </summary>
        private static bool AddVersionToCommonStorage(Document document)
        {

            string storedData = null;
            /* Prepare */
            CommonSynchronizationSettingsStorage synchronizationSettingsStorage = new CommonSynchronizationSettingsStorage(Logger);

            // This storage object uses the common schema, not the versioned settings schema.
            bool wasStored = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);
            if (wasStored)
            {
                // Parsing throws on malformed XML, and the public wrapper catches that and returns
                // false.
                XDocument root = XDocument.Parse(storedData);
                XElement configurations = null;
                if (root != null)
                {
                    configurations = root.Descendants("Configurations").FirstOrDefault();
                }
                IEnumerable<XElement> configurationsCreatedInVersionElements = null;
                if (configurations != null)
                {
                    configurationsCreatedInVersionElements = configurations.Descendants("CreatedInVersion");
                    if (configurationsCreatedInVersionElements != null && VersionHandler != null)
                    {
                        try
                        {
                             // Returns early without writing when an entry already matches the
                             // current version, so repeated stores do not duplicate it.
                             foreach (XElement createdInVersionElement in configurationsCreatedInVersionElements)
                            {
                                var version = new Version(createdInVersionElement.Value);
                                // For example, with stored entries 1.0 and 2.0 and a current
                                // version of 2.0, the comparison returns zero on the second entry
                                // and nothing is written.
                                if (VersionHandler.CompareRennetorReleaseVersionAgainstCurrentVersion(version) == 0)
                                {
                                    return true;
                                }
                        }
                            // When no entry matched, a new CreatedInVersion holding the current
                            // version is appended to the existing Configurations element and the
                            // whole document is written back.
                            var createdInVersionElement2 = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                            configurations.Add(createdInVersionElement2);
                        string data = root.ToString();
                        StoreCommonSynchronizationSettings(document, data);
                        return true;
                    }
                        catch (Exception ex)
                    {
                        Logger.LogException(ex);
                            return false;
                    }
                }
                    if (configurationsCreatedInVersionElements == null && VersionHandler != null)
                    {
                        var createdInVersionElement = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                                configurations.Add(createdInVersionElement);
                                string data = root.ToString();
                                StoreCommonSynchronizationSettings(document, data);
                                return true;
                            }
                
                }
                else
                {
                    // No Configurations element in the stored data
                    if (root != null)
                    {

                        // Handles stored XML that has a root but no Configurations element.
                        XElement createdInVersionElement = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                        XElement configurationsElement = new XElement("Configurations", createdInVersionElement);
                        root.Add(configurationsElement);
                        string data = root.ToString();
                        StoreCommonSynchronizationSettings(document, data);               
                        return true;
                    }
                }
            }
            else
            {
                // When there is no common record yet, it is built as Root, Configurations,
                // CreatedInVersion and written as a new DataStorage entity.
                var root = new XDocument();

                XElement createdInVersionElement = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                XElement configurationsElement = new XElement("Configurations", createdInVersionElement);
                root.Add(new XElement("Root", configurationsElement));
                string data = root.ToString();
                StoreCommonSynchronizationSettings(document, data);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes every CreatedInVersion entry that compares equal to the current version and
        /// writes the record back, even when nothing was removed.
        /// </summary>
        private static void RemoveVersionFromCommonStorage(Document document)
        {
            string storedData = null;
            /* Prepare */
            CommonSynchronizationSettingsStorage synchronizationSettingsStorage = new CommonSynchronizationSettingsStorage(Logger);
            bool wasStored = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);

            if (wasStored)
            {
                XDocument root = XDocument.Parse(storedData);
                if (root == null)
                {
                    return;
                }
                XElement configurations = root.Descendants("Configurations").FirstOrDefault();
                if (configurations == null)
                {
                    return;
                }
                IEnumerable<XElement> configurationsCreatedInVersionElements = null;
                if (configurations != null)
                {
                    configurationsCreatedInVersionElements = configurations.Descendants("CreatedInVersion");
                }
                if(configurationsCreatedInVersionElements != null && VersionHandler != null)
                {
                    try
                    {
                        // Matches are collected before any removal, because Descendants is
                        // evaluated lazily over the live tree that the removals change.
                        var removeList = new List<XElement>(); // prevent collection was modified
                        foreach (XElement createdInVersionElement in configurationsCreatedInVersionElements)
                        {
                            Version version = new Version(createdInVersionElement.Value);
                            if (VersionHandler.CompareRennetorReleaseVersionAgainstCurrentVersion(version) == 0)
                            {
                                removeList.Add(createdInVersionElement);
                            }
                        }
                        // The removal happens only after enumeration has finished, so the earlier
                        // loop has already seen every element.
                        foreach(XElement createdInVersionElement in removeList)
                        {
                            createdInVersionElement.Remove();
                        }
                        // Entries from other versions stay in place, so other versions that still
                        // use the document remain listed.
                        string data = root.ToString();
                        StoreCommonSynchronizationSettings(document, data);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Errors are only logged, and nothing is reported back to the caller.
        /// </summary>
        public static void RemoveVersionFromCommonStorage(Document document, bool useTransaction)
        {
            if (useTransaction)
            {
                using (Transaction trx = new Transaction(document))
                {
                    trx.Start("Retrieve data in document");
                    try
                    {
                        RemoveVersionFromCommonStorage(document);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                    }
                    finally
                    {
                        trx.Commit();
                    }
                }
            }
            else
            {
                try
                {
                    RemoveVersionFromCommonStorage(document);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
            }
        }

        private static void StoreCommonSynchronizationSettings(Document document, string data)
        {
            CommonSynchronizationSettingsStorage synchronizationSettingsStorage = new CommonSynchronizationSettingsStorage(Logger);
            synchronizationSettingsStorage.WriteSynchronizationSettings(document, data);
        }

        #endregion // Common settings

       
        /// <summary>
        /// Deletes the settings entity together with its DataStorage element, then removes the
        /// current version from the common record. The return value reflects only the settings
        /// deletion.
        /// </summary>
        public static bool ClearSynchronizationSettings(Document document, bool useTransaction)
		{
			bool wasDeleted;
			if (useTransaction)
			{
				using (Transaction trx = new Transaction(document))
				{
					trx.Start("Clear data in document");
					try
					{
						/* Prepare */
						SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);

                        /* Clear */
                        wasDeleted = synchronizationSettingsStorage.Clear(document);
					}
					catch (Exception ex)
					{
						Logger.LogException(ex);
						return false;
					}
					finally
					{
						trx.Commit();
					}
				}
                // The version is removed in a separate transaction after the clear has committed,
                // so a failure here does not undo the clear.
                RemoveVersionFromCommonStorage(document, true);
                return wasDeleted;
            }
			try
			{
				/* Prepare */
				SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);

				/* Clear */
				wasDeleted = synchronizationSettingsStorage.Clear(document);
                // With no new transaction requested, the version removal runs in the caller's
                // transaction, after the settings clear.
                RemoveVersionFromCommonStorage(document, false);
                return wasDeleted;
            }
			catch (Exception ex)
			{
				Logger.LogException(ex);
				return false;
			}
		}

		/// <summary>
		/// Returns the schema already registered under the GUID, or builds one with a single string
		/// field. This means schemaName, fieldName and fieldDocumentation only take effect the
		/// first time a GUID is registered.
		/// </summary>
		private static Schema GetSchema(Guid schemaIdentifier, string schemaName, string fieldName, string fieldDocumentation)
		{
			Schema schema = Schema.Lookup(schemaIdentifier);
			if (schema != null)
			{
				return schema;
			}

			// With vendor access levels on both read and write, the schema can only be used by an
			// add-in whose vendor id matches VendorId.
			SchemaBuilder sb = new SchemaBuilder(schemaIdentifier);
			sb.SetReadAccessLevel(AccessLevel.Vendor);
			sb.SetWriteAccessLevel(AccessLevel.Vendor);
			sb.SetVendorId(VendorId);

            FieldBuilder fb = sb.AddSimpleField(fieldName, typeof(string));
		    fb.SetDocumentation(fieldDocumentation);
		    sb.SetSchemaName(schemaName);
			schema = sb.Finish();
			return schema;
		}
	}
}
