/*
 * Builds a conceptual mass family holding free forms of the filtered spatial elements' solids and,
 * unless told otherwise, of their energy analysis surfaces and openings, then exports it as SAT
 * with an association text file beside it. The family is created and saved, filled in one
 * transaction and exported in a second, and it is closed whether or not this succeeds. Each form
 * gets a record: its old labels are restored from AssocHandler's saved XML, its mapping is written
 * into the shared AssocOutputInfo, and it is registered in AssocHandler's dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

using RENNETOR.LiveLink.Revit.Interfaces;

using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;

namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    /// <summary>
    /// Exports the energy analysis geometry of the filtered spatial elements: a solid per spatial
    /// element and, from the energy analysis detail model, a surface per analytical surface and
    /// per opening, all in one family exported as RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.sat
    /// with its association file beside it. The associations are collected in AssocHandler.
    /// </summary>
    public class EnergyAnalysHandler
    {
        /// <summary>
        /// The family is saved under this name; the SAT and text file names are derived from it by
        /// replacing .rfa.
        /// </summary>
        private const string ExportName = "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.rfa";

        /// <summary>
        /// Static like the filter of RoomSurfacesHandler: it must be set before creating geometry,
        /// or nothing is exported.
        /// </summary>
        private static List<string> SpatialElementUniqueIdFilters = null;

        private readonly EnergyAnalysisDetailModel energyAnalysisDetailModel;
        private readonly IConfigurationSettings configurationSettings;

        public bool OnlyExportInteriorClosedShellToSAT = true;

        public ILogger Logger { get; private set; }

        public EnergyAnalysHandler(EnergyAnalysisDetailModel energyAnalysisDetailModel, IConfigurationSettings configurationSettings, ILogger logger)
        {
            this.energyAnalysisDetailModel = energyAnalysisDetailModel;
            this.configurationSettings = configurationSettings;
            this.Logger = logger;
        }

        /// <summary>
        /// Replaces the filter for every instance, since the field is static; the list is kept by
        /// reference, so later changes to it are seen.
        /// </summary>
        public void SetSpatialElementsFilter(List<string> spatialElementsUniqueIds)
        {
            SpatialElementUniqueIdFilters = spatialElementsUniqueIds;
        }

        /// <summary>
        /// With onlySpatialElementSolids, or without a detail model, only the spatial element
        /// solids are exported.
        /// </summary>
        public void CreateSimplifiedGeometry(Document document, bool onlySpatialElementSolids)
        {
            // Without a filter, no family, SAT or text file is written.
            if (SpatialElementUniqueIdFilters == null)
            {
                return;
            }

            Document exportDocument = null;
            try
            {
                exportDocument = document.Application.NewFamilyDocument(Paths.GetConceptualMassTemplate(document));
                string exportName = Path.Combine(SynchronizationOptions.ExportFolder, ExportName);
                // File.Delete does not fail when the file is absent, only when it cannot be
                // removed.
                File.Delete(exportName);
                exportDocument.SaveAs(exportName, new SaveAsOptions { OverwriteExistingFile = true });

                // 2 is the format version for the association file's header; masses use
                // WriteMethod.Mass, which is 1.
                AssocOutputInfo assocOutputInfo = new AssocOutputInfo(2);
                Options geomOptions = document.Application.Create.NewGeometryOptions();
                geomOptions.ComputeReferences = true;

                using (Transaction t = new Transaction(exportDocument))
                {
                    t.Start("Create Energy Analysis Geometry");
                    // The family takes the source document's units, so its geometry is exported in
                    // them.
                    exportDocument.SetUnits(document.GetUnits());

                    foreach (string spatialElementUniqueId in SpatialElementUniqueIdFilters)
                    {
                        // An id that does not resolve to a spatial element gives null, which
                        // CreateSpatialElementSolids skips.
                        CreateSpatialElementSolids(document.GetElement(spatialElementUniqueId) as SpatialElement, exportDocument, geomOptions, assocOutputInfo);
                    }

                    if (!onlySpatialElementSolids && energyAnalysisDetailModel != null)
                    {
                        // Only spaces whose source element is in the filter get surfaces; Contains
                        // scans the list, so the cost grows with the number of spaces times the
                        // filter size.
                        foreach (EnergyAnalysisSpace space in energyAnalysisDetailModel.GetAnalyticalSpaces().Where(s => SpatialElementUniqueIdFilters.Contains(s.CADObjectUniqueId)))
                        {
                            CreateSurfaces(space, exportDocument, geomOptions, assocOutputInfo);
                        }
                    }

                    // The forms are committed before the second transaction exports them.
                    t.Commit();
                }

                using (Transaction t = new Transaction(exportDocument))
                {
                    t.Start("Export Space and Surfaces");
                    // First throws when the template has no view family type named 3D View; the
                    // finally block still closes the family.
                    ElementId viewFamilyTypeId = new FilteredElementCollector(exportDocument).OfClass(typeof(ViewFamilyType)).First(e => e.Name == "3D View").Id;
                    View3D view = View3D.CreateIsometric(exportDocument, viewFamilyTypeId);
                    ViewUtils.HideAnnotationsInFamilyDocumentView3D(exportDocument, view);
                    // Only what the 3D view shows is exported, which is why annotations are hidden
                    // first.
                    exportDocument.Export(SynchronizationOptions.ExportFolder, ExportName.Replace(".rfa", ".sat"), new List<ElementId> { view.Id }, new SATExportOptions());
                    // The text file sits beside the family, as
                    // RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.txt in the export folder, with
                    // the boundary selection setting passed through.
                    assocOutputInfo.WriteSimplifiedRoomToFile(exportName.Replace(".rfa", ".txt"), configurationSettings.CreateBoundarySelections);
                    t.Commit();
                }

                exportDocument.Save();
            }
            finally
            {
                if (exportDocument != null)
                {
                    // Runs on success and on failure, so the family document does not stay open.
                    exportDocument.Close();
                }
            }
        }

        /// <summary>
        /// One free form per solid of the spatial element; its association is collected once per
        /// spatial element.
        /// </summary>
        private void CreateSpatialElementSolids(SpatialElement spatialElement, Document familyDocument, Options geomOptions, AssocOutputInfo assocOutputInfo)
        {
            if (spatialElement == null)
            {
                return;
            }

            // Only solids directly in the element's geometry are taken, and each becomes a free
            // form, even when the element has several.
            foreach (Solid solid in spatialElement.get_Geometry(geomOptions).OfType<Solid>())
            {
                FreeFormElement form = FreeFormElement.Create(familyDocument, solid);
                // Only the first solid's form gets a record, so a spatial element with two solids
                // writes one mapping; an id already in the dictionary writes no mapping at all.
                if (!AssocHandler.SpatialElementAssocInfos.ContainsKey(spatialElement.UniqueId))
                {
                    SpatialElementAssocInfo spatialElementAssocInfo = new SpatialElementAssocInfo(spatialElement, form, this.Logger);
                    // Old labels are restored before the mapping is written and the record is
                    // registered.
                    spatialElementAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                    spatialElementAssocInfo.AddAssocMapping(assocOutputInfo);
                    AssocHandler.SpatialElementAssocInfos.Add(spatialElement.UniqueId, spatialElementAssocInfo);
                }
            }
        }

        /// <summary>
        /// A surface form per analytical surface of the space and per opening in it. A surface
        /// whose form can not be built is logged and left out.
        /// </summary>
        private void CreateSurfaces(EnergyAnalysisSpace space, Document familyDocument, Options geomOptions, AssocOutputInfo assocOutputInfo)
        {
            foreach (EnergyAnalysisSurface surface in space.GetAnalyticalSurfaces())
            {
                // A surface without a form is skipped together with its openings, which are looped
                // only after it.
                FreeFormElement surfaceForm = CreateForm(surface.GetPolyloop(), familyDocument, geomOptions);
                if (surfaceForm == null)
                {
                    continue;
                }

                EnergySurfaceAssocInfo energySurfaceAssocInfo = new EnergySurfaceAssocInfo(surfaceForm, surface);
                energySurfaceAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                energySurfaceAssocInfo.AddAssocMapping(assocOutputInfo);
                // Keyed by MappingId, so a later surface with the same key replaces the earlier
                // record.
                AssocHandler.EnergySurfaceAssocInfos[energySurfaceAssocInfo.MappingId] = energySurfaceAssocInfo;

                foreach (EnergyAnalysisOpening opening in surface.GetAnalyticalOpenings())
                {
                    FreeFormElement openingForm = CreateForm(opening.GetPolyloop(), familyDocument, geomOptions);
                    if (openingForm == null)
                    {
                        continue;
                    }

                    EnergyOpeningAssocInfo energyOpeningAssocInfo = new EnergyOpeningAssocInfo(openingForm, opening.OpeningName);
                    energyOpeningAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                    energyOpeningAssocInfo.AddAssocMapping(assocOutputInfo);
                    // Openings are keyed by the unique id of the new opening form.
                    AssocHandler.EnergyOpeningAssocInfos[energyOpeningAssocInfo.UniqueId] = energyOpeningAssocInfo;
                }
            }
        }

        /// <summary>The polygon of the loop capped into a surface, as RoomSurfacesHandler caps boundary faces.</summary>
        private FreeFormElement CreateForm(Polyloop polyloop, Document familyDocument, Options geomOptions)
        {
            IList<XYZ> points = polyloop.GetPoints();
            // Each point links to the next, and the modulo closes the loop: with four points, the
            // last line runs from point 3 back to point 0.
            List<Curve> boundaries = points.Select((p, i) => (Curve)Line.CreateBound(p, points[(i + 1) % points.Count])).ToList();
            // The normal is taken from the first three points, so a loop needs at least three;
            // with fewer, the indexing throws.
            XYZ normal = RoomSurfacesHandler.GetNormal(points[1] - points[0], points[2] - points[1]).Normalize();
            Solid solid = RoomSurfacesHandler.GetFaceSolid(boundaries, familyDocument, geomOptions, normal, this.Logger);
            // A null solid gives a null form, which CreateSurfaces skips.
            return solid != null ? FreeFormElement.Create(familyDocument, solid) : null;
        }
    }
}
