/*
 * Reads and writes strings kept in Revit extensible storage: free strings on elements, through a
 * schema found or built on demand, and the synchronization settings, which go from AssocHandler to
 * XML and from stored XML back into AssocHandler.Configurations and AssocHandler.Parameters. A
 * common storage holds a Configurations block of CreatedInVersion entries. Saving settings adds
 * the running version there, clearing removes it, and a check reports whether any entry is newer
 * than the running release. Most public methods take useTransaction: they open and commit their
 * own Transaction, or run inside one the caller already holds. The static Logger and
 * VersionHandler are shared by all methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Xml.Linq;

using LiveLinkForRevitUtils.AssocHandling;

using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Interfaces.VersionHandling;
using SpatialElementUtils = LiveLinkForRevitUtils.SpatialElementUtils;
using AssocHandler = LiveLinkForRevitUtils.AssocHandling.AssocHandler;

namespace RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling
{
    public class ExtensibleStorageHandler
    {
        /// <summary>
        /// VendorId should be the same as in the Addin file
        /// </summary>
        public static string VendorId = "CMPH";

        /// <summary>
        /// Every catch block here and the missing-entity path call it with no null check, so it
        /// must be assigned before any of these methods can fail.
        /// </summary>
        public static ILogger Logger { get; set; }
        /// <summary>
        /// Where it is null, the version comparison paths are skipped; the paths that build a new
        /// Configurations block read CurrentVersion from it directly.
        /// </summary>
        public static IVersionHandler VersionHandler { get; set; }

        /// <summary>
        /// Stores a string in an elemenment
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="element">Element</param>
        /// <param name="schemaIdentifier">schema identifier. Used to find schema</param>
        /// <param name="schemaName">Schema name</param>
        /// <param name="fieldName">Field name</param>
        /// <param name="fieldDocumentation">Field documentation</param>
        /// <param name="data">String containint the stored data</param>
        /// <returns>true or false.</returns>
        public static bool StoreStringInElement(Document document, Element element, Guid schemaIdentifier, string schemaName, string fieldName, string fieldDocumentation, string data)
        {
            // Writing an entity changes the document, so the whole write runs in a transaction
            // that this method opens itself.
            using (Transaction t = new Transaction(document))
            {
                // Start sits outside the try, so a failure to start the transaction is not caught
                // here and reaches the caller.
                t.Start("Store data in document");

                try
                {
                    // When a schema with this GUID already exists it is returned unchanged, and
                    // the names passed are not used; fieldName must then name a string field that
                    // schema really has, or the Set below fails and false is returned.
                    Schema schema = GetSchema(schemaIdentifier, schemaName, fieldName, fieldDocumentation);

                    Entity entity = new Entity(schema);
                    Field field = schema.GetField(fieldName);

                    // setting a string value to the field
                    entity.Set(field, data);

                    // An element holds one entity per schema, so this replaces any string stored
                    // earlier under the same schema.
                    element.SetEntity(entity);
                }
                catch (Exception ex)
                {
                    // The finally block still commits before false is returned, so a schema
                    // registered before the failure stays in place.
                    Logger.LogException(ex);
                    return false;
                }
                finally
                {
                    // Runs on success and on failure alike; no path in this method rolls the
                    // transaction back.
                    t.Commit();
                }
            }
            return true;
        }

        /// <summary>
        /// Retrieves the stored data in an element
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="element">Element</param>
        /// <param name="schemaIdentifier">schema identifier. Used to find schema</param>
        /// <param name="schemaName">Schema name</param>
        /// <param name="fieldName">Field name</param>
        /// <param name="fieldDocumentation">Field documentation</param>
        /// <param name="storedData">Output string parameter containing the stored data</param>
        /// <returns>true or false. storedData contains the retrieved data on true</returns>
        public static bool ReadStoredStringInElement(Document document, Element element, Guid schemaIdentifier, string schemaName, string fieldName, string fieldDocumentation, out string storedData)
        {
            // GetSchema may build and register a schema, and that happens inside this transaction
            // even though the element itself is only read.
            using (Transaction t = new Transaction(document))
            {
                // Set first so that every false return leaves storedData null.
                storedData = null;
                t.Start("Retrieve stored data in Element");

                try
                {
                    Schema schema = GetSchema(schemaIdentifier, schemaName, fieldName, fieldDocumentation);

                    // An element with no entity of this schema yields an entity whose IsValid is
                    // false, which is handled below as a logged failure.
                    Entity entity = element.GetEntity(schema);
                    if (!entity.IsValid())
                    {
                        Logger.Log(string.Format("Failed to retrieve entity: {0} in schema: {1} in Element: {2}", fieldName, schemaName, element.Name));
                        return false;
                    }

                    // The value is read by field name; a field of another type throws, and the
                    // catch returns false.
                    storedData = entity.Get<string>(fieldName);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                    return false;
                }
                finally
                {
                    t.Commit();
                }
            }
            return true;
        }

        /// <summary>
        /// Stores the current synchronization settings to the document. Uses Transaction.
        /// </summary>
        /// <param name="document">Document</param>
        /// <param name="useTransaction">true or false</param>
        /// <returns>true or false</returns>
        public static bool StoreSynchronizationSettings(Document document, bool useTransaction)
        {
            // With true, the write gets its own transaction, committed even after a logged
            // failure; with false, it runs in the transaction the caller already holds.
            if (useTransaction)
            {
                using (Transaction t = new Transaction(document))
                {
                    t.Start("Store stored data in document");
                    try
                    {
                        // Any exception is logged and gives false, yet the finally still commits
                        // what was written before it.
                        StoreSynchronizationSettings(document);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        return false;
                    }
                    finally
                    {
                        t.Commit();
                    }
                }
                return true;
            }

            // Path for a caller that already has a transaction open; the write modifies the
            // document, so one must be open.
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
        /// Serializes all of AssocHandler.Configurations to XML with the version handler and
        /// overwrites the settings storage with it. It then records the running version in common
        /// storage without a new transaction, so the whole method needs one already open.
        /// </summary>
        private static void StoreSynchronizationSettings(Document document)
        {
            XElement synchronizarionSettings = AssocHandler.CreateConfigurationSettingsXml(AssocHandler.Configurations, VersionHandler);
            string data = synchronizarionSettings.ToString();

            SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
            synchronizationSettingsStorage.WriteSynchronizationSettings(document, data);

            // The result is ignored: a failure to record the version does not change what
            // StoreSynchronizationSettings returns.
            AddVersionToCommonStorage(document, false);
        }

        /// <summary>
        /// Retrieves the synchronization settings and populates the AssocHandler
        /// </summary>
        /// <param name="document">Document</param>
        /// <returns>true if valid synchronization settings are found. Otherwise false</returns>
        public static bool ReadSynchronizationSettings(Document document, IDialogUtils dialogUtils)
        {
            // Assigned inside the try; if an exception comes first, the catch returns false, so
            // the final return always reads a set value.
            bool containsValidConfigurations;
            string storedData = null;
            using (Transaction t = new Transaction(document))
            {
                t.Start("Retrieve data in document");
                try
                {
                    SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
                    // False when no DataStorage carries the settings entity; nothing is parsed
                    // then, but the backward-compatible read below still runs.
                    containsValidConfigurations = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);

                    if (containsValidConfigurations)
                    {
                        XElement synchronizarionSettings = XElement.Parse(storedData);

                        // Configurations already loaded are kept and new ones are added to them. A
                        // configuration whose Id is already a key makes Add throw, so the catch
                        // logs it and returns false; configurations added before it stay, and the
                        // older formats are then not read.
                        AssocHandler.Configurations = AssocHandler.Configurations ?? new Dictionary<string, Configuration>();
                        foreach (var configurationXElement in synchronizarionSettings.Descendants("Configuration"))
                        {
                            Configuration config = new Configuration(configurationXElement);

                            // Rooms listed in SelectedRooms are looked up by UniqueId in this
                            // document, and their adjacent boundaries are computed now, so each
                            // loaded configuration carries data from the open model.
                            List<SpatialElement> spatialElements = SpatialElementUtils.GetSpatialElementsByUniqueIds(document, config.Settings.SelectedRooms, true);
                            config.SpatialElementBoundaryAdjacency = (RENNETOR.LiveLink.Revit.Interfaces.ISpatialElementsBoundaryAdjacency)SpatialElementUtils.GetAdjacentBoundaries(document, spatialElements);

                            AssocHandler.Configurations.Add(config.Id, config);
                        }

                        // Descendants walks the whole tree, so ParameterAssocInfo elements nested
                        // at any depth are found. AssocHandler.Parameters must already exist,
                        // since unlike Configurations it is not created here.
                        foreach (var parametersXElement in synchronizarionSettings.Descendants("Parameters"))
                        {
                            foreach (var parametersAssocInfoElement in parametersXElement.Descendants("ParameterAssocInfo"))
                            {
                                ParameterAssocInfo paramAssocInfo = new ParameterAssocInfo(parametersAssocInfoElement);

                                // A link already held, with the same Id and TransferName, is
                                // skipped, so no read adds it twice.
                                if (!AssocHandler.Parameters.Any(p => p.Id == paramAssocInfo.Id && p.TransferName == paramAssocInfo.TransferName))
                                {
                                    AssocHandler.Parameters.Add(paramAssocInfo);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                    return false;
                }
                finally
                {
                    // Committed before the older formats are read, since that read opens a
                    // transaction of its own.
                    t.Commit();
                }
            }

            // retrieve synchronization settings stored by earlier versions
            ReadBackwardCompatibleSynchronizationSettings(document);

            // Reflects only the current-format read; whether older-format settings were found does
            // not change the result.
            return containsValidConfigurations;
        }

        /// <summary>
        /// Retrieves the synchronization settings and populates the AssocHandler
        /// </summary>
        /// <param name="document">Document</param>
        /// <returns>true if valid synchronization settings are found. Otherwise false</returns>
        public static bool ReadBackwardCompatibleSynchronizationSettings(Document document)
        {
            // Becomes true as soon as either older format holds settings, even if parsing them
            // fails afterwards.
            bool containsValidConfigurations = false;

            // Enum.GetValues yields the values in ascending order; only V50 and V51 have cases
            // below, and any other value is passed over.
            var revitVersions = Enum.GetValues(typeof(BackwardCompatibleVersions)).Cast<BackwardCompatibleVersions>();

            string storedData = null;
            // Opens its own transaction unconditionally; ReadSynchronizationSettings calls this
            // only after committing its own.
            using (Transaction t = new Transaction(document))
            {
                t.Start("Retrieve data in document");
                try
                {
                    foreach (BackwardCompatibleVersions version in revitVersions)
                    {
                        switch (version)
                        {
                            // Older-format configurations are merged: an Id already present is
                            // skipped. A new one keeps its Selected flag only if the dictionary
                            // was empty. Example: A is already loaded and V50 holds B marked
                            // selected, so B is added with Selected set to false. This format
                            // carries no parameter links.
                            case BackwardCompatibleVersions.V50:
                                ExtensibleStorageHandling.V50.SynchronizationSettingsStorage synchronizationSettingsStorage = new ExtensibleStorageHandling.V50.SynchronizationSettingsStorage(Logger);
                                bool configPresent = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);
                                if (configPresent)
                                {
                                    containsValidConfigurations = true;
                                    XElement synchronizarionSettings = XElement.Parse(storedData);

                                    AssocHandler.Configurations = AssocHandler.Configurations ?? new Dictionary<string, Configuration>();
                                    foreach (var configurationXElement in synchronizarionSettings.Descendants("Configuration"))
                                    {
                                        Configuration config = new Configuration(configurationXElement);

                                        List<SpatialElement> spatialElements = SpatialElementUtils.GetSpatialElementsByUniqueIds(document, config.Settings.SelectedRooms, true);
                                        config.SpatialElementBoundaryAdjacency = (RENNETOR.LiveLink.Revit.Interfaces.ISpatialElementsBoundaryAdjacency)SpatialElementUtils.GetAdjacentBoundaries(document, spatialElements);

                                        if (!AssocHandler.Configurations.ContainsKey(config.Id))
                                        {
                                            // we do not want more than one configuration to be selected
                                            if (AssocHandler.Configurations.Count > 0)
                                            {
                                                config.Selected = false;
                                            }
                                            AssocHandler.Configurations.Add(config.Id, config); 
                                        }
                                    }
                                }
                                break;
                            // Same merge as V50, and this format also carries parameter links,
                            // which are added unless one with the same Id and TransferName is
                            // already held.
                            case BackwardCompatibleVersions.V51:
                                ExtensibleStorageHandling.V51.SynchronizationSettingsStorage storage = new ExtensibleStorageHandling.V51.SynchronizationSettingsStorage(Logger);
                                configPresent = storage.ReadSynchronizationSettings(document, out storedData);
                                if (configPresent)
                                {
                                    containsValidConfigurations = true;
                                    XElement synchronizarionSettings = XElement.Parse(storedData);

                                    AssocHandler.Configurations = AssocHandler.Configurations ?? new Dictionary<string, Configuration>();
                                    foreach (var configurationXElement in synchronizarionSettings.Descendants("Configuration"))
                                    {
                                        Configuration config = new Configuration(configurationXElement);

                                        List<SpatialElement> spatialElements = SpatialElementUtils.GetSpatialElementsByUniqueIds(document, config.Settings.SelectedRooms, true);
                                        config.SpatialElementBoundaryAdjacency = (RENNETOR.LiveLink.Revit.Interfaces.ISpatialElementsBoundaryAdjacency)SpatialElementUtils.GetAdjacentBoundaries(document, spatialElements);

                                        if (!AssocHandler.Configurations.ContainsKey(config.Id))
                                        {
                                            // we do not want more than one configuration to be selected
                                            if (AssocHandler.Configurations.Count > 0)
                                            {
                                                config.Selected = false;
                                            }
                                            AssocHandler.Configurations.Add(config.Id, config);
                                        }
                                    }

                                    foreach (var parametersXElement in synchronizarionSettings.Descendants("Parameters"))
                                    {
                                        foreach (var parametersAssocInfoElement in parametersXElement.Descendants("ParameterAssocInfo"))
                                        {
                                            ParameterAssocInfo paramAssocInfo = new ParameterAssocInfo(parametersAssocInfoElement);

                                            // As with configurations, an entry already loaded
                                            // (same Id and TransferName) is not added again.
                                            if (!AssocHandler.Parameters.Any(p => p.Id == paramAssocInfo.Id && p.TransferName == paramAssocInfo.TransferName))
                                            {
                                                AssocHandler.Parameters.Add(paramAssocInfo);
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure is only logged: the version loop stops there, and the result still
                    // reports any older storage found before it.
                    Logger.LogException(ex);
                }
                finally
                {
                    t.Commit();
                }
            }
            return containsValidConfigurations;
        }

        /// <summary>
        /// Contains any future versions configurations
        /// </summary>
        private static void DocumentContainsFutureVersionConfigurations(Document document, string storedData, ref bool containsFutureVersionsConfigurations)
        {
            // Scans every CreatedInVersion under the first Configurations element of the common
            // storage and sets the flag at the first one ranked newer than the running version.
            // The incoming storedData is overwritten by this read. The flag is left unchanged when
            // there is no storage, no Configurations element or no VersionHandler.
            CommonSynchronizationSettingsStorage css = new CommonSynchronizationSettingsStorage(Logger);
            bool containsValidConfigurations = css.ReadSynchronizationSettings(document, out storedData);

            if (containsValidConfigurations)
            {
                XDocument configurationDocument = XDocument.Parse(storedData);
                if (configurationDocument == null)
                {
                    containsFutureVersionsConfigurations = false;
                    return;
                }

                XElement root = configurationDocument.Descendants("Configurations").FirstOrDefault();
                IEnumerable<XElement> createdInRennetorVersionElements = null;
                if (root != null)
                {
                    createdInRennetorVersionElements = root.Descendants("CreatedInVersion");
                }
                if (createdInRennetorVersionElements != null && VersionHandler != null)
                {
                    try
                    {
                        foreach (var createdInRennetorVersionElement in createdInRennetorVersionElements)
                        {
                            Version createdInRennetorVersion = new Version(createdInRennetorVersionElement.Value);

                            // The code treats a result above zero as a stored version newer than
                            // the running one; an equal or older version does not set the flag.
                            if (VersionHandler.CompareRennetorReleaseVersionAgainstCurrentVersion(createdInRennetorVersion) > 0)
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
        /// False means either that no newer version was found or that the read failed; the two
        /// cases are not told apart.
        /// </summary>
        public static bool DocumentContainsFutureVersionConfigurations(Document document, bool useTransaction)
        {
            string storedData = null;
            bool containsFutureVersionsConfigurations = false;

            if (useTransaction)
            {
                using (Transaction t = new Transaction(document))
                {
                    t.Start("Retrieve data in document");
                    try
                    {
                        // storedData is only scratch space; its null value is replaced inside the
                        // call.
                        DocumentContainsFutureVersionConfigurations(document, storedData, ref containsFutureVersionsConfigurations);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        return false;
                    }
                    finally
                    {
                        t.Commit();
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
        /// Reports only whether a DataStorage carries a valid settings entity; the stored XML is
        /// not parsed, so a malformed string still counts as present.
        /// </summary>
        public static bool DocumentContainsConfigurations(Document document, bool useTransaction)
        {
            string storedData = null;
            bool containsConfigurations = false;

            if (useTransaction)
            {
                using (Transaction t = new Transaction(document))
                {
                    t.Start("Retrieve data in document");
                    try
                    {
                        SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
                        bool containsValidConfigurations = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);

                        containsConfigurations = containsValidConfigurations;
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        return false;
                    }
                    finally
                    {
                        t.Commit();
                    }
                }
            }
            else
            {
                try
                {
                    SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
                    bool containsValidConfigurations = synchronizationSettingsStorage.ReadSynchronizationSettings(document, out storedData);

                    containsConfigurations = containsValidConfigurations;
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                    return false;
                }
            }
            return containsConfigurations;
        }

        /// <summary>
        /// Makes sure the common storage lists the running version under Configurations. Nothing is
        /// written when an entry already ranks equal to it. When the storage holds no data, a new
        /// document
        /// &lt;Root&gt;&lt;Configurations&gt;&lt;CreatedInVersion&gt;current&lt;/CreatedInVersion&gt;&lt;/Configurations&gt;&lt;/Root&gt;
        /// is written.
        /// </summary>
        private static bool AddVersionToCommonStorage(Document document)
        {
            string storedData = null;

            CommonSynchronizationSettingsStorage css = new CommonSynchronizationSettingsStorage(Logger);
            bool containsValidConfigurations = css.ReadSynchronizationSettings(document, out storedData);
            if (containsValidConfigurations)
            {
                XDocument configurationDocument = XDocument.Parse(storedData);
                XElement root = null;
                if (configurationDocument != null)
                {
                    root = configurationDocument.Descendants("Configurations").FirstOrDefault();
                }

                IEnumerable<XElement> createdInRennetorVersionElements = null;
                if (root != null)
                {
                    createdInRennetorVersionElements = root.Descendants("CreatedInVersion");
                    if (createdInRennetorVersionElements != null && VersionHandler != null)
                    {
                        try
                        {
                            foreach (var createdInRennetorVersionElement in createdInRennetorVersionElements)
                            {
                                Version createdInRennetorVersion = new Version(createdInRennetorVersionElement.Value);

                                // A result of zero is taken as the same release, so the storage is
                                // left unchanged and true is returned.
                                if (VersionHandler.CompareRennetorReleaseVersionAgainstCurrentVersion(createdInRennetorVersion) == 0)
                                {
                                    return true; // version already exists so we don't need to add it
                                }
                            }

                            // The version object becomes the element text through its string form,
                            // the same form new Version parses back when it is read.
                            XElement newCreatedInVersion = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                            root.Add(newCreatedInVersion);

                            string data = configurationDocument.ToString();
                            // The whole XML is written back, replacing the stored string rather
                            // than appending to it.
                            StoreCommonSynchronizationSettings(document, data);

                            return true;
                        }
                        catch (Exception ex)
                        {
                            Logger.LogException(ex);
                            return false;
                        }
                    }
                    else if (createdInRennetorVersionElements == null && VersionHandler != null)
                    {
                        // create version numbers
                        XElement newCreatedInVersion = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                        root.Add(newCreatedInVersion);

                        string data = configurationDocument.ToString();
                        StoreCommonSynchronizationSettings(document, data);

                        return true;
                    }
                }
                else if (configurationDocument != null)
                {
                    // Reached when the stored XML has no Configurations element; a new one holding
                    // the running version is added to the document.
                    XElement newCreatedInVersion = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                    XElement configurationsElement = new XElement("Configurations", newCreatedInVersion);

                    configurationDocument.Add(configurationsElement);
                    string data = configurationDocument.ToString();
                    StoreCommonSynchronizationSettings(document, data);

                    return true;
                }
            }
            else
            {
                XDocument configurationDocument = new XDocument();
                XElement newCreatedInVersion = new XElement("CreatedInVersion", VersionHandler.CurrentVersion);
                XElement configurationsElement = new XElement("Configurations", newCreatedInVersion);

                configurationDocument.Add(new XElement("Root", configurationsElement));
                string data = configurationDocument.ToString();
                StoreCommonSynchronizationSettings(document, data);

                return true;
            }
            // Reached when a Configurations element exists but VersionHandler is null, so nothing
            // is written.
            return false;
        }

        public static bool AddVersionToCommonStorage(Document document, bool useTransaction)
        {
            if (useTransaction)
            {
                using (Transaction t = new Transaction(document))
                {
                    t.Start("Retrieve data in document");
                    try
                    {
                        // Returning from inside the try still runs the finally, so the transaction
                        // is committed before the result reaches the caller.
                        return AddVersionToCommonStorage(document);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        return false;
                    }
                    finally
                    {
                        t.Commit();
                    }
                }
            }
            else
            {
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
        }

        /// <summary>
        /// Removes every CreatedInVersion that ranks equal to the running version, leaving entries
        /// of other releases. The XML is written back even when nothing matched.
        /// </summary>
        private static void RemoveVersionFromCommonStorage(Document document)
        {
            string storedData = null;

            CommonSynchronizationSettingsStorage css = new CommonSynchronizationSettingsStorage(Logger);
            bool containsValidConfigurations = css.ReadSynchronizationSettings(document, out storedData);
            if (containsValidConfigurations)
            {
                XDocument configurationDocument = XDocument.Parse(storedData);
                if (configurationDocument == null) { return; }

                XElement root = configurationDocument.Descendants("Configurations").FirstOrDefault();
                if (root == null) { return; }

                IEnumerable<XElement> createdInRennetorVersionElements = null;
                if (root != null)
                {
                    createdInRennetorVersionElements = root.Descendants("CreatedInVersion");
                }

                if (createdInRennetorVersionElements != null && VersionHandler != null)
                {
                    try
                    {
                        // Matches are collected first and removed after the scan, since
                        // Descendants is evaluated lazily over the tree being changed.
                        List<XElement> removeElements = new List<XElement>();
                        
                        foreach (var createdInRennetorVersionElement in createdInRennetorVersionElements)
                        {
                            Version createdInRennetorVersion = new Version(createdInRennetorVersionElement.Value);

                            if (VersionHandler.CompareRennetorReleaseVersionAgainstCurrentVersion(createdInRennetorVersion) == 0)
                            {
                                removeElements.Add(createdInRennetorVersionElement);
                            }
                        }

                        foreach (var removeElement in removeElements)
                        {
                            removeElement.Remove();
                        }

                        StoreCommonSynchronizationSettings(document, configurationDocument.ToString());
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Failures are only logged; the caller gets no signal that the version entry stayed.
        /// </summary>
        public static void RemoveVersionFromCommonStorage(Document document, bool useTransaction)
        {
            if (useTransaction)
            {
                using (Transaction t = new Transaction(document))
                {
                    t.Start("Retrieve data in document");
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
                        t.Commit();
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

        /// <summary>
        /// Overwrites the common storage string in full with data.
        /// </summary>
        private static void StoreCommonSynchronizationSettings(Document document, string data)
        {
            CommonSynchronizationSettingsStorage css = new CommonSynchronizationSettingsStorage(Logger);
            css.WriteSynchronizationSettings(document, data);
        }

        /// <summary>
        /// Clears the synchronization settings from the document
        /// </summary>
        /// <param name="document">Document</param>
        /// <param name="useTransaction">bool. If true a transaction will be run on the document</param>
        /// <returns></returns>
        public static bool ClearSynchronizationSettings(Document document, bool useTransaction)
        {
            // When the clear throws, the catch returns false before the version entry is removed.
            bool removed;

            if (useTransaction)
            {
                using (Transaction t = new Transaction(document))
                {
                    t.Start("Clear data in document");
                    try
                    {
                        SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
                        removed = synchronizationSettingsStorage.Clear(document);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex);
                        return false;
                    }
                    finally
                    {
                        t.Commit();
                    }
                }

                // Runs in a second transaction opened after the first is committed.
                RemoveVersionFromCommonStorage(document, true);

                return removed;
            }
            
            try
            {
                SynchronizationSettingsStorage synchronizationSettingsStorage = new SynchronizationSettingsStorage(Logger);
                removed = synchronizationSettingsStorage.Clear(document);

                // Without useTransaction, the clear and the version removal both run in the
                // transaction the caller holds.
                RemoveVersionFromCommonStorage(document, false);
                
                return removed;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// Looks the schema up by GUID first; only the first call for a GUID builds one. After
        /// Finish registers it, later calls return that schema whatever names are passed.
        /// </summary>
        private static Schema GetSchema(Guid schemaIdentifier, string schemaName, string fieldName, string fieldDocumentation)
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

            // Vendor access limits reading and writing of this schema's entities to add-ins that
            // use VendorId.
            schemaBuilder.SetReadAccessLevel(AccessLevel.Vendor);
            schemaBuilder.SetWriteAccessLevel(AccessLevel.Vendor);
            schemaBuilder.SetVendorId(VendorId);

            // create a field to store a string
            FieldBuilder fieldBuilder = schemaBuilder.AddSimpleField(fieldName, typeof(string));

            fieldBuilder.SetDocumentation(fieldDocumentation);

            schemaBuilder.SetSchemaName(schemaName);

            // register the Schema object
            schema = schemaBuilder.Finish();

            return schema;
        }
    }
}
