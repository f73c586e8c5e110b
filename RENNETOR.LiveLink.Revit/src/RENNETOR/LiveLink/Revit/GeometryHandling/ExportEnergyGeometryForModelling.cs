/*
 * Exports the geometry that bounds the spaces of the active Revit document for modelling, run from
 * a ribbon command. Execute checks that the active view can be printed, takes the configuration
 * marked Selected, compiles its elements for the document and then calls Export. Export follows
 * one of two routes. When rooms extend to walls, RoomSurfacesHandler builds the geometry without
 * an energy analysis detail model. Otherwise an EnergyAnalysisDetailModel, kept in static fields
 * across calls, is built when needed and handed to EnergyAnalysHandler. The model is destroyed and
 * cleared at the end of each export.
 */
using System;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using LiveLinkForRevitUtils;
using ILogger = RENNETOR.LiveLink.Revit.Interfaces.ILogger;
using LiveLinkForRevitUtils.AssocHandling;
using System.IO;

namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    /// <summary>
    /// Class invoked by the ribbon button creation
    /// </summary>
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class ExportEnergyGeometryForModelling : IExternalCommand
    {
        /// <summary>
        /// Model shared by every call of Export. It is null until it is built, is set back to null
        /// after each export, and ResetEnergyAnalysisDetailModel also clears it.
        /// </summary>
        private static EnergyAnalysisDetailModel energyAnalysisDetailModel;
        /// <summary>
        /// Options the current model was built with. IsEnergyModelSettingsChanged compares them
        /// with the new request to decide whether the model must be rebuilt.
        /// </summary>
        private static EnergyAnalysisDetailModelOptions energyAnalysisDetailModelOptions;
        /// <summary>
        /// Document the cached model was built for, compared by reference so that a different
        /// document forces a rebuild.
        /// </summary>
        private static Document oldEnergyAnalysDocument;

        /// <summary>
        /// Read from AssocHandler on each access, so a logger replaced there is picked up without
        /// resetting this class.
        /// </summary>
        private static ILogger Logger => AssocHandler.Logger;

        /// <summary>
        /// Implementation of external command used to export the data to LiveLink for Revit
        /// </summary>
        /// <param name="commandData">ExternalCommand Data</param>
        /// <param name="message">unused</param>
        /// <param name="elements">unused</param>
        /// <returns></returns>
        public Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument ActiveUIDocument = commandData.Application.ActiveUIDocument;
            View activeView = ActiveUIDocument.ActiveGraphicalView;
            // A view that cannot be printed ends the command as Cancelled, before any
            // configuration is compiled.
            if (!activeView.CanBePrinted)
            {
                TaskDialog.Show("Not possible to export", "The active view can not be exported");
                return Result.Cancelled;
            }

            // The export is made for the configuration selected in the synchronization settings,
            // compiled for this document as the solver's export compiles it.
            Configuration configuration = AssocHandler.Configurations.Values.FirstOrDefault(c => c.Selected);
            // FirstOrDefault returns null when no configuration has Selected set, and the user is
            // told instead.
            if (configuration == null)
            {
                TaskDialog.Show("Not possible to export", "No active configuration found.");
                return Result.Cancelled;
            }

            // Compiling fills configuration.Settings.CompiledElements. Export later reads its
            // SpatialElementsIds, so this step must run first.
            IConfigurationSettingsElementsCompiler compiler = new ConfigurationSettingsElementsCompiler(ActiveUIDocument.Document);
            configuration.Settings.CompileElementsForSynchronization(ref compiler);
            // The "as" cast stores null when the compiled adjacency is not a
            // SpatialElementsBoundaryAdjacency.
            AssocHandler.SpatialElementBoundaryAdjacency = configuration.Settings.CompiledElements.SpatialElementsBoundaryAdjacency as SpatialElementsBoundaryAdjacency;

            // Export returns false only when it ends without an exception and without setting
            // success. An exception from Export is not caught here.
            bool success = Export(ActiveUIDocument.Document, new SynchronizationOptions(true, true, null), configuration.Settings);
            return success ? Result.Succeeded : Result.Failed;
        }

        /// <summary>
        /// Resets the energy analysis detail model. This is necessary whenever the Revit model is closed and a new
        /// model is opened, to make sure that geometry is exported for the new model.
        /// </summary>
        public static void ResetEnergyAnalysisDetailModel()
        {
            ExportEnergyGeometryForModelling.energyAnalysisDetailModel = null;
        }

        /// <summary>
        /// Compares settings used by the energy analysis detail model with the ones selected by the user. Returns true
        /// if the energy model settings used by previous synchronizations were changed by the user, false if they are
        /// the same.
        /// </summary>
        /// <param name="energyAnalysisDetailModelOptions">Settings used to compute the energy analysis detail model</param>
        /// <param name="synchronizationOptions">Updated settings selected by the ser</param>
        /// <returns>True if settings differ, false otherwise</returns>
        public static bool IsEnergyModelSettingsChanged(EnergyAnalysisDetailModelOptions energyAnalysisDetailModelOptions,
            SynchronizationOptions synchronizationOptions)
        {
            // Maps the synchronization tier onto the Revit tier and checks it. For example, a
            // request for Tier.SecondLevel against options built with FirstLevelBoundaries returns
            // true at once. Any other tier value throws.
            switch (synchronizationOptions.Tier)
            {
                case Tier.FirstLevel:
                    if (energyAnalysisDetailModelOptions.Tier != EnergyAnalysisDetailModelTier.FirstLevelBoundaries)
                    {
                        return true;
                    }

                    break;
                case Tier.SecondLevel:
                    if (energyAnalysisDetailModelOptions.Tier != EnergyAnalysisDetailModelTier.SecondLevelBoundaries)
                    {
                        return true;
                    }

                    break;
                case Tier.Final:
                    if (energyAnalysisDetailModelOptions.Tier != EnergyAnalysisDetailModelTier.Final)
                    {
                        return true;
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Once the tier matches, the three flags are compared in turn, and the first one that
            // differs returns true.
            if (energyAnalysisDetailModelOptions.SimplifyCurtainSystems != synchronizationOptions.SimplyCurtainSystems)
            {
                return true;
            }

            if (energyAnalysisDetailModelOptions.IncludeShadingSurfaces != synchronizationOptions.IncludeShadingSurfaces)
            {
                return true;
            }

            if (energyAnalysisDetailModelOptions.ExportMullions != synchronizationOptions.ExportMullions)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exports materials and space bounding geometry.
        /// </summary>
        /// <param name="document">The Revit document</param>
        /// <param name="synchronizationOptions">Settings used for synchronizing data</param>
        /// <param name="configurationSettings">Configuration settings</param>
        /// <returns>True if the energy data were exported, otherwise false</returns>
        public static bool Export(Document document, SynchronizationOptions synchronizationOptions,
            IConfigurationSettings configurationSettings)
        {
            bool success = false;

            // True only when neither surface room-bounding elements nor surface openings are
            // synchronized. For example, with openings synchronized it is false, and the energy
            // model is built below.
            var createSimplifiedGeometry = !configurationSettings.SynchronizeSurfaceRoomBoundingElements &&
                                           !configurationSettings.SynchronizeSurfaceOpenings;

            // The extend-to-walls route never builds an energy model. It still destroys any model
            // left in the static field, so the next energy export starts from scratch.
            if (configurationSettings.RoomExtension == RoomExtension.ExtendToWalls)
            {
                var roomSurfacesHandler = new RoomSurfacesHandler(configurationSettings, Logger,
                    new RevitUIProgressPresenter());
                roomSurfacesHandler.SetSpatialElementsFilter(configurationSettings.CompiledElements
                    .SpatialElementsIds);
                // Always true on this route, because the enclosing condition already requires
                // ExtendToWalls.
                roomSurfacesHandler.OnlyExportInteriorClosedShellToSAT =
                    configurationSettings.RoomExtension == RoomExtension.ExtendToWalls;
                roomSurfacesHandler.CreateSimplifiedGeometryWithoutEnergyAnalysisDetailModel(document,
                    createSimplifiedGeometry);
                success = true;
                if (energyAnalysisDetailModel != null)
                {
                    EnergyAnalysisDetailModel.Destroy(energyAnalysisDetailModel);
                    energyAnalysisDetailModel = null;
                }
                return success;
            }

            // With simplified geometry requested, no model is built here, and the handler below
            // receives the field as it stands, which may be null.
            if (!createSimplifiedGeometry)
            {
                // Short-circuit order matters. When the model is null,
                // IsEnergyModelSettingsChanged is never called, so a null options field is not
                // read. The last test rebuilds when the BIM changed after the last
                // synchronization.
                if (energyAnalysisDetailModel == null ||
                    document != oldEnergyAnalysDocument ||
                    IsEnergyModelSettingsChanged(energyAnalysisDetailModelOptions, synchronizationOptions) ||
                    AssocHandler.BIMChangeHandler.LastBIMChange > AssocHandler.LastSynchronization)
                {
                    // Both old objects are disposed before they are replaced, so neither stays
                    // alive alongside the new one.
                    if (energyAnalysisDetailModelOptions != null)
                    {
                        energyAnalysisDetailModelOptions.Dispose();
                    }

                    if (energyAnalysisDetailModel != null)
                    {
                        energyAnalysisDetailModel.Dispose();
                    }

                    energyAnalysisDetailModelOptions = new EnergyAnalysisDetailModelOptions();

                    // Same tier mapping as in IsEnergyModelSettingsChanged, so a freshly built
                    // model compares as unchanged until the request changes.
                    switch (synchronizationOptions.Tier)
                    {
                        case Tier.FirstLevel:
                            energyAnalysisDetailModelOptions.Tier = EnergyAnalysisDetailModelTier.FirstLevelBoundaries;
                            break;
                        case Tier.SecondLevel:
                            energyAnalysisDetailModelOptions.Tier = EnergyAnalysisDetailModelTier.SecondLevelBoundaries;
                            break;
                        case Tier.Final:
                            energyAnalysisDetailModelOptions.Tier = EnergyAnalysisDetailModelTier.Final;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    energyAnalysisDetailModelOptions.SimplifyCurtainSystems =
                        synchronizationOptions.SimplyCurtainSystems;
                    energyAnalysisDetailModelOptions.IncludeShadingSurfaces =
                        synchronizationOptions.IncludeShadingSurfaces;
                    energyAnalysisDetailModelOptions.ExportMullions = synchronizationOptions.ExportMullions;

                    // The model is built for this document with the new options, and the document
                    // is recorded for the next comparison.
                    energyAnalysisDetailModel =
                        EnergyAnalysisDetailModel.Create(document, energyAnalysisDetailModelOptions);
                    oldEnergyAnalysDocument = document;
                }
            }

            EnergyAnalysHandler energyAnalysHandler = null;
            try
            {
                // success becomes true only when CreateSimplifiedGeometry returns normally. The
                // catch block rethrows, so any exception reaches the caller unchanged.
                energyAnalysHandler = new EnergyAnalysHandler(energyAnalysisDetailModel, configurationSettings, Logger);
                energyAnalysHandler.SetSpatialElementsFilter(configurationSettings.CompiledElements.SpatialElementsIds);
                // Outside the extend-to-walls route the enclosing code has already returned for
                // ExtendToWalls, so this evaluates to false here.
                energyAnalysHandler.OnlyExportInteriorClosedShellToSAT =
                    configurationSettings.RoomExtension == RoomExtension.ExtendToWalls;
                energyAnalysHandler.CreateSimplifiedGeometry(document, createSimplifiedGeometry);
                success = true;
            }
            catch (Exception)
            {
                throw;
            }

            // The model is destroyed after use and the field cleared. The next Export therefore
            // finds it null and builds it again if it needs one.
            if (energyAnalysisDetailModel != null)
            {
                EnergyAnalysisDetailModel.Destroy(energyAnalysisDetailModel);
                energyAnalysisDetailModel = null;
            }
            return success;
        }
    }
}
