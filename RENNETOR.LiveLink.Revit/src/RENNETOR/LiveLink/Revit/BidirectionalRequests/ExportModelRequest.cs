/*
 * Exports the active Revit document's mass and energy-analysis geometry to files and hands back
 * their renamed paths. Execute calls ExportModel2, which first loads stored associativity XML into
 * AssocHandler and seeds its face label counter. It then calls ExportModel, which switches on
 * volume computation, clears the mass display override, activates the configuration, exports into
 * exportedGeometry, and finally deletes temporary views and restores the settings. If LastError
 * stayed empty, ExportModel2 saves the associativity XML back and moves each .sat file and its
 * .txt header to fresh temporary names. The state shared between the steps is exportedGeometry,
 * LastError, LastWarnings and the static AssocHandler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UIApplication = Autodesk.Revit.UI.UIApplication;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using LiveLinkForRevitUtils.AssocHandling;

namespace RENNETOR.LiveLink.Revit.BidirectionalRequests
{
    /// <summary>
    /// Starts the actual export of model geometry from Revit
    /// </summary>
    public class ExportModelRequest : BidirectionalExternalRequest
    {
        /// <summary>
        /// Path of the associativity XML file. It is read before the export and overwritten after a
        /// successful one; a null or empty path skips both steps.
        /// </summary>
        private readonly string _AssocFileName;
        /// <summary>
        /// Keeps track of all the exported geometry that needs to be sent back to the client
        /// </summary>
        internal List<string> exportedGeometry = new List<string>();

        /// <summary>
        /// Constructor for ExportModelRequest
        /// </summary>
        /// <param name="assocFileName"></param>
        /// <param name="bidirectionalBase"></param>
        public ExportModelRequest(string assocFileName, BackgroundBidirectionalHandler bidirectionalBase)
            : base(RequestedOperation.ExportModel, bidirectionalBase)
        {
            _AssocFileName = assocFileName;
        }

        /// <summary>
        /// Starts the actual export of model geometry from Revit
        /// </summary>
        public override void Execute(UIApplication uiapp)
        {
            // Result receives the list of moved temporary file paths. That list is empty when the
            // export set an error.
            Result = ExportModel2(uiapp);
        }

        /// <summary>
        /// Performs the export
        /// </summary>
        private List<string> ExportModel2(UIApplication uiapp)
        {
            string assocFileName = _AssocFileName;
            // A missing or empty file skips loading, and the export runs with whatever
            // AssocHandler already holds.
            if (!string.IsNullOrEmpty(assocFileName) && File.Exists(assocFileName))
            {
                string xmlAssocInfo = File.ReadAllText(assocFileName);
                if (!string.IsNullOrEmpty(xmlAssocInfo))
                {
                    try
                    {
                        // A parse error or a non-integer counter is logged and the export still
                        // proceeds. If only int.Parse fails, XMLAssocInformation is already
                        // replaced.
                        XDocument xmlDoc = XDocument.Parse(xmlAssocInfo, LoadOptions.PreserveWhitespace);
                        AssocHandler.XMLAssocInformation = xmlDoc;
                        // Takes the first LastFaceLabelCount element anywhere in the document. Its
                        // value seeds the counter so that new face labels continue from the stored
                        // count.
                        var element = xmlDoc.Descendants("LastFaceLabelCount").FirstOrDefault();
                        if (element != null)
                        {
                            int lastCount = int.Parse(element.Value);
                            AssocHandler.InititializeFaceLabelCounter(lastCount);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log("Exception when reading stored associativity information");
                        Logger.LogException(e);
                    }
                }
            }

            List<string> exportedFiles = new List<string>();
            ExportModel(uiapp);
            // If ExportModel set LastError, exportedFiles stays empty, so nothing is moved and the
            // associativity file is left untouched.
            if (string.IsNullOrWhiteSpace(LastError))
            {
                exportedFiles = new List<string>(exportedGeometry);

                // Saves the XML after the finally block of ExportModel has called
                // CreateXmlAssocInformation, and overwrites the input file.
                if (AssocHandler.XMLAssocInformation != null && !string.IsNullOrEmpty(assocFileName))
                    AssocHandler.XMLAssocInformation.Save(assocFileName);
            }

            // Two NUL characters are appended on every call, so even a null or empty LastWarnings
            // becomes "\0\0".
            LastWarnings = LastWarnings + '\0' + '\0';

            List<string> toBeMoved = new List<string>();
            foreach (string file in exportedFiles)
            // Change for Revit 2016
            // Prior to 2016 we only exported .sat files
            // Starting with 2016 the .sat files are written compressed and thus they need to be uncompressed first in RENNETOR and for that we also need the .bin file.
            // As the .bin file is sent first we need to rename to .bin file to .sat so that the uncompress operation get both files (which have the same name)
            {
                // The match is case-insensitive. .txt entries in the list are skipped here because
                // each one is moved together with its .sat sibling.
                if (file.ToUpper().EndsWith(".SAT"))
                {
                    // With revit 2016 there is an additional file that describes which compression was used. This file needs to be sent with the 
                    // bin file / or .sat preveiously but is now needed for uncompress.
                    // Handle the header file
                    string tmpHeader, newHeader;
                    BidirectionalBaseHandler.GetTempFileName(".sat", out tmpHeader, ".txt", out newHeader);
                    File.Move(file, tmpHeader);
                    toBeMoved.Add(tmpHeader);
                    // The whole path is lowercased before the extension is swapped. For example,
                    // "C:\Exp\A.SAT" is looked up as "c:\exp\a.txt".
                    if (File.Exists(file.ToLower().Replace(".sat", ".txt")))
                    {
                        File.Move(file.ToLower().Replace(".sat", ".txt"), newHeader);
                        toBeMoved.Add(newHeader);
                    }
                }
            }

            // toBeMoved keeps each moved .sat path followed directly by its header, if one
            // existed.
            BidirectionalHandler.WriteAssocDebugData(toBeMoved);
            return toBeMoved;
        }
        /// <summary>
        /// Does the actual export of the model geometry
        /// </summary>
        internal void ExportModel(UIApplication uiapp)
        {
            // These stay empty until a temporary view exists. RestoreSettings deletes only the
            // views whose ids are set.
            string newViewUID = string.Empty;
            string newViewUIDForMass = string.Empty;
            // The original volume setting is written back only when volumeSettingChanged is true.
            bool originalVolumeSetting = false;
            bool volumeSettingChanged = false;
            // Despite its name, this flag guards restoring MassDisplayTemporaryOverride and not
            // the volume setting.
            bool resetVolumeSettingNeeded = false;
            var originalMassDisplayTemporaryOverride = MassDisplayTemporaryOverrideType.None;
            try
            {
                // Clearing here keeps files from an earlier run on the same request out of the
                // result.
                exportedGeometry.Clear();
                var uidoc = uiapp.ActiveUIDocument;
                try
                {
                    // Each setting change is committed in its own transaction, so a later failure
                    // does not roll it back, and RestoreSettings reverses it explicitly.
                    using (Transaction t = new Transaction(uidoc.Document))
                    {
                        var doc = uidoc.Document;
                        t.Start("Turn on volume computation settings");
                        var areaSettings = AreaVolumeSettings.GetAreaVolumeSettings(doc);
                        originalVolumeSetting = areaSettings.ComputeVolumes;
                        areaSettings.ComputeVolumes = true;
                        t.Commit();
                        // The flag is set only after the commit. If the transaction throws, no
                        // reset is attempted.
                        volumeSettingChanged = true;
                    }

                    // need the MassDisplayTemporaryOverride set to none to support mass sync (PR #248229)
                    if (uidoc.Document.MassDisplayTemporaryOverride !=
                        MassDisplayTemporaryOverrideType.None)
                    {
                        resetVolumeSettingNeeded = true;
                        using (Transaction t = new Transaction(uidoc.Document))
                        {
                            var doc = uidoc.Document;
                            t.Start("Setting show mass by view settings");
                            originalMassDisplayTemporaryOverride = doc.MassDisplayTemporaryOverride;
                            doc.MassDisplayTemporaryOverride =
                                MassDisplayTemporaryOverrideType.None;
                            t.Commit();
                        }
                    }

                    using (Transaction t = new Transaction(uidoc.Document))
                    {
                        t.Start("Set Active Configuration");
                        // Every NullReferenceException in this block is reported as
                        // "No_active_configuration_found". That includes one raised when there is
                        // no active UI document.
                        SetActiveConfiguration(uidoc.Document);
                        t.Commit();
                    }
                }
                catch (NullReferenceException nullReference)
                {
                    Logger.LogException(nullReference);
                    LastError = "No_active_configuration_found";
                    goto RestoreSettings;
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                    // Other failures leave without setting LastError, so the caller returns an
                    // empty list without an error. Leaving still runs the finally block and the
                    // restore steps below.
                    goto RestoreSettings;
                }

                // ActiveConfiguration is the one that SetActiveConfiguration just established.
                var massSynchronization = ActiveConfiguration.CompiledElements.MassSynchronization;

                bool hasMassElements = massSynchronization != null && massSynchronization.MassElements != null && massSynchronization.MassElements.Count != 0;
                bool hasEnergyAnalysisElements = ActiveConfiguration.CompiledElements.SpatialElementsIds != null && ActiveConfiguration.CompiledElements.SpatialElementsIds.Count() != 0;

                // An error is set when the configuration has neither mass nor spatial elements.
                // The jump still runs the finally block, so LastSynchronization is stamped here
                // too.
                if (!hasMassElements && !hasEnergyAnalysisElements)
                {
                    // nothing to export - break
                    Logger.Log("The active configuration contains no rooms or mass elements");
                    LastError = "The_active_configuration_is_empty";
                    goto RestoreSettings;
                }

                // These are cleared only after the emptiness check, so an empty configuration
                // returns with the previous associativity data intact.
                AssocHandler.ElementAssocInfos.Clear();
                AssocHandler.SpatialElementAssocInfos.Clear();
                AssocHandler.EnergySurfaceAssocInfos.Clear();
                AssocHandler.EnergyOpeningAssocInfos.Clear();
                AssocHandler.SurfaceAssocInfos.Clear();

                if (hasMassElements)
                {
                    var viewName = string.Empty;
                    try
                    {
                        viewName = "Export Mass Geometry For Synchronization";
                        using (Transaction t = new Transaction(uidoc.Document))
                        {
                            var doc = uidoc.Document;
                            Logger.Log(viewName);
                            // apply geometry editing in Revit
                            t.Start(viewName);
                            
                            // A random file name gives a view name that is unlikely to clash with
                            // existing views.
                            var name = Path.GetRandomFileName();
                            var viewForMass = LiveLinkForRevitUtils.ViewUtils.GetView(name, doc, ViewDetailLevel.Medium);

                            if (viewForMass != null)
                            {
                                // The id is recorded before the view is configured, so
                                // RestoreSettings can delete the view even if the steps after this
                                // throw.
                                newViewUIDForMass = viewForMass.UniqueId;
                                viewForMass = LiveLinkForRevitUtils.ViewUtils.CreateViewForMassSynchronization(doc, viewForMass, massSynchronization);
                                ExportMassesForModelling exportMassGeometry = new ExportMassesForModelling();

                                List<string> exportedFilesMass = exportMassGeometry.Export(doc, viewForMass, massSynchronization);

                                if (exportedFilesMass != null)
                                {
                                    exportedGeometry.AddRange(exportedFilesMass);
                                }                                
                            }

                            // A mass export failure is caught outside the transaction, so the
                            // transaction is disposed uncommitted. The failure is only logged, and
                            // the energy export still runs.
                            t.Commit();
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.LogException(e);
                    }

                }

                // Exceptions outside the inner try in this block reach the outer catch and skip
                // the commit. Without energy elements, the transaction commits with no changes.
                using (Transaction t = new Transaction(uidoc.Document))
                {
                    var doc = uidoc.Document;
                    t.Start("Export Geometry For Synchronization");

                    if (hasEnergyAnalysisElements)
                    {
                        // The cast uses "as", so a different runtime type leaves the adjacency
                        // null instead of throwing.
                        AssocHandler.SpatialElementBoundaryAdjacency = BidirectionalHandler.ActiveConfiguration.CompiledElements.SpatialElementsBoundaryAdjacency as LiveLinkForRevitUtils.SpatialElementsBoundaryAdjacency;
                        try
                        {
                            // A failure here is only logged. The element export and the file
                            // search below still run.
                            ExportEnergyGeometryForModelling.Export(uidoc.Document, BidirectionalBaseHandler.Bidirectionalhandler.SynchronizationOptions, ActiveConfiguration);
                        }
                        catch (Exception e)
                        {
                            Logger.LogException(e);
                        }
                        // Element geometry is exported when the configuration has synchronizable
                        // elements or asks for room bounding elements.
                        if ( BidirectionalHandler.ActiveConfiguration.CompiledElements.ContainsElementsForSynchronization || ActiveConfiguration.SynchronizeRoomBoundingElements)
                        {
                            var name = Path.GetRandomFileName();
                            var viewForSync = LiveLinkForRevitUtils.ViewUtils.GetView(name, doc, ViewDetailLevel.Medium);

                            if (viewForSync != null)
                            {
                                newViewUID = viewForSync.UniqueId;
                                viewForSync = LiveLinkForRevitUtils.ViewUtils.CreateViewForSynchronization(doc, viewForSync, ActiveConfiguration);
                                var exportedFiles = ExportElementsForModelling.ExportElementsIn3DView(uidoc.Document, viewForSync, BidirectionalHandler.ActiveConfiguration);
                                if (exportedFiles != null)
                                {
                                    foreach (var file in exportedFiles)
                                    {
                                        // The duplicate check keeps a file the mass export already
                                        // returned from being listed twice.
                                        if (!exportedGeometry.Contains(file))
                                        {
                                            exportedGeometry.Add(file);
                                            // Change for Revit 2016
                                            // Prior to 2016 we only exported .sat files
                                            // Starting with 2016 there are two files associated with a .sat file one propritary .bin file that need to be sent together wit hthe corresponding .txt file which descrives the compression used.
                                            string txtFile = file.Replace(".sat", ".txt");
                                            if (File.Exists(txtFile))
                                            {
                                                exportedGeometry.Add(txtFile);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        // add surface energy analysis geometry
                        foreach (string accelFile in Directory.EnumerateFiles(LiveLinkForRevitUtils.SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.sat"))
                        {
                            // The search pattern is one fixed name, so at most one file from the
                            // export folder is added, followed by its .txt header if present.
                            exportedGeometry.Add(accelFile);
                            string txtFile = accelFile.Replace(".sat", ".txt");
                            if (File.Exists(txtFile))
                            {
                                exportedGeometry.Add(txtFile);
                            }
                        }
                    }

                    t.Commit();
                }
            }
            catch (Exception e)
            {
                // No LastError is set here, so the caller treats the run as successful and returns
                // whatever exportedGeometry had collected.
                Logger.LogException(e);
            }
            finally
            {
                // The finally block runs on every exit, including each goto to RestoreSettings.
                AssocHandler.LastSynchronization = DateTime.Now;
                // Done to prevent crashes for older revit versions (2013)
                AssocHandler.CreateXmlAssocInformation();
            }

        // Execution reaches this label by falling through normally and by each goto. Temporary
        // views are removed first, then the two settings are restored.
        RestoreSettings:
            try
            {
                if (uiapp != null && !string.IsNullOrEmpty(newViewUIDForMass))
                {
                    var doc = uiapp.ActiveUIDocument.Document;
                    using (Transaction t = new Transaction(doc))
                    {
                        t.Start("Delete temporary view for synchronization of masses");
                        // Each view is looked up again by UniqueId because only the id string was
                        // kept.
                        doc.Delete(doc.GetElement(newViewUIDForMass).Id);
                        t.Commit();
                    }
                }
                if (uiapp != null && !string.IsNullOrEmpty(newViewUID))
                {
                    var doc = uiapp.ActiveUIDocument.Document;
                    using (Transaction t = new Transaction(doc))
                    {
                        t.Start("Delete temporary view for synchronization");
                        doc.Delete(doc.GetElement(newViewUID).Id);
                        t.Commit();
                    }
                }
                if (volumeSettingChanged)
                using (Transaction t = new Transaction(uiapp.ActiveUIDocument.Document))
                {
                    var doc = uiapp.ActiveUIDocument.Document;
                    // The stored value is written back whenever volumes were switched on above.
                    t.Start("Reset volume computation settings");
                    var areaSettings = AreaVolumeSettings.GetAreaVolumeSettings(doc);
                    areaSettings.ComputeVolumes = originalVolumeSetting;
                    t.Commit();
                }

                if (resetVolumeSettingNeeded)
                {
                    var transactionName  = "Resetting show mass settings";
                    Logger.Log(transactionName);
                    using (Transaction t = new Transaction(uiapp.ActiveUIDocument.Document))
                    {
                        var doc = uiapp.ActiveUIDocument.Document;
                        t.Start(transactionName);
                        doc.MassDisplayTemporaryOverride = originalMassDisplayTemporaryOverride;
                        t.Commit();
                    }
                }

            }
            catch (Exception e)
            {
                // All restore steps share one try, so a failure in one step skips the steps after
                // it.
                Logger.LogException(e);
            }
        }
    }
}
