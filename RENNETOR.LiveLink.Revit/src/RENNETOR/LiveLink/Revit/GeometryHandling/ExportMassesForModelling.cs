namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Analysis;
    using RENNETOR.LiveLink.Revit.Interfaces;
    using RENNETOR.LiveLink.Revit.Utils;
    using LiveLinkForRevitUtils;
    using LiveLinkForRevitUtils.AssocHandling;

    /// <summary>
    /// Revit add-in class called by ribbon button to export Revit masses 
    /// and to link them to RENNETOR elements.
    /// Masses are exported as .SAT files and as simple .TXT file which contains
    /// an element id for each entry (one entry per line). The WorkFlowHandler
    /// knows the conventions for those SAT/TXT files.
    /// </summary>
    internal class ExportMassesForModelling
    {
        /// <summary>
        /// Exports Revit masses to file and adds associativity information for each mass which was exported.
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="view">3D view to export elements from</param>
        /// <param name="massSynchronization">Element IDs of elements which should be exported</param>
        /// <returns>Fully qualified path names of the files containing the exported information</returns>
        public List<string> Export(Document document, View view, IMassSynchronization massSynchronization)
        {
            var exportedFiles = new List<string>();

            // This query is deferred and re-runs on each enumeration. The mass floors removed from
            // MassElements further down therefore no longer appear when massElements is read
            // later. Ids that no longer resolve to an element are dropped.
            var massElements = massSynchronization.MassElements
                .Select(m => document.GetElement(new ElementId(m.ElementId)))
                .Where(e => e != null);

            // We can not create selections or element ids for masses which were selected and their hosting Level was hid,
            // because in this case GetElement on the Selection object will fail (fails silently somewhere deep down
            // in the API's infrastructure).
            // So remove those elements in the mass collector entry list.
            if (!massSynchronization.SynchronizeMassFloors)
            {
                var massFloorCategoryId = document.Settings.Categories.get_Item(BuiltInCategory.OST_MassFloor).Id;
                var massFloorIds = new List<int>();
                // The ids are gathered first and removed in a second loop. Removing inside this
                // loop would change MassElements while the deferred query over it is being
                // enumerated.
                foreach (var massElement in massElements)
                {
                    if (massElement.Category.Id == massFloorCategoryId)
                    {
                        massFloorIds.Add(massElement.Id.IntegerValue);
                    }
                }

                // Now remove those elements for the original collection
                foreach (var massFloorId in massFloorIds)
                {
                    // Each id came from an entry of MassElements, so First always finds a match.
                    // An id listed twice is collected twice and removes one entry per pass.
                    massSynchronization.MassElements.Remove(massSynchronization.MassElements.Where(m =>
                                    m.ElementId == massFloorId)
                                .First());
                }
            }

            // Only the view id is passed to the SAT export, so the file holds the geometry of the
            // view rather than only the listed masses.
            var selectedElementIds = new List<ElementId> { view.Id };

            // The dot is removed so that ".sat" can be appended to a single-part name, e.g.
            // "a1b2c3d4.e5f" becomes "a1b2c3d4e5f".
            string filename = Path.GetRandomFileName().Replace(".", "");

            // Create export folder if necessary
            Directory.CreateDirectory(SynchronizationOptions.ExportFolder);

            // Create SAT export options
            var satExportOptions = new SATExportOptions();

            // Create folder for export
            Directory.CreateDirectory(SynchronizationOptions.ExportFolder);

            bool success = document.Export(SynchronizationOptions.ExportFolder, filename, selectedElementIds,
                satExportOptions);

            var fullyQualifiedPathOfSatFile = string.Empty;

            if (success)
            {
                fullyQualifiedPathOfSatFile = Path.Combine(SynchronizationOptions.ExportFolder, filename + ".sat");
                exportedFiles.Add(fullyQualifiedPathOfSatFile);
            }

            // One entry requesting a selection turns selection on for the whole written file.
            var createSelection = massSynchronization.MassElements.Any(m => m.CreateSelection);

            var isEnergyModelingMode = false;
            // In energy modelling mode, the mass zones from MassUtils are linked instead of the
            // listed mass elements.
            var energyDataSettings = EnergyDataSettings.GetFromDocument(document);
            if (energyDataSettings != null)
            {
                isEnergyModelingMode = energyDataSettings.EnergyModel;
            }

            if (isEnergyModelingMode)
            {
                var massUtils = new MassUtils(document);
                var massZoneCollector = massUtils.GetMassZones();
                var massZoneList = massZoneCollector.Select(e => new ElementAssocInfo(e, null)).ToList();

                if (massZoneList.Any())
                {
                    var assocInformation = new AssocOutputInfo((int)WriteMethod.Mass);

                    foreach (ElementAssocInfo massZone in massZoneList)
                    {
                        massZone.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                        AssocHandler.ElementAssocInfos.Add(massZone.UniqueId, massZone);
                        massZone.AddAssocMapping(assocInformation);
                    }

                    // The link file shares the SAT file's name, e.g. "a1b2c3d4e5f.sat" gives
                    // "a1b2c3d4e5f.txt". This pairing lets the two files be matched up.
                    string massZoneFileName = fullyQualifiedPathOfSatFile.Replace(".sat", ".txt");

                    assocInformation.WriteElementsToFile(massZoneFileName, createSelection, massZoneList.Select(eai => eai.UniqueId).ToList());
                    exportedFiles.Add(massZoneFileName);
                }
            }
            else
            {
                var massZoneList = massElements.Select(e => new ElementAssocInfo(e, null)).ToList();
                if (massZoneList.Any())
                {
                    var assocInformation = new AssocOutputInfo((int)WriteMethod.Mass);

                    foreach (ElementAssocInfo massZone in massZoneList)
                    {
                        massZone.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                        AssocHandler.ElementAssocInfos.Add(massZone.UniqueId, massZone);
                        massZone.AddAssocMapping(assocInformation);
                    }
                    // The link file shares the SAT file's name, e.g. "a1b2c3d4e5f.sat" gives
                    // "a1b2c3d4e5f.txt".
                    string massZoneFileName = fullyQualifiedPathOfSatFile.Replace(".sat", ".txt");

                    assocInformation.WriteElementsToFile(massZoneFileName, createSelection, massZoneList.Select(eai => eai.UniqueId).ToList());
                    exportedFiles.Add(massZoneFileName);
                }
            }
            return exportedFiles;
        }
    }
}
