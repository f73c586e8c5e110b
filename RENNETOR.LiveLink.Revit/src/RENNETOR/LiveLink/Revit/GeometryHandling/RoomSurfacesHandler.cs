/*
 * Builds a conceptual-mass family document that mirrors selected Revit rooms and spaces for energy
 * analysis, then exports it as a SAT file plus a TXT of association data. A static list set
 * through SetSpatialElementsFilter picks the spatial elements.
 * CreateSimplifiedGeometryWithoutEnergyAnalysisDetailModel clears old export files, then runs one
 * of two passes: a solids-only pass, or a full pass that also turns adjacent wall, roof, ceiling,
 * floor, insert and unknown-side faces into free-form surfaces. Each created form is registered in
 * the AssocHandler dictionaries under a label and mapped into one AssocOutputInfo, which is
 * written beside the SAT. Helpers turn an edge loop into a cap form through model curves, clone
 * its solid and delete the temporary form.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Architecture;

using RENNETOR.LiveLink.Revit.Interfaces;

using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;

#endregion

namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    /// <summary>
    /// Holds the state its methods share during a run: the model document being read, the two
    /// geometry option objects, and the per-room solids that roof insert intersections look up
    /// later. Dispose releases the Revit objects it holds.
    /// </summary>
    public class RoomSurfacesHandler : IDisposable
    {
        #region Members
        /// <summary>
        /// Receives progress and timing messages and the exceptions the geometry steps catch. Many
        /// failures here are logged and skipped rather than thrown.
        /// </summary>
        public ILogger Logger { get; private set; }

        /// <summary>
        /// Supplies the flags that switch opening surfaces and bounding-element surfaces on or off.
        /// It also supplies the CreateBoundarySelections value passed to the TXT writer.
        /// </summary>
        private IConfigurationSettings configurationSettings;
        /// <summary>
        /// Medium-detail options with references computed. They are created at the start of each
        /// run and used to read spatial element geometry and to read solids off cap forms in
        /// CreateBoundingSurfaces. The field is null until a run starts.
        /// </summary>
        Options geomOptions;
        /// <summary>
        /// Medium-detail options without references, used where solids are only read for boolean
        /// work and passed to the static helpers. The run methods set this field before any insert
        /// or intersection helper reads it.
        /// </summary>
        Options geomOptionsWithoutReferences;

        public static List<String> createdView = new List<String>();
        /// <summary>
        /// Static, so every instance shares it. The unique ids set through SetSpatialElementsFilter
        /// drive both passes and the room checks for doors and windows. While it is null, a run
        /// only deletes old export files.
        /// </summary>
        private static List<string> SpatialElementUniqueIdFilters = null;

        public bool OnlyExportInteriorClosedShellToSAT = true;
        AnalysisDisplayStyle markerAnalysisDisplayStyle;

        /// <summary>
        /// The model document passed to the last run. Walls, roofs, ceilings and floors are
        /// resolved against it by id, and Dispose disposes it.
        /// </summary>
        private Document currentDocument;
        /// <summary>
        /// Shows the progress bar and its message; the full pass and UpdateProgress write to it.
        /// </summary>
        readonly IProgressPresenter progressPresenter;

        /// <summary>
        /// Static dictionary keyed by int and shared by all instances, so its contents outlive any
        /// one handler until ClearCache empties it.
        /// </summary>
        private static Dictionary<int, Solid> CachedInteriorWallSurfaces = new Dictionary<int, Solid>();

        // New structures
        List<SpatialElementAdjacentsBoundaryInfo> spatialElementAdjacentsBoundaryInfos;

        // <SpatialElement.UniqueId, Solid>
        Dictionary<string, Solid> spatialElementSolids = new Dictionary<string, Solid>();

        #region Query filters
        SelectionFilterElement filterElement;
        SelectionFilterElement hidefilterElement;
        ElementCategoryFilter elementDoorCategoryFilter;
        #endregion

#pragma warning disable CS0414 // The field 'RoomSurfacesHandler.wallsToRoomSolids' is assigned but its value is never used
        Dictionary<int, List<string>> wallsToRoomSolids;
#pragma warning restore CS0414 // The field 'RoomSurfacesHandler.wallsToRoomSolids' is assigned but its value is never used
        #endregion

        #region Constructor
        /// <summary>
        /// Takes a snapshot of the adjacency data AssocHandler holds now. ToList copies it, so
        /// boundary infos added to the source after construction are not seen. Cast throws if any
        /// entry is not a SpatialElementAdjacentsBoundaryInfo. The adjacency therefore has to be in
        /// place before the handler is built for its faces to be used.
        /// </summary>
        public RoomSurfacesHandler(IConfigurationSettings configurationSettings, ILogger logger, IProgressPresenter progressPresenter)
        {
            this.progressPresenter = progressPresenter;
            this.Logger = logger;
            this.configurationSettings = configurationSettings;

            this.spatialElementAdjacentsBoundaryInfos = AssocHandler.SpatialElementBoundaryAdjacency.SpatialElementAdjacentsBoundaryInfos.Cast<SpatialElementAdjacentsBoundaryInfo>().ToList();
        }

        /// <summary>
        /// Empties the static cache shared by all instances. The null check only matters if the
        /// field has been set to null.
        /// </summary>
        public static void ClearCache()
        {
            if (CachedInteriorWallSurfaces != null)
            {
                CachedInteriorWallSurfaces.Clear();
            }
        }

        /// <summary>
        /// Each held Revit object is disposed and its field set to null, so a second call finds
        /// nothing to release. currentDocument is among them, so the handler has no model document
        /// after this call.
        /// </summary>
        public void Dispose()
        {
            if (this.markerAnalysisDisplayStyle != null)
            {
                this.markerAnalysisDisplayStyle.Dispose();
                this.markerAnalysisDisplayStyle = null;
            }
            if (this.currentDocument != null)
            {
                this.currentDocument.Dispose();
                this.currentDocument = null;
            }
            if (this.filterElement != null)
            {
                this.filterElement.Dispose();
                this.filterElement = null;
            }
            if (this.hidefilterElement != null)
            {
                this.hidefilterElement.Dispose();
                this.hidefilterElement = null;
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Stores the list in a static field, so the selection applies to every instance and every
        /// later run until it is replaced. The list is kept by reference, not copied, so changes
        /// the caller makes afterwards are seen by the next run.
        /// </summary>
        public void SetSpatialElementsFilter(List<string> spatialElementsUniqueIds)
        {
            SpatialElementUniqueIdFilters = spatialElementsUniqueIds;
        }

        public Dictionary<string, List<string>> CreatedInteriorWallSurfaces = new Dictionary<string, List<string>>();

        /// <summary>
        /// Creates the geometry.
        /// </summary>
        public void CreateSimplifiedGeometryWithoutEnergyAnalysisDetailModel(Document document, bool onlySpatialElementSolids)
        {
            // The model document is stored before the early return below, so later steps can
            // resolve host elements and Dispose sees it even when nothing is exported.
            currentDocument = document;
            string exportDirectory = SynchronizationOptions.ExportFolder;

            // Removes per-element export files first, so a run that exports fewer elements leaves
            // no stale files from an earlier run. The patterns follow Directory.EnumerateFiles
            // wildcard rules.
            foreach (var file in Directory.EnumerateFiles(exportDirectory, "RENNETOR_SpatialElement_*_energySpaceName_*.*"))
            {
                File.Delete(file);
            }

            // ToList materialises the matches before the first deletion, so the enumeration is not
            // read while files are being removed.
            foreach (var file in Directory.EnumerateFiles(exportDirectory, "RENNETOR_EnergyAnalysisSpace_*_ SpaceAndSurfaces.sat").ToList())
            {
                File.Delete(file);
            }

            // With no filter set, the method stops here after the folder has already been cleaned,
            // so nothing new is written.
            if (SpatialElementUniqueIdFilters == null)
            {
                return;
            }

            // true builds only the room and space solids; false also builds the surfaces for
            // bounding elements, inserts and unknown sides.
            if (onlySpatialElementSolids)
            {
                CreateOnlySpatialElementSolids(document, SpatialElementUniqueIdFilters);
            }
            else
            {
                CreateSpaceAndSurfaces(document);
            }
        }




        #endregion

        #region Private methods
        /// <summary>
        /// Solids-only pass. It creates a family document from the conceptual mass template and
        /// saves it over the fixed .rfa name. It copies each listed spatial element's geometry into
        /// the document as free forms, then exports SAT and TXT. Unlike CreateSpaceAndSurfaces, it
        /// shows no progress and does not fill spatialElementSolids. The finally block closes the
        /// family document even when a step throws, and the exception still reaches the caller.
        /// </summary>
        private void CreateOnlySpatialElementSolids(Document document, List<string> spatialElementIds)
        {
            Document exportDocument = null;
            try
            {
                // The template path is looked up through Paths for the given model document, and
                // NewFamilyDocument opens a new family from it.
                string mass = Paths.GetConceptualMassTemplate(document);
                exportDocument = document.Application.NewFamilyDocument(mass);
                string exportName = Path.Combine(SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.rfa");
                // File.Delete does nothing when the file is absent, so a first run with an empty
                // folder passes this line.
                File.Delete(exportName); // Envelope

                SaveAsOptions saveOptions = new SaveAsOptions();
                saveOptions.OverwriteExistingFile = true;

                // Saving at once gives the family document a path on disk, which the final Save
                // call relies on.
                exportDocument.SaveAs(exportName, saveOptions);

                // Finds the view family type named "3D View" for the export view. First throws if
                // the template has none, which ends the run before any geometry is made.
                IList<Element> views = new FilteredElementCollector(exportDocument).OfClass(typeof(ViewFamilyType)).ToElements();
                var f = from e in views
                        where e.Name == "3D View"
                        select e;
                ElementId viewFamilyTypeId = f.First().Id;

                View3D view = null;
                IList<ElementId> viewIds = null;

                // Units are copied from the model in a transaction of their own, before any
                // geometry is added, so the export document's unit settings match the source.
                using (Transaction t = new Transaction(exportDocument))
                {
                    t.Start("Setting units of spatial Elements export document");
                    exportDocument.SetUnits(document.GetUnits());
                    t.Commit();
                }

                // One AssocOutputInfo collects the mappings of every form created in this run and
                // is written to the TXT at the end.
                AssocOutputInfo assocOutputInfo = new AssocOutputInfo(2);

                // Both option sets use Medium detail and differ only in ComputeReferences. They
                // are stored in fields because the helper methods read them instead of taking them
                // as arguments.
                geomOptionsWithoutReferences = document.Application.Create.NewGeometryOptions();
                geomOptionsWithoutReferences.ComputeReferences = false;
                geomOptionsWithoutReferences.DetailLevel = ViewDetailLevel.Medium;

                geomOptions = document.Application.Create.NewGeometryOptions();
                geomOptions.ComputeReferences = true;
                geomOptions.DetailLevel = ViewDetailLevel.Medium;

                Logger.Log("Starting spatial elements geometries");

                // The returned solid is ignored in this pass; only the free forms and association
                // entries it creates are kept.
                foreach (string spatialElementId in spatialElementIds)
                {
                    CreateSpatialElementSolid(document, spatialElementId, exportDocument, assocOutputInfo);
                }

                //// Export
                using (Transaction t = new Transaction(exportDocument))
                {
                    // Export runs inside a transaction because creating the isometric view changes
                    // the family document.
                    t.Start("Export SpatialElement Spaces");
                    // A new isometric view is created in each run and its annotations hidden. Its
                    // id is the only one passed to Export, so the SAT holds what that view shows.
                    view = View3D.CreateIsometric(exportDocument, viewFamilyTypeId);
                    ViewUtils.HideAnnotationsInFamilyDocumentView3D(exportDocument, view);
                    viewIds = new List<ElementId>();
                    viewIds.Add(view.Id);

                    // The SAT and TXT names are derived from the .rfa name, for example
                    // RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.sat.
                    exportDocument.Export(SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.rfa".Replace(".rfa", ".sat"), viewIds, new SATExportOptions());

                    // The TXT lies beside the SAT under the same base name, and
                    // CreateBoundarySelections from the settings is passed to the writer.
                    assocOutputInfo.WriteSimplifiedRoomToFile(Path.Combine(SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.rfa".Replace(".rfa", ".txt")), this.configurationSettings.CreateBoundarySelections);

                    t.Commit();
                }

                // Writes the forms and view added since SaveAs back into the .rfa at the path
                // given there.
                exportDocument.Save();
            }
            finally
            {
                // exportDocument stays null if NewFamilyDocument threw, so Close is skipped in
                // that case.
                if (exportDocument != null)
                {
                    exportDocument.Close();
                }
            }
        }

        /// <summary>
        /// Formats the message as, for example, "Creating room volumes (3 of 10)" for progressValue
        /// 3 and endValue 10. Callers pre-increment their counter, so the first item shows as 1 of
        /// N.
        /// </summary>
        private void UpdateProgress(string progressText, int progressValue, int endValue)
        {
            this.progressPresenter.ProgressMessage = string.Format("{0} ({1} of {2})", progressText, progressValue, endValue);
        }

        /// <summary>
        /// Full pass. It sets up the document as the solids-only pass does, then runs three stages
        /// in a fixed order. Room and space solids are built and stored in spatialElementSolids;
        /// CreateSpaceAndSurfacesExtracted adds the bounding and insert surfaces; then the view,
        /// SAT and TXT are produced. The order matters because roof insert intersections look up
        /// room solids in spatialElementSolids. The progress display is shown at the start and
        /// hidden in the finally block whatever the outcome.
        /// </summary>
        private void CreateSpaceAndSurfaces(Document document)
        {
            Document exportDocument = null;
            try
            {
                progressPresenter.ProgressVisibility = Visibility.Visible;

                string mass = Paths.GetConceptualMassTemplate(document);
                exportDocument = document.Application.NewFamilyDocument(mass);
                string exportName = Path.Combine(SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.rfa");
                File.Delete(exportName); // Envelope

                SaveAsOptions saveOptions = new SaveAsOptions();
                saveOptions.OverwriteExistingFile = true;

                exportDocument.SaveAs(exportName, saveOptions);

                IList<Element> views = new FilteredElementCollector(exportDocument).OfClass(typeof(ViewFamilyType)).ToElements();
                var f = from e in views
                        where e.Name == "3D View"
                        select e;
                ElementId viewFamilyTypeId = f.First().Id;

                View3D view = null;
                IList<ElementId> viewIds = null;

                using (Transaction t = new Transaction(exportDocument))
                {
                    t.Start("Setting units of energy analysis export document");
                    exportDocument.SetUnits(document.GetUnits());
                    t.Commit();
                }

                AssocOutputInfo assocOutputInfo = new AssocOutputInfo(2);

                geomOptionsWithoutReferences = document.Application.Create.NewGeometryOptions();
                geomOptionsWithoutReferences.ComputeReferences = false;
                geomOptionsWithoutReferences.DetailLevel = ViewDetailLevel.Medium;

                geomOptions = document.Application.Create.NewGeometryOptions();
                geomOptions.ComputeReferences = true;
                geomOptions.DetailLevel = ViewDetailLevel.Medium;

                Logger.Log("Starting creating surface geometries");

                // The progress total is the filter count, so ids that do not resolve to a spatial
                // element still advance the counter.
                int progressEndValue = SpatialElementUniqueIdFilters.Count;
                int progressValue = 0;
                progressPresenter.ProgressMessage = "Creating room volumes";

                // create the spatial element solids
                foreach (string spatialElementId in SpatialElementUniqueIdFilters)
                {
                    UpdateProgress("Creating room volumes", ++progressValue, progressEndValue);

                    Solid tmpSolid = CreateSpatialElementSolid(document, spatialElementId, exportDocument, assocOutputInfo);
                    // Stores the solid under its unique id; the value is null when the id does not
                    // resolve or yields no solid. Dictionary.Add throws on a repeated id, and that
                    // exception ends the run through the finally below.
                    spatialElementSolids.Add(spatialElementId, tmpSolid);
                }

                // Receives the saved .rfa path so it can open the same file as an ordinary
                // document before building surfaces.
                this.CreateSpaceAndSurfacesExtracted(document, exportDocument, exportName, assocOutputInfo);

                //// Export
                using (Transaction t = new Transaction(exportDocument))
                {
                    t.Start("Export Space and Surfaces");
                    view = View3D.CreateIsometric(exportDocument, viewFamilyTypeId);
                    ViewUtils.HideAnnotationsInFamilyDocumentView3D(exportDocument, view);
                    viewIds = new List<ElementId>();
                    viewIds.Add(view.Id);

                    exportDocument.Export(SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.rfa".Replace(".rfa", ".sat"), viewIds, new SATExportOptions());

                    assocOutputInfo.WriteSimplifiedRoomToFile(Path.Combine(SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.rfa".Replace(".rfa", ".txt")), this.configurationSettings.CreateBoundarySelections);

                    t.Commit();
                }

                exportDocument.Save();
            }
            finally
            {
                if (exportDocument != null)
                {
                    exportDocument.Close();
                }

                // Clears the message and hides the bar even while an exception is leaving the
                // method.
                progressPresenter.ProgressMessage = "";
                progressPresenter.ProgressVisibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Reads the spatial element's geometry with references and creates a free form in the
        /// family document for each solid, each in its own transaction. Only the first free form
        /// per element is registered: its SpatialElementAssocInfo takes old labels from the XML
        /// association data, adds its mapping to assocOutputInfo and is stored under the UniqueId.
        /// A failure on one solid is logged and the loop continues. Returns the last solid
        /// iterated, or null when the id resolves to no SpatialElement.
        /// </summary>
        private Solid CreateSpatialElementSolid(Document document, string spatialElementUniqueId, Document familyDocument, AssocOutputInfo assocOutputInfo)
        {
            // GetElement with a string looks the element up by UniqueId, and the as cast gives
            // null for any element that is not a SpatialElement.
            SpatialElement spatialElement = document.GetElement(spatialElementUniqueId) as SpatialElement;
            Solid solidToReturn = null;
            if (spatialElement != null)
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                GeometryElement geometryElement = spatialElement.get_Geometry(this.geomOptions);

                if (geometryElement != null)
                {
                    foreach (Solid geometrySolid in geometryElement)
                    {
                        try
                        {
                            // Assigned before the free form is attempted, so a failing Create
                            // still leaves this solid as the return value.
                            solidToReturn = geometrySolid;
                            FreeFormElement tFreeFormElement = null;
                            using (Transaction t = new Transaction(familyDocument))
                            {
                                t.Start("Creating Spatial Element Free Form");
                                tFreeFormElement = FreeFormElement.Create(familyDocument, geometrySolid);
                                t.Commit();
                            }

                            // Collect associativity information for spatial element
                            if (tFreeFormElement != null && !AssocHandler.SpatialElementAssocInfos.ContainsKey(spatialElement.UniqueId))
                            {
                                SpatialElementAssocInfo spatialElementAssocInfo = new SpatialElementAssocInfo(spatialElement, tFreeFormElement, this.Logger);
                                // Only do this once per spatial elementUniqueId
                                spatialElementAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                                spatialElementAssocInfo.AddAssocMapping(assocOutputInfo);
                                AssocHandler.SpatialElementAssocInfos.Add(spatialElement.UniqueId, spatialElementAssocInfo);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.LogException(e);
                        }
                    }
                }

                // ElapsedMilliseconds / 1000 is integer division, so 1999 ms logs as 1 second and
                // anything under 1000 ms logs as 0.
                Logger.Log(string.Format("Created spatial element geometry in {0} seconds", stopwatch.ElapsedMilliseconds / 1000));
            }

            return solidToReturn;
        }

        /// <summary>
        /// Builds the surface free forms from the adjacency snapshot in a fixed order: walls,
        /// roofs, ceilings, floors, then unknown-side openings. Each stage groups faces by host
        /// element id with ToLookup, so one host's faces from several rooms form one group with one
        /// label sequence. Walls and roofs can also produce insert surfaces when
        /// SynchronizeSurfaceOpenings is set; bounding surfaces need
        /// SynchronizeSurfaceRoomBoundingElements. A surface whose label already exists in
        /// AssocHandler.SurfaceAssocInfos is skipped; any other is registered and mapped into
        /// assocOutputInfo.
        /// </summary>
        private void CreateSpaceAndSurfacesExtracted(Document document, Document familyDocument, string familyFileName, AssocOutputInfo assocOutputInfo)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // Open the family document as an ordinary document. This prevents geometry creation failures for walls with sweeps / reveals
            try
            {
                // A failure to open is only logged, and the surfaces are built anyway.
                document.Application.OpenDocumentFile(familyFileName);
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }

            try
            {
                wallsToRoomSolids = new Dictionary<int, List<string>>();

                // SelectMany flattens every room's wall-face pairs, and ToLookup groups them by
                // the wall's ElementId. For example, a wall bounding rooms A and B appears twice
                // in the flat list but once as a group holding both rooms' face lists. Count, used
                // as the progress total, is therefore the number of distinct walls.
                var adjacentWallsDictionary = this.spatialElementAdjacentsBoundaryInfos.SelectMany(s => s.AdjacentWallFaces).ToLookup(kvp => kvp.Key);
                int progressEndValue = adjacentWallsDictionary.Count;
                int progressValue = 0;
                string progressText = "Creating wall surfaces";

                List<ElementId> processedWalls = new List<ElementId>();

                // WALL SURFACES
                foreach (var wallGrouping in adjacentWallsDictionary)
                {
                    ElementId wallUniqueId = wallGrouping.Key;
                    UpdateProgress(progressText, ++progressValue, progressEndValue);

                    if (!processedWalls.Contains(wallUniqueId))
                    {
                        processedWalls.Add(wallUniqueId);
                        // Ids that do not resolve to a Wall in the model are skipped; they get no
                        // surfaces but still count toward progress.
                        Wall hostWall = this.currentDocument.GetElement(wallUniqueId) as Wall;
                        if (hostWall == null)
                        {
                            continue;
                        }

                        // The face lists of every room the wall bounds are joined, so inserts and
                        // surfaces for all of those rooms come from one pass over the wall.
                        IEnumerable<BoundaryFaceInfo> faces = wallGrouping.SelectMany(kvp => kvp.Value);
                        // Default sub type. Only walls whose type function is Interior become
                        // InteriorWall; every other function stays ExteriorWall.
                        string surfaceSubTypeDescription = "ExteriorWall";

                        if (hostWall.WallType.Function == WallFunction.Interior)
                        {
                            surfaceSubTypeDescription = "InteriorWall";
                        }

                        // count numbers the insert surfaces across all categories of this one
                        // wall, so labels stay distinct within the wall even when two inserts
                        // share a name.
                        int count = 0;

                        if (configurationSettings.SynchronizeSurfaceOpenings)
                        {
                            //// Surface openings for a wall

                            // Returns dictionary with category name as key, and value as a list of Insert Surfaces for a particular category
                            InsertSurfaces insertSurfaceLists = this.CreateWallInsertSurfaces(document, familyDocument, hostWall, faces);

                            // Keys are the category names the insert helpers group by; each value
                            // holds the surfaces built for that category.
                            foreach (var surfaceKey in insertSurfaceLists.Surfaces)
                            {
                                string symbolTypeUniqueId = surfaceKey.Key;

                                foreach (InsertSurface insertSurface in surfaceKey.Value)
                                {
                                    Element insertDoorElement = insertSurface.Element;
                                    FreeFormElement insertSurfaceForm = insertSurface.SurfaceForm;

                                    // Entries whose form is null are skipped and take no number.
                                    if (insertSurfaceForm != null)
                                    {
                                        // The label is the insert name, a running number and the
                                        // insert element id. For example, a window named W1 with
                                        // id 501, as the third surface of this wall, gives "W1
                                        // Surface 2 501". This unmodified label is the dictionary
                                        // key, and UpdateOldLabels is given the XML association
                                        // data for it.
                                        string insertLabelUnmodified = string.Format("{0} Surface {1} {2}", insertDoorElement.Name, count++, insertDoorElement.Id.IntegerValue);

                                        // A label already registered, for example by an earlier
                                        // run on the same AssocHandler data, is left as it is, and
                                        // the new form is not mapped.
                                        if (!AssocHandler.SurfaceAssocInfos.ContainsKey(insertLabelUnmodified))
                                        {
                                            // false is passed here and for every bounding surface,
                                            // while the unknown-side openings below pass true. The
                                            // category name goes in the slot that bounding
                                            // surfaces fill with a sub type.
                                            SurfaceAssocInfo surfaceAssocInfo = new SurfaceAssocInfo(insertSurfaceForm, false, symbolTypeUniqueId, insertLabelUnmodified, insertDoorElement);

                                            surfaceAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);

                                            AssocHandler.SurfaceAssocInfos.Add(insertLabelUnmodified, surfaceAssocInfo);
                                            surfaceAssocInfo.AddAssocMapping(assocOutputInfo);
                                        }
                                    }
                                }
                            }
                        }

                        // Bounding surfaces do not depend on the opening setting; both kinds may
                        // be created for the same wall.
                        if (configurationSettings.SynchronizeSurfaceRoomBoundingElements)
                        {
                            //// Wall surface geometry
                            List<FreeFormElement> wallBoundaryFaces = CreateBoundingSurfaces(familyDocument, hostWall.UniqueId, faces);

                            int wallFaceCount = 0;
                            foreach (FreeFormElement wallBoundaryFace in wallBoundaryFaces)
                            {
                                // For example, the first two faces of wall 7001 are labelled "Wall
                                // Surface 0 7001" and "Wall Surface 1 7001"; the numbering
                                // restarts for each wall.
                                string wallLabel = string.Format("Wall Surface {0} {1}", wallFaceCount++, hostWall.Id.IntegerValue);

                                if (!AssocHandler.SurfaceAssocInfos.ContainsKey(wallLabel))
                                {
                                    SurfaceAssocInfo surfaceAssocInfo = new SurfaceAssocInfo(wallBoundaryFace, false, surfaceSubTypeDescription, wallLabel, hostWall);

                                    surfaceAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                                    AssocHandler.SurfaceAssocInfos.Add(wallLabel, surfaceAssocInfo);
                                    surfaceAssocInfo.AddAssocMapping(assocOutputInfo);
                                }
                            }
                        }
                    }
                }

                // ROOF SURFACES
                var adjacentRoofsDictionary = this.spatialElementAdjacentsBoundaryInfos.SelectMany(s => s.AdjacentRoofFaces).ToLookup(kvp => kvp.Key);
                // The counters are reset for each stage, so the progress line restarts at 1 of the
                // roof count.
                progressEndValue = adjacentRoofsDictionary.Count;
                progressValue = 0;
                progressText = "Creating roof surfaces";

                {
                    List<ElementId> processedRoofs = new List<ElementId>();

                    foreach (var roofGrouping in adjacentRoofsDictionary)
                    {
                        ElementId roofUniqueId = roofGrouping.Key;
                        UpdateProgress(progressText, ++progressValue, progressEndValue);

                        if (!processedRoofs.Contains(roofUniqueId))
                        {
                            processedRoofs.Add(roofUniqueId);
                            // Roof ids are cast to RoofBase, the common base of the roof element
                            // classes.
                            var hostRoof = this.currentDocument.GetElement(roofUniqueId) as RoofBase;
                            var boundaryFaces = roofGrouping.SelectMany(p => p.Value);

                            // Every roof bounding surface gets the sub type Roof; unlike walls,
                            // roofs have no interior or exterior split.
                            string surfaceSubTypeDescription = "Roof";

                            //// Surface openings for a roof
                            if (configurationSettings.SynchronizeSurfaceOpenings)
                            {
                                // Returns dictionary with category name as key, and value as a list of Insert Surfaces for a particular category
                                InsertSurfaces insertSurfaceLists = this.CreateRoofsInsertSurfaces(document, familyDocument, hostRoof, boundaryFaces);

                                // surfaceKey is the category type
                                int count = 0;
                                // count is declared outside this loop, so insert labels number
                                // across all categories of one roof.
                                foreach (var surfaceKey in insertSurfaceLists.Surfaces)
                                {
                                    string symbolTypeUniqueId = surfaceKey.Key;
                                    foreach (var insertSurface in surfaceKey.Value)
                                    {
                                        Element insertDoorElement = insertSurface.Element;
                                        FreeFormElement insertSurfaceForm = insertSurface.SurfaceForm;

                                        if (insertSurfaceForm != null)
                                        {
                                            string insertLabelUnmodified = string.Format("{0} Surface {1} {2}", insertDoorElement.Name, count++, insertDoorElement.Id.IntegerValue);

                                            if (!AssocHandler.SurfaceAssocInfos.ContainsKey(insertLabelUnmodified))
                                            {
                                                SurfaceAssocInfo surfaceAssocInfo = new SurfaceAssocInfo(insertSurfaceForm, false, symbolTypeUniqueId, insertLabelUnmodified, insertDoorElement);

                                                surfaceAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                                                AssocHandler.SurfaceAssocInfos.Add(insertLabelUnmodified, surfaceAssocInfo);
                                                surfaceAssocInfo.AddAssocMapping(assocOutputInfo);
                                            }
                                        }
                                    }
                                }
                            }

                            if (configurationSettings.SynchronizeSurfaceRoomBoundingElements)
                            {
                                // Bounding element form
                                var roofSurfaces = CreateBoundingSurfaces(familyDocument, hostRoof.UniqueId, roofGrouping.SelectMany(p => p.Value));

                                int roofFaceCount = 0;
                                foreach (var boundaryFace in roofSurfaces)
                                {
                                    // Built by concatenation but with the same shape as the wall
                                    // labels, for example "Roof Surface 0 9100".
                                    string roofLabel = "Roof Surface " + roofFaceCount++ + " " + hostRoof.Id.IntegerValue;

                                    if (!AssocHandler.SurfaceAssocInfos.ContainsKey(roofLabel))
                                    {
                                        SurfaceAssocInfo surfaceAssocInfo = new SurfaceAssocInfo(boundaryFace, false, surfaceSubTypeDescription, roofLabel, hostRoof);

                                        surfaceAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                                        AssocHandler.SurfaceAssocInfos.Add(roofLabel, surfaceAssocInfo);
                                        surfaceAssocInfo.AddAssocMapping(assocOutputInfo);
                                    }
                                }
                            }
                        }
                    }
                }
                /// CEILING SURFACES
                if (configurationSettings.SynchronizeSurfaceRoomBoundingElements)
                {
                    // Ceilings and floors get bounding surfaces only, never insert surfaces, and
                    // this whole stage is skipped when bounding surfaces are switched off.
                    var adjacentCeilingsDictionary = this.spatialElementAdjacentsBoundaryInfos.SelectMany(s => s.AdjacentCeilingFaces).ToLookup(kvp => kvp.Key);
                    progressEndValue = adjacentCeilingsDictionary.Count;
                    progressValue = 0;
                    progressText = "Creating ceiling surfaces";
                    List<ElementId> processedCeilings = new List<ElementId>();

                    foreach (var ceilingGrouping in adjacentCeilingsDictionary)
                    {
                        ElementId ceilingUniqueId = ceilingGrouping.Key;
                        UpdateProgress(progressText, ++progressValue, progressEndValue);

                        if (!processedCeilings.Contains(ceilingUniqueId))
                        {
                            processedCeilings.Add(ceilingUniqueId);
                            Ceiling hostCeiling = this.currentDocument.GetElement(ceilingUniqueId) as Ceiling;
                            string surfaceSubTypeDescription = "Ceiling";

                            //// Ceiling surface geometry
                            List<FreeFormElement> ceilingFaces = CreateBoundingSurfaces(familyDocument, hostCeiling.UniqueId, ceilingGrouping.SelectMany(p => p.Value));

                            int ceilingCount = 0;
                            foreach (var boundaryFace in ceilingFaces)
                            {
                                // Follows the wall pattern "Ceiling Surface n id", with n
                                // restarting for each ceiling.
                                string ceilingLabel = "Ceiling Surface " + ceilingCount++ + " " + hostCeiling.Id.IntegerValue;

                                if (!AssocHandler.SurfaceAssocInfos.ContainsKey(ceilingLabel))
                                {
                                    SurfaceAssocInfo surfaceAssocInfo = new SurfaceAssocInfo(boundaryFace, false, surfaceSubTypeDescription, ceilingLabel, hostCeiling);

                                    surfaceAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                                    AssocHandler.SurfaceAssocInfos.Add(ceilingLabel, surfaceAssocInfo);
                                    surfaceAssocInfo.AddAssocMapping(assocOutputInfo);
                                }
                            }
                        }
                    }
                }

                /// FLOOR SURFACES
                if (configurationSettings.SynchronizeSurfaceRoomBoundingElements)
                {
                    // Uses the same grouping and labelling as ceilings, with the sub type Floor.
                    var adjacentFloorsDictionary = this.spatialElementAdjacentsBoundaryInfos.SelectMany(s => s.AdjacentFloorFaces).ToLookup(kvp => kvp.Key);
                    progressEndValue = adjacentFloorsDictionary.Count;
                    progressValue = 0;
                    progressText = "Creating floor surfaces";

                    List<ElementId> processedFloors = new List<ElementId>();

                    foreach (var floorGrouping in adjacentFloorsDictionary)
                    {
                        ElementId floorUniqueId = floorGrouping.Key;
                        UpdateProgress(progressText, ++progressValue, progressEndValue);

                        if (!processedFloors.Contains(floorUniqueId))
                        {
                            processedFloors.Add(floorUniqueId);
                            Floor hostFloor = this.currentDocument.GetElement(floorUniqueId) as Floor;
                            string surfaceSubTypeDescription = "Floor";

                            //// Floor surface geometry
                            List<FreeFormElement> floorFaces = CreateBoundingSurfaces(familyDocument, hostFloor.UniqueId, floorGrouping.SelectMany(p => p.Value));

                            int floorCount = 0;

                            foreach (var boundaryFace in floorFaces)
                            {
                                // Gives labels such as "Floor Surface 0 8200", numbered per floor.
                                string floorLabel = "Floor Surface " + floorCount++ + " " + hostFloor.Id.IntegerValue;

                                if (!AssocHandler.SurfaceAssocInfos.ContainsKey(floorLabel))
                                {
                                    SurfaceAssocInfo surfaceAssocInfo = new SurfaceAssocInfo(boundaryFace, false, surfaceSubTypeDescription, floorLabel, hostFloor);

                                    surfaceAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                                    AssocHandler.SurfaceAssocInfos.Add(floorLabel, surfaceAssocInfo);
                                    surfaceAssocInfo.AddAssocMapping(assocOutputInfo);
                                }
                            }
                        }
                    }
                }

                /// OPENING SURFACES
                        string symbolTypeUniqueId2 = "Opening";

                // Handles faces with no known host, taken per spatial element in filter order.
                // Only elements in the filter contribute, and an element with several matching
                // boundary infos contributes from each of them.
                if (configurationSettings.SynchronizeSurfaceOpenings)
                {
                    // openingCount is shared across all elements, so labels run "Uknown host
                    // Surface 0 ", "Uknown host Surface 1 " and onward through the whole run. They
                    // carry no host id and end with a trailing space.
                    int openingCount = 0;
                    foreach (string spatialElementUniqueId in SpatialElementUniqueIdFilters)
                    {
                        // Linear search of the snapshot for entries of this element; the cost
                        // grows with the number of rooms times the number of boundary infos.
                        var boundaryInfo = from seabi in this.spatialElementAdjacentsBoundaryInfos
                                           where seabi.SpatialElement.UniqueId == spatialElementUniqueId
                                           select seabi;
                        foreach (SpatialElementAdjacentsBoundaryInfo spatialElementAdjacentsBoundaryInfo in boundaryInfo)
                        {
                        progressText = "Creating opening surfaces";

                            // The fixed non-blank host string passes the IsNullOrWhiteSpace check
                            // in CreateBoundingSurfaces and appears in its log lines.
                            List<FreeFormElement> openingFaces = CreateBoundingSurfaces(familyDocument, "Uknown_host", spatialElementAdjacentsBoundaryInfo.AdjacentUknownSideFaces);

                            foreach (var boundaryFace in openingFaces)
                            {
                                string openingLabel = "Uknown host Surface " + openingCount++ + " ";

                                if (!AssocHandler.SurfaceAssocInfos.ContainsKey(openingLabel))
                                {
                                    // The opening's own free form is passed as the element, with
                                    // the fixed type string Opening.
                                    SurfaceAssocInfo surfaceAssocInfo = new SurfaceAssocInfo(boundaryFace, true, symbolTypeUniqueId2, openingLabel, boundaryFace);

                                    surfaceAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                                    AssocHandler.SurfaceAssocInfos.Add(openingLabel, surfaceAssocInfo);
                                    surfaceAssocInfo.AddAssocMapping(assocOutputInfo);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Passed on, so the caller exports no file that lacks the remaining surfaces.
                Logger.LogException(e);
                throw;
            }

            // Reached only on success, since the catch above rethrows.
            stopWatch.Stop();
            Logger.Log("Time elapsed (seconds) for exporting surfaces and spatial element solids = " + stopWatch.ElapsedMilliseconds / 1000);
        }

        /// <summary>
        /// Builds the insert surfaces for one wall inside one family-document transaction and
        /// returns them grouped by category name. The wall's boundary faces become planar solids
        /// first, and each insert is then intersected with them. Rectangular openings use their
        /// boundary rectangle as a cap. Embedded curtain walls clip the face solids to a plane
        /// sized from the wall overlap. Doors and windows without a host face use a solid from
        /// CreateSolidForWallInsertIntersection, pushed half the wall width along their facing. A
        /// failure on one insert is logged and skipped.
        /// </summary>
        private InsertSurfaces CreateWallInsertSurfaces(Document document, Document familyDocument, HostObject hostObject, IEnumerable<BoundaryFaceInfo> wallBoundaryFaces)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            InsertSurfaces insertSurfaces = new InsertSurfaces();

            Wall hostWall = hostObject as Wall;
            // A curtain wall as host gets no insert surfaces: an empty InsertSurfaces is returned
            // before any transaction starts.
            if (hostWall != null && hostWall.CurtainGrid != null)
            {
                return insertSurfaces;
            }

            using (Transaction t = new Transaction(familyDocument))
            {
                t.Start("Create Energy Analysis Surface Geometry");

                // Failures raised in this transaction pass through the
                // SwallowMassLineInaccuracyWarnings preprocessor before the commit completes.
                FailureHandlingOptions options = t.GetFailureHandlingOptions();
                options.SetFailuresPreprocessor(new SwallowMassLineInaccuracyWarnings());
                t.SetFailureHandlingOptions(options);

                IList<Face> workPlanarFaces = new List<Face>();

                bool onlyConsiderFlippedFaces = false;

                if (hostWall != null && hostWall.Flipped)
                {
                    onlyConsiderFlippedFaces = true;
                }

                // Builds one solid with GetFaceSolid for each edge loop of each boundary face. An
                // entry is null when its loop failed to cap; the later loops either check for null
                // or catch the failure.
                List<Solid> faceSolids = new List<Solid>();
                foreach (var faceBoundaryFace in wallBoundaryFaces)
                {
                    foreach (var planeEdges in faceBoundaryFace.FaceEdges)
                    {

                        Solid solid = GetFaceSolid(planeEdges, familyDocument, this.geomOptionsWithoutReferences, faceBoundaryFace.Normal, Logger);
                        faceSolids.Add(solid);
                    }
                }
                
                if (onlyConsiderFlippedFaces)
                {
                    IList<Reference> sideFaces = HostObjectUtils.GetSideFaces(hostObject, ShellLayerType.Exterior);
                    foreach (Reference sideFace in sideFaces)
                    {
                        Face face = (Face)(hostObject.GetGeometryObjectFromReference(sideFace));
                        if (face != null)
                        {
                            workPlanarFaces.Add(face);
                        }
                    }
                }
                else
                {
                    IList<Reference> sideFaces = HostObjectUtils.GetSideFaces(hostObject, ShellLayerType.Interior);
                    foreach (Reference sideFace in sideFaces)
                    {
                        Face face = (Face)(hostObject.GetGeometryObjectFromReference(sideFace));
                        if (face != null)
                        {
                            workPlanarFaces.Add(face);
                        }
                    }
                }
            
                //// Find inserts: windows, doors...etc.
                IList<ElementId> hostElementIds = hostObject.FindInserts(true, true, true, true);

                // FindInserts was asked for rectangular openings, shadows, embedded walls and
                // shared embedded inserts, so this loop can meet all four kinds.
                foreach (ElementId insertElementId in hostElementIds)
                {
                    // Inserts are read from the model document, while all new geometry goes into
                    // the family document.
                    Element insertElement = document.GetElement(insertElementId);

                    Logger.Log("------------------------------------------------------------------------");
                    Logger.Log(string.Format("insertElement category = {0}", insertElement.Category.Name));
                    Logger.Log("------------------------------------------------------------------------");

                    //// Openings
                    if (insertElement is Opening)
                    {
                        Opening insertOpening = insertElement as Opening;

                        // The opening's boundary rectangle gives two corner points, used as the
                        // min and max of a planar rectangle.
                        if (insertOpening.IsRectBoundary)
                        {
                            Form capForm = null;
                            try
                            {
                                var rect = insertOpening.BoundaryRect;             
                                var min = rect[0];
                                var max = rect[1];
                                // The two corners must agree on one coordinate for a rectangle to
                                // be found. Otherwise the helper returns null, and the failure
                                // shows up and is logged in GetCapForm.
                                List<ModelCurve> modelCurves = GetModelCurvesForRectangularPlaneBoundaries(min, max, familyDocument);                              
                                capForm = GetCapForm(modelCurves, familyDocument, geomOptionsWithoutReferences, this.Logger);
                                Solid solid = capForm.GetFirstSolid(geomOptionsWithoutReferences);
                                // An empty or zero-area cap yields no surface.
                                if (solid != null && solid.SurfaceArea > 0)
                                {
                                    FreeFormElement surface = FreeFormElement.Create(familyDocument, solid);
                                    // Surfaces are grouped under the category name, so all
                                    // openings of the wall share one list.
                                    var symbolTypeUniqueId = insertOpening.Category.Name;
                                    if (!insertSurfaces.Surfaces.ContainsKey(symbolTypeUniqueId))
                                    {
                                        insertSurfaces.Surfaces.Add(symbolTypeUniqueId, new List<InsertSurface>());
                                    }
                                    insertSurfaces.Surfaces[symbolTypeUniqueId].Add(new InsertSurface(surface, insertOpening));
                                }
                            }
                            catch (Exception e)
                            {
                                this.Logger.LogException(e);
                            }
                            finally
                            {
                                // The cap form only serves to obtain the solid. It is deleted even
                                // when creating the surface failed, while the free form made from
                                // its solid stays.
                                if (capForm != null)
                                {
                                    familyDocument.Delete(capForm.Id);
                                }
                            }
                        }
                        else
                        {
                            CurveArray boundaryCurves = insertOpening.BoundaryCurves;
                        }
                    }

                    //// Wall "openings"?
                    if (insertElement is Wall)
                    {
                        Wall curtainWall = insertElement as Wall;

                        // Only embedded walls with a curtain grid are handled; other embedded
                        // walls produce nothing here.
                        if (curtainWall.CurtainGrid != null)
                        {
                            double thicknessOffset = hostWall.Width / 2.0;
                            if (!curtainWall.Flipped)
                            {
                                XYZ offsetVector = curtainWall.Orientation.Negate();
                                offsetVector = offsetVector.Multiply(thicknessOffset);
                            }
                            else
                            {
                                XYZ offsetVector = curtainWall.Orientation;
                                offsetVector = offsetVector.Multiply(thicknessOffset);
                            }

                            if (curtainWall != null && curtainWall.Flipped)
                            {
                                onlyConsiderFlippedFaces = true;
                            }

                            IList<Face> workPlanarFacesForCurtainWall = new List<Face>();

                            if (onlyConsiderFlippedFaces)
                            {
                                IList<Reference> sideFaces = HostObjectUtils.GetSideFaces(curtainWall, ShellLayerType.Exterior);
                                foreach (Reference sideFace in sideFaces)
                                {
                                    Face face = (Face)(curtainWall.GetGeometryObjectFromReference(sideFace));
                                    workPlanarFacesForCurtainWall.Add(face);
                                }
                            }
                            else
                            {
                                IList<Reference> sideFaces = HostObjectUtils.GetSideFaces(curtainWall, ShellLayerType.Interior);
                                foreach (Reference sideFace in sideFaces)
                                {
                                    Face face = (Face)(curtainWall.GetGeometryObjectFromReference(sideFace));
                                    workPlanarFacesForCurtainWall.Add(face);
                                }
                            }
                            // zUppperOffset is the height of the overlap of the curtain wall box,
                            // the host wall box and the host wall solid; an overlap from Z 3 to Z
                            // 10 gives 7. If a boolean step throws, it stays null and the face
                            // planes keep their full height.
                            double? zUppperOffset = null;
                            Solid solid1 = curtainWall.get_BoundingBox(null).ToSolid();
                            try
                            {
                                Solid hostWallSolid = hostWall.GetFirstSolid(this.geomOptionsWithoutReferences);
                                
                                Solid booleanIntersectedBoundingBox = BooleanOperationsUtils.ExecuteBooleanOperation(solid1, hostWall.get_BoundingBox(null).ToSolid(), BooleanOperationsType.Intersect);
                                Solid booleanIntersectedBoundingBoxToHostWall = BooleanOperationsUtils.ExecuteBooleanOperation(booleanIntersectedBoundingBox, hostWallSolid, BooleanOperationsType.Intersect);

                                zUppperOffset = booleanIntersectedBoundingBoxToHostWall.GetBoundingBox().Max.Z - booleanIntersectedBoundingBoxToHostWall.GetBoundingBox().Min.Z;
                            }
                            catch (Exception e)
                            {
                                this.Logger.LogException(e);
                            }

                            // Each wall face solid is replaced by a rectangular plane over its
                            // bounding box, lowered at the top by zUppperOffset when known. The
                            // plane is then intersected with the curtain wall's bounding-box
                            // solid, so the surface covers only the part where the curtain wall
                            // sits.
                            foreach (Solid solidn in faceSolids)
                            {
                                Form capForm = null;
                                try
                                {
                                    if (zUppperOffset.HasValue)
                                    {
                                        capForm = GetBoundingPlaneOfFaceSolid(solidn, familyDocument, this.geomOptionsWithoutReferences, this.Logger, zUppperOffset.Value);
                                    }
                                    else
                                    {
                                        capForm = GetBoundingPlaneOfFaceSolid(solidn, familyDocument, this.geomOptionsWithoutReferences, this.Logger);
                                    }
                                    Solid solid = capForm.GetFirstSolid(this.geomOptionsWithoutReferences);
                                    // continue still runs the finally block, so the cap form is
                                    // deleted in this case as well.
                                    if (solid == null || solid.SurfaceArea <= 0)
                                    {
                                        continue;
                                    }

                                    Solid solid_tmp = null;
                                    try
                                    {
                                        solid_tmp = BooleanOperationsUtils.ExecuteBooleanOperation(solid, solid1, BooleanOperationsType.Intersect);
                                    }
                                    catch (Exception ee)
                                    {
                                        this.Logger.LogException(ee);
                                    }

                                    // The intersection solid is also stored on the InsertSurface
                                    // here; this is the only branch that passes it.
                                    if (solid_tmp != null && solid_tmp.SurfaceArea > 0)
                                    {
                                        FreeFormElement surface = FreeFormElement.Create(familyDocument, solid_tmp);
                                        var symbolTypeUniqueId = insertElement.Category.Name;

                                        if (!insertSurfaces.Surfaces.ContainsKey(symbolTypeUniqueId))
                                        {
                                            insertSurfaces.Surfaces.Add(symbolTypeUniqueId, new List<InsertSurface>());
                                        }

                                        insertSurfaces.Surfaces[symbolTypeUniqueId].Add(new InsertSurface(surface, insertElement, solid_tmp));
                                    }
                                }
                                catch (Exception e)
                                {
                                    this.Logger.LogException(e);
                                }
                                finally
                                {
                                    if (capForm != null)
                                    {
                                        familyDocument.Delete(capForm.Id);
                                    }
                                }
                            }
                        }
                    }
                    else if (insertElement is FamilyInstance) //// Door and windows
                    {
                        FamilyInstance familyInstance = insertElement as FamilyInstance;

                        elementDoorCategoryFilter = new ElementCategoryFilter(BuiltInCategory.OST_Doors);

                        // Only hosted instances are handled, and instances with a host face are
                        // only logged.
                        if (familyInstance.Host != null)
                        {
                            if (familyInstance.HostFace != null)
                            {
                                this.Logger.Log(string.Format("familyInstance {0} has HostFace ", familyInstance.Name));
                            }
                            else
                            {
                                // Half the wall width along the facing direction: for a wall 0.8
                                // wide facing (0,1,0), the offset is (0,0.4,0).
                                double thicknessOffset = hostWall.Width / 2.0;
                                XYZ offsetVector = familyInstance.FacingOrientation.Multiply(thicknessOffset);

                                // The returned solid, already moved by that offset, is intersected
                                // with each face solid, and each non-empty result becomes a
                                // surface under the instance's category.
                                Solid solidTmp = this.CreateSolidForWallInsertIntersection(offsetVector, familyDocument, familyInstance, hostWall, familyInstance.Room);

                                if (solidTmp != null && solidTmp.SurfaceArea > 0)
                                {
                                    foreach (Solid solid in faceSolids)
                                    {
                                        if (solid != null)
                                        {
                                            Solid solid_tmp = null;

                                            try
                                            {
                                                solid_tmp = BooleanOperationsUtils.ExecuteBooleanOperation(solid, solidTmp, BooleanOperationsType.Intersect);

                                                if (solid_tmp != null && solid_tmp.SurfaceArea > 0)
                                                {
                                                    FreeFormElement surface = FreeFormElement.Create(familyDocument, solid_tmp);
                                                    var symbolTypeUniqueId = insertElement.Category.Name;

                                                    if (!insertSurfaces.Surfaces.ContainsKey(symbolTypeUniqueId))
                                                    {
                                                        insertSurfaces.Surfaces.Add(symbolTypeUniqueId, new List<InsertSurface>());
                                                    }

                                                    insertSurfaces.Surfaces[symbolTypeUniqueId].Add(new InsertSurface(surface, familyInstance));
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                this.Logger.LogException(e);
                                            }
                                        }
                                    }
                                }

                                // A second solid is tried on the other side, offset the opposite
                                // way, for a ToRoom or FromRoom that differs from Room and is in
                                // the filter. When both qualify, the FromRoom solid is computed
                                // last and is the one used.
                                solidTmp = null;
                                if ((familyInstance.Room == null && familyInstance.ToRoom != null)
                                    || (familyInstance.ToRoom != null && familyInstance.ToRoom.Id != (familyInstance.Room.Id)))
                                {
                                    // Rooms outside the export selection are ignored here.
                                    if (SpatialElementUniqueIdFilters.Contains(familyInstance.ToRoom.UniqueId))
                                    {
                                        solidTmp = this.CreateSolidForWallInsertIntersection(offsetVector.Negate(), familyDocument, familyInstance, hostWall, familyInstance.ToRoom);
                                    }
                                }

                                if ((familyInstance.Room == null && familyInstance.FromRoom != null)
                                    || (familyInstance.FromRoom != null && familyInstance.FromRoom.Id != (familyInstance.Room.Id)))
                                {
                                    if (SpatialElementUniqueIdFilters.Contains(familyInstance.FromRoom.UniqueId))
                                    {
                                        solidTmp = this.CreateSolidForWallInsertIntersection(offsetVector.Negate(), familyDocument, familyInstance, hostWall, familyInstance.FromRoom);
                                    }
                                }

                                if (solidTmp != null && solidTmp.SurfaceArea > 0)
                                {
                                    foreach (Solid solid in faceSolids)
                                    {
                                        if (solid != null)
                                        {
                                            Solid solid_tmp = null;

                                            try
                                            {
                                                solid_tmp = BooleanOperationsUtils.ExecuteBooleanOperation(solid, solidTmp, BooleanOperationsType.Intersect);

                                                if (solid_tmp != null && solid_tmp.SurfaceArea > 0)
                                                {
                                                    FreeFormElement surface = FreeFormElement.Create(familyDocument, solid_tmp);
                                                    var symbolTypeUniqueId = insertElement.Category.Name;

                                                    if (!insertSurfaces.Surfaces.ContainsKey(symbolTypeUniqueId))
                                                    {
                                                        insertSurfaces.Surfaces.Add(symbolTypeUniqueId, new List<InsertSurface>());
                                                    }

                                                    insertSurfaces.Surfaces[symbolTypeUniqueId].Add(new InsertSurface(surface, familyInstance));
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                this.Logger.LogException(e);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // All free forms created and cap forms deleted in this call are committed
                // together.
                t.Commit();
            }

            stopWatch.Stop();
            Logger.Log(string.Format("Time elapsed for creating insert surfaces for{0} = {1}", hostObject.Name, stopWatch.ElapsedMilliseconds / 1000));

            return insertSurfaces;
        }

        /// <summary>
        /// Makes a rectangular cap form spanning the solid's bounding box, with the top lowered by
        /// zUpperOffset. The box corners are shifted by the solid's centroid through a translation
        /// transform. For example, centroid (10,0,5), box min (-1,0,-2), max (1,0,2) and offset 1
        /// give min (9,0,3) and max (11,0,6). Y is equal, so the rectangle lies in the plane Y = 0.
        /// The caller deletes the returned form.
        /// </summary>
        public static Form GetBoundingPlaneOfFaceSolid(Solid solid, Document familyDocument, Options geomOptionsWithoutReferences, ILogger logger, double zUpperOffset)
        {
            Transform difference = Transform.Identity;
            XYZ maxCenter = solid.ComputeCentroid();
            difference.Origin = maxCenter;

            BoundingBoxXYZ bb = solid.GetBoundingBox();

            XYZ min = difference.OfPoint(bb.Min);
            XYZ max = difference.OfPoint(new XYZ(bb.Max.X, bb.Max.Y, bb.Max.Z - zUpperOffset));

            List<ModelCurve> modelCurves = GetModelCurvesForRectangularPlaneBoundaries(min, max, familyDocument);

            return GetCapForm(modelCurves, familyDocument, geomOptionsWithoutReferences, logger);
        }

        /// <summary>
        /// Overload without lowering: the plane keeps the full height of the bounding box.
        /// </summary>
        public static Form GetBoundingPlaneOfFaceSolid(Solid solid, Document familyDocument, Options geomOptionsWithoutReferences, ILogger logger)
        {
            return GetBoundingPlaneOfFaceSolid(solid, familyDocument, geomOptionsWithoutReferences, logger, 0.0);
        }

        /// <summary>
        /// Turns two opposite corners into four model curves. The plane is chosen by the first axis
        /// on which the corners agree within tolerance, tested in the order X, Y, Z. For example,
        /// min (2,0,0) and max (2,3,4) share X, giving corners (2,0,0), (2,0,4), (2,3,4), (2,3,0)
        /// and normal (-12,0,0). The curves are created in the family document, so a transaction
        /// must be open.
        /// </summary>
        public static List<ModelCurve> GetModelCurvesForRectangularPlaneBoundaries(XYZ min, XYZ max, Document familyDocument)
        {
            XYZ p1 = XYZ.Zero;
            XYZ p2 = XYZ.Zero;
            XYZ p3 = XYZ.Zero;
            XYZ p4 = XYZ.Zero;
            XYZ normal = XYZ.Zero;
            if (new XYZ(min.X, 0, 0).IsAlmostEqualTo(new XYZ(max.X, 0, 0)))
            {
                // X plane
                double planeX = min.X;
                p1 = min;
                p2 = new XYZ(planeX, min.Y, max.Z);
                p3 = new XYZ(planeX, max.Y, max.Z);
                p4 = new XYZ(planeX, max.Y, min.Z);
                normal = GetNormal(p1, p2, p3);
            }
            else if (new XYZ(0, min.Y, 0).IsAlmostEqualTo(new XYZ(0, max.Y, 0)))
            {
                // Y plane
                double planeY = min.Y;
                p1 = min;
                p2 = new XYZ(max.X, planeY, min.Z);
                p3 = new XYZ(max.X, planeY, max.Z);
                p4 = new XYZ(min.X, planeY, max.Z);
                normal = GetNormal(p1, p2, p3);
            }
            else if (new XYZ(0, 0, min.Z).IsAlmostEqualTo(new XYZ(0, 0, max.Z)))
            {
                // Z plane
                double planeZ = min.Z;
                p1 = min;
                p2 = new XYZ(max.X, min.Y, planeZ);
                p3 = new XYZ(max.X, max.Y, planeZ);
                p4 = new XYZ(min.X, max.Y, planeZ);
                normal = GetNormal(p1, p2, p3);
            }

            // Returns null instead of curves when normal still compares equal to XYZ.Zero.
            // GetCapForm then fails on the null list inside its try, logs the failure and returns
            // null.
            if (normal == XYZ.Zero)
            {
                return null;
            }

            CurveArray curveArray = new CurveArray();
            // The four lines run from p1 through p4 and back to p1, giving the closed loop a cap
            // form needs.
            curveArray.Append(Line.CreateBound(p1, p2));
            curveArray.Append(Line.CreateBound(p2, p3));
            curveArray.Append(Line.CreateBound(p3, p4));
            curveArray.Append(Line.CreateBound(p4, p1));

            List<ModelCurve> modelCurves = CreateModelCurves(curveArray, familyDocument);

            return modelCurves;
        }

        /// <summary>
        /// Gives the direction used to push a roof insert's solid into the roof. The facing and
        /// hand vectors are normalized, each is negated unless its flipped flag is set, and the two
        /// are crossed. For example, facing (0,1,0) and hand (1,0,0), neither flipped, become
        /// (0,-1,0) and (-1,0,0), whose cross product is (0,0,-1). With only facing flipped, the
        /// result is (0,0,1).
        /// </summary>
        private static XYZ GetRoofInsertedFamilyInstanceInwardDirection(FamilyInstance familyInstance)
        {
            XYZ facingVector = familyInstance.FacingOrientation;
            XYZ handVector = familyInstance.HandOrientation;
            facingVector = facingVector.Normalize();
            handVector = handVector.Normalize();

            if (!familyInstance.FacingFlipped)
            {
                facingVector = facingVector.Negate();
            }

            if (!familyInstance.HandFlipped)
            {
                handVector = handVector.Negate();
            }

            // determine inward pointing direction - which will be the offset direction for the intersection elements
            return facingVector.CrossProduct(handVector).Normalize();
        }

        /// <summary>
        /// Builds the part of a roof insert that lies inside the host and its rooms. The host's
        /// geometry solids are folded into hostSolid by the boolean calls below. The instance's
        /// bounding-box solid is intersected with hostSolid, then with the solid of the given room
        /// and of a differing FromRoom or ToRoom taken from spatialElementSolids. The result
        /// becomes a temporary free form, is moved, read back and cloned, and the form is deleted.
        /// A failure is logged, and whatever solidTmp held at that point is returned.
        /// </summary>
        public Solid CreateSolidForInsertIntersection(XYZ familyInstanceInwardDistance, Document familyDocument, FamilyInstance familyInstance, Element hostElement, Room room)
        {
            Solid solidTmp = null;

            FreeFormElement freeFormElement = null;
            try
            {
                Solid hostSolid = null;
                foreach (Solid solid in hostElement.get_Geometry(geomOptionsWithoutReferences))
                {
                    if (hostSolid == null)
                    {
                        // The first solid is copied by a union with itself, giving a new solid
                        // that the in-place operations below can modify.
                        hostSolid = BooleanOperationsUtils.ExecuteBooleanOperation(solid, solid, BooleanOperationsType.Union);
                    }
                    else
                    {
                        BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(hostSolid, solid, BooleanOperationsType.Intersect);
                    }
                }

                if (hostSolid != null)
                {
                    solidTmp = BooleanOperationsUtils.ExecuteBooleanOperation(familyInstance.get_BoundingBox(null).ToSolid(), hostSolid, BooleanOperationsType.Intersect);

                    if (room != null)
                    {
                        // The indexer throws for a room missing from spatialElementSolids, so the
                        // room must be among the solids built earlier in the run. The throw is
                        // caught below and logged.
                        var roomSolid = this.spatialElementSolids[room.UniqueId];
                        BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(solidTmp, roomSolid, BooleanOperationsType.Intersect);
                    }

                    // FromRoom and ToRoom narrow the solid only when their solids exist and they
                    // are not the same room as Room, so one room is not applied twice.
                    if (familyInstance.FromRoom != null && this.spatialElementSolids.ContainsKey(familyInstance.FromRoom.UniqueId))
                    {
                        if (familyInstance.Room == null || familyInstance.Room.Id != (familyInstance.FromRoom.Id))
                        {
                            var roomSolid = this.spatialElementSolids[familyInstance.FromRoom.UniqueId];
                            BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(solidTmp, roomSolid, BooleanOperationsType.Intersect);
                        }
                    }

                    if (familyInstance.ToRoom != null && this.spatialElementSolids.ContainsKey(familyInstance.ToRoom.UniqueId))
                    {
                        if (familyInstance.Room == null || familyInstance.Room.Id != (familyInstance.ToRoom.Id))
                        {
                            var roomSolid = this.spatialElementSolids[familyInstance.ToRoom.UniqueId];
                            BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(solidTmp, roomSolid, BooleanOperationsType.Intersect);
                        }
                    }

                    // The solid is moved by creating a free form, moving its location and reading
                    // the solid back. The clone keeps the result independent of that form, which
                    // is deleted after the try.
                    freeFormElement = FreeFormElement.Create(familyDocument, solidTmp);
                    freeFormElement.Location.Move(familyInstanceInwardDistance);
                    solidTmp = freeFormElement.GetFirstSolid(geomOptionsWithoutReferences);
                    solidTmp = SolidUtils.Clone(solidTmp);
                }
            }
            catch (Exception e)
            {
                this.Logger.LogException(e);
            }

            // Deletion happens outside the try, so the temporary form is also removed after a
            // logged failure.
            if (freeFormElement != null)
            {
                familyDocument.Delete(freeFormElement.Id);
            }

            return solidTmp;
        }

        /// <summary>
        /// Wall counterpart without room clipping. hostSolid starts as the wall's bounding-box
        /// solid, each wall geometry solid is intersected into it in place, and the instance's
        /// bounding-box solid is intersected with the result. The result is moved by the offset
        /// through a temporary free form and cloned, and the form is deleted. On failure the
        /// exception is logged, and null or the last assigned solid is returned.
        /// </summary>
        public Solid CreateSolidForWallInsertIntersection(XYZ familyInstanceInwardDistance, Document familyDocument, FamilyInstance familyInstance, Element wall, Room room)
        {
            Solid solidTmp = null;

            FreeFormElement freeFormElement = null;
            try
            {
                Solid hostSolid = wall.get_BoundingBox(null).ToSolid();

                foreach (Solid solid in wall.get_Geometry(geomOptionsWithoutReferences))
                {
                    if (hostSolid == null)
                    {
                        hostSolid = BooleanOperationsUtils.ExecuteBooleanOperation(solid, solid, BooleanOperationsType.Union);
                    }
                    else
                    {
                        BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(hostSolid, solid, BooleanOperationsType.Intersect);
                    }
                }

                // Keeps only the part of the instance's bounding box that lies inside the host
                // solid, so the surface stays within the wall.
                solidTmp = BooleanOperationsUtils.ExecuteBooleanOperation(familyInstance.get_BoundingBox(null).ToSolid(), hostSolid, BooleanOperationsType.Intersect);
                freeFormElement = FreeFormElement.Create(familyDocument, solidTmp);
                freeFormElement.Location.Move(familyInstanceInwardDistance);
                solidTmp = freeFormElement.GetFirstSolid(geomOptionsWithoutReferences);
                solidTmp = SolidUtils.Clone(solidTmp);
            }
            catch (Exception e)
            {
                this.Logger.LogException(e);
            }

            if (freeFormElement != null)
            {
                familyDocument.Delete(freeFormElement.Id);
            }

            return solidTmp;
        }

        /// <summary>
        /// Clips a curtain wall's bounding box to its host's solid, then to the bounding box of
        /// every Room whose box meets the curtain wall's. The result is moved by the given vector
        /// through a temporary free form, which is deleted before the method returns.
        /// </summary>
        public Solid CreateSolidForCurtainWallInsertIntersection(XYZ familyInstanceInwardDirection, Document familyDocument, Wall curtainWall, Element hostElement)
        {
            Solid solidTmp = null;

            FreeFormElement freeFormElement = null;
            try
            {
                Solid hostSolid = null;
                foreach (Solid solid in hostElement.get_Geometry(geomOptionsWithoutReferences))
                {
                    if (hostSolid == null)
                    {
                        hostSolid = BooleanOperationsUtils.ExecuteBooleanOperation(solid, solid, BooleanOperationsType.Union);
                    }
                    else
                    {
                        BooleanOperationsUtils.ExecuteBooleanOperationModifyingOriginalSolid(hostSolid, solid, BooleanOperationsType.Intersect);
                    }
                }

                if (hostSolid != null)
                {
                    BoundingBoxXYZ bb = curtainWall.get_BoundingBox(null);
                    Solid solid = bb.ToSolid();
                    // The collector searches currentDocument, the model, not the family document,
                    // so the rooms come from the model.
                    BoundingBoxIntersectsFilter boundingBoxIntersectsFilter = new BoundingBoxIntersectsFilter(new Outline(bb.Min, bb.Max));
                    FilteredElementCollector filteredElementCollector = new FilteredElementCollector(this.currentDocument);

                    var intersectedSpatialElements = filteredElementCollector
                        .OfClass(typeof(SpatialElement))
                        .WherePasses(boundingBoxIntersectsFilter)
                        .ToElements();

                    solidTmp = BooleanOperationsUtils.ExecuteBooleanOperation(solid, hostSolid, BooleanOperationsType.Intersect);

                    foreach (var element in intersectedSpatialElements)
                    {
                        // Only Room elements narrow the solid; other spatial elements found by the
                        // filter, such as spaces, are passed over.
                        Room room = element as Room;
                        if (room != null)
                        {
                            // A room's bounding box is used here, not the room solid from
                            // spatialElementSolids.
                            Solid roomSolid = room.get_BoundingBox(null).ToSolid();
                            solidTmp = BooleanOperationsUtils.ExecuteBooleanOperation(solidTmp, roomSolid, BooleanOperationsType.Intersect);
                        }
                    }
                    
                    freeFormElement = FreeFormElement.Create(familyDocument, solidTmp);
                    freeFormElement.Location.Move(familyInstanceInwardDirection);
                    solidTmp = freeFormElement.GetFirstSolid(geomOptionsWithoutReferences);
                }
            }
            catch (Exception e)
            {
                this.Logger.LogException(e);
            }

            if (freeFormElement != null)
            {
                familyDocument.Delete(freeFormElement.Id);
            }

            return solidTmp;
        }

        /// <summary>
        /// Roof counterpart of CreateWallInsertSurfaces. It builds face solids from the roof's
        /// boundary faces. For hosted family instances without a host face, it intersects those
        /// solids with a solid from CreateSolidForInsertIntersection, offset half the roof
        /// thickness inward. All work runs in one transaction with the same failure preprocessor,
        /// and results are grouped by category name.
        /// </summary>
        private InsertSurfaces CreateRoofsInsertSurfaces(Document document, Document familyDocument, HostObject hostObject, IEnumerable<BoundaryFaceInfo> roofsBoundaryFaces)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            InsertSurfaces insertSurfaces = new InsertSurfaces();

            using (Transaction t = new Transaction(familyDocument))
            {
                t.Start("Create Energy Analysis Surface Geometry");

                FailureHandlingOptions options = t.GetFailureHandlingOptions();
                options.SetFailuresPreprocessor(new SwallowMassLineInaccuracyWarnings());
                t.SetFailureHandlingOptions(options);

                RoofBase hostRoof = hostObject as RoofBase;
                
                List<Solid> faceSolids = new List<Solid>();
                foreach (var faceBoundaryFace in roofsBoundaryFaces)
                {
                    foreach (var planeEdges in faceBoundaryFace.FaceEdges)
                    {
                        
                        Solid solid = GetFaceSolid(planeEdges, familyDocument, this.geomOptionsWithoutReferences, faceBoundaryFace.Normal, Logger);
                        faceSolids.Add(solid);
                    }
                }

                //// Find inserts: windows, doors...etc.
                IList<ElementId> hostElementIds = hostObject.FindInserts(true, true, true, true);

                foreach (ElementId insertElementId in hostElementIds)
                {
                    Element insertElement = document.GetElement(insertElementId);

                    Logger.Log("------------------------------------------------------------------------");
                    Logger.Log(string.Format("insertElement category = {0}", insertElement.Category.Name));
                    Logger.Log("------------------------------------------------------------------------");

                    //// Openings
                    if (insertElement is Opening)
                    {
                        Opening insertOpening = insertElement as Opening;

                        if (insertOpening.IsRectBoundary)
                        {
                            var rect = insertOpening.BoundaryRect;
                            var p1 = rect[0];
                            var p2 = rect[1];

                            CurveArray curveArray = new CurveArray();

                            XYZ p3 = new XYZ(p1.X, p1.Y, p2.Z);
                            XYZ p4 = new XYZ(p1.X, p2.Y, p2.Z);
                            XYZ p5 = new XYZ(p1.X, p2.Y, p1.Z);

                            curveArray.Append(Line.CreateBound(p1, p3));
                            curveArray.Append(Line.CreateBound(p3, p4));
                            curveArray.Append(Line.CreateBound(p4, p5));
                            curveArray.Append(Line.CreateBound(p5, p1));
                        }
                        else
                        {
                            CurveArray boundaryCurves = insertOpening.BoundaryCurves;
                        }
                    }

                    //// Door and windows
                    if (insertElement is FamilyInstance)
                    {
                        FamilyInstance familyInstance = insertElement as FamilyInstance;

                        if (familyInstance.Host != null)
                        {
                            if (familyInstance.HostFace != null)
                            {
                                this.Logger.Log("familyInstance.HostFace != null");
                            }
                            else
                            {
                                // Thickness is read from a parameter named "Thickness" when the
                                // roof has one. Otherwise it stays 0, and the offset is the zero
                                // vector.
                                string parameterName = "Thickness";
                                double thickness = 0.0;
                                if (hostRoof.ParametersMap.Contains(parameterName))
                                {
                                    thickness = hostRoof.ParametersMap[parameterName].AsDouble();
                                }

                                // For example, a roof 1.0 thick gives an offset of 0.5 along the
                                // inward direction.
                                XYZ offsetVector = GetRoofInsertedFamilyInstanceInwardDirection(familyInstance).Multiply(thickness * 0.5);

                                // The instance's Room is passed, so the solid is also clipped to
                                // that room's solid built earlier in this run.
                                Solid insertSolid = this.CreateSolidForInsertIntersection(offsetVector, familyDocument, familyInstance, hostRoof, familyInstance.Room);

                                if (insertSolid != null && insertSolid.SurfaceArea > 0)
                                {
                                    foreach (Solid solid in faceSolids)
                                    {
                                        if (solid != null)
                                        {
                                            Solid solid_tmp = null;

                                            try
                                            {
                                                solid_tmp = BooleanOperationsUtils.ExecuteBooleanOperation(solid, insertSolid, BooleanOperationsType.Intersect);

                                                if (solid_tmp != null && solid_tmp.SurfaceArea > 0)
                                                {
                                                    FreeFormElement surface = FreeFormElement.Create(familyDocument, solid_tmp);
                                                    var symbolTypeUniqueId = insertElement.Category.Name;

                                                    if (!insertSurfaces.Surfaces.ContainsKey(symbolTypeUniqueId))
                                                    {
                                                        insertSurfaces.Surfaces.Add(symbolTypeUniqueId, new List<InsertSurface>());
                                                    }

                                                    insertSurfaces.Surfaces[symbolTypeUniqueId].Add(new InsertSurface(surface, familyInstance));
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                this.Logger.LogException(e);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                t.Commit();
            }

            stopWatch.Stop();

            Logger.Log(string.Format("Time elapsed for creating insert surfaces for{0} = {1}", hostObject.Name, stopWatch.ElapsedMilliseconds / 1000));

            return insertSurfaces;
        }

        /// <summary>
        /// Computes a normal from three points as the cross product of (p1 - p3) and (p2 - p3). It
        /// is not normalized: its length is twice the triangle's area, and collinear points give
        /// the zero vector.
        /// </summary>
        public static XYZ GetNormal(XYZ pointOnPlane1, XYZ pointOnPlane2, XYZ pointOnPlane3)
        {
            XYZ planeVector1 = pointOnPlane1.Subtract(pointOnPlane3);
            XYZ planeVector2 = pointOnPlane2.Subtract(pointOnPlane3);

            return GetNormal(planeVector1, planeVector2);
        }

        /// <summary>
        /// Order matters: swapping the two vectors reverses the normal.
        /// </summary>
        public static XYZ GetNormal(XYZ planeVector1, XYZ planeVector2)
        {
            return planeVector1.CrossProduct(planeVector2);
        }

        /// <summary>
        /// All curves are drawn on one sketch plane built from the whole array, so they must lie in
        /// a single plane. One model curve is returned per input curve, in the same order.
        /// </summary>
        public static List<ModelCurve> CreateModelCurves(CurveArray curveArray, Document familyDocument)
        {
            List<ModelCurve> modelCurves = new List<ModelCurve>();
            Plane curveArrayPlane = familyDocument.Application.Create.NewPlane(curveArray);
            SketchPlane sketchPlane = SketchPlane.Create(familyDocument, curveArrayPlane);
            ModelCurve face;
            foreach (Curve curve in curveArray)
            {
                face = familyDocument.FamilyCreate.NewModelCurve(curve, sketchPlane);
                modelCurves.Add(face);
            }

            return modelCurves;
        }

        /// <summary>
        /// Collects each model curve's geometry reference into one array and asks for a solid cap
        /// form over that loop. Any failure, including a null curve list, is logged and null
        /// returned, so callers must handle a null form.
        /// </summary>
        public static Form GetCapForm(List<ModelCurve> modelCurves, Document familyDocument, Options geomOptions, ILogger logger)
        {
            Form capForm = null;

            try
            {
                ReferenceArray refArray = new ReferenceArray();

                foreach (ModelCurve modelCurve in modelCurves)
                {
                    refArray.Append(modelCurve.GeometryCurve.Reference);
                }

                capForm = familyDocument.FamilyCreate.NewFormByCap(true, refArray);
            }
            catch (Exception e)
            {
                logger.LogException(e);
            }

            return capForm;
        }

        /// <summary>
        /// Turns one edge loop into a detached solid. Each edge becomes a model curve on a plane
        /// with the given normal, the loop is capped, the first solid is read and cloned, and the
        /// cap form is deleted in finally. Returns null when any step fails.
        /// </summary>
        public static Solid GetFaceSolid(IList<Curve> boundaries, Document familyDocument, Options geomOptions, XYZ normal, ILogger logger)
        {
            Solid solid = null;
            Form capForm = null;
            try
            {
                ModelCurve modelCurve = null;
                ReferenceArray referenceArray = new ReferenceArray();
                foreach (Curve boundary in boundaries)
                {
                    modelCurve = GetModelcurve(familyDocument, boundary.GetEndPoint(0), boundary.GetEndPoint(1), normal);
                    referenceArray.Append(modelCurve.GeometryCurve.Reference);
                }

                capForm = familyDocument.FamilyCreate.NewFormByCap(true, referenceArray);
                solid = capForm.GetFirstSolid(geomOptions);
                // The clone is taken before the finally block deletes the form, so the returned
                // solid stays usable.
                solid = SolidUtils.Clone(solid);
            }
            catch (Exception e)
            {
                logger.LogException(e);
            }
            finally
            {
                if (capForm != null)
                {
                    familyDocument.Delete(capForm.Id);
                }
            }

            return solid;
        }

        /// <summary>
        /// Makes one free form per edge loop of every given face, all in one transaction. Each loop
        /// is capped, its solid cloned and the cap deleted. The solids are collected first and
        /// turned into free forms only after every loop is done. A loop that fails is logged with
        /// the host id and skipped, so the list can be shorter than the number of loops. A blank
        /// hostUniqueId yields an empty list, though the transaction is still committed.
        /// </summary>
        private List<FreeFormElement> CreateBoundingSurfaces(Document familyDocument, string hostUniqueId, IEnumerable<BoundaryFaceInfo> faces)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            List<FreeFormElement> boundaryFaces = new List<FreeFormElement>();
            using (Transaction t = new Transaction(familyDocument))
            {
                t.Start("Create Energy Analysis Surface Geometry");

                FailureHandlingOptions options = t.GetFailureHandlingOptions();
                options.SetFailuresPreprocessor(new SwallowMassLineInaccuracyWarnings());
                t.SetFailureHandlingOptions(options);

                if (!string.IsNullOrWhiteSpace(hostUniqueId))
                {
                    // normal is replaced by each face's own normal before any curve is made from
                    // it.
                    XYZ normal = XYZ.BasisZ;

                    ModelCurve modelCurve = null;
                    List<Solid> insertBoundarySolids = new List<Solid>();

                    Autodesk.Revit.DB.Form capForm = null;

                    foreach (var boundaryFace in faces)
                    {
                        normal = boundaryFace.Normal;

                        foreach (var planeEdges in boundaryFace.FaceEdges)
                        {
                            capForm = null;
                            try
                            {
                                ReferenceArray refArray = new ReferenceArray();

                                foreach (Autodesk.Revit.DB.Curve edge in planeEdges)
                                {
                                    // Each edge gets its own sketch plane through its second end
                                    // point with the face normal, which holds the edge as long as
                                    // it lies in the face's plane.
                                    modelCurve = GetModelcurve(familyDocument, edge.GetEndPoint(0), edge.GetEndPoint(1), normal);
                                    refArray.Append(modelCurve.GeometryCurve.Reference);
                                }

                                capForm = familyDocument.FamilyCreate.NewFormByCap(true, refArray);
                                Solid solid = capForm.GetFirstSolid(geomOptions);
                                if (solid != null)
                                {
                                    // Cloned before the finally block deletes the cap form.
                                    insertBoundarySolids.Add(SolidUtils.Clone(solid));
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Log(string.Format("Failed to create a plane solid for {0}.", hostUniqueId));
                                Logger.LogException(e);
                            }
                            finally
                            {
                                if (capForm != null)
                                {
                                    familyDocument.Delete(capForm.Id); 
                                }
                            }
                        }
                    }

                    // Free forms are made from the collected clones, in collection order, so
                    // callers number their labels in that order.
                    FreeFormElement freeFormElement;
                    foreach (Solid faceSolid in insertBoundarySolids)
                    {
                        freeFormElement = FreeFormElement.Create(familyDocument, faceSolid);
                        boundaryFaces.Add(freeFormElement);
                    }
                    
                }

                t.Commit();
            }

            stopWatch.Stop();

            Logger.Log(string.Format("Time elapsed (seconds) for creating bounding surfaces for {0}  = {1}", hostUniqueId, (stopWatch.ElapsedMilliseconds / 1000)));

            return boundaryFaces;
        }

        /// <summary>
        /// Get Model curve form  points
        /// </summary>
        /// <param name="normal">plane normal</param>
        private static ModelCurve GetModelcurve(Document familyDocument, XYZ point1, XYZ point2, XYZ normal)
        {
            // The line must lie in the sketch plane. A plane through point2 with the given normal
            // contains it only when the normal is perpendicular to the line.
            Line line = Line.CreateBound(point1, point2);
            Plane geomPlane = familyDocument.Application.Create.NewPlane(normal, point2);
            SketchPlane sketch = SketchPlane.Create(familyDocument, geomPlane);
            ModelCurve modelCurve = familyDocument.FamilyCreate.NewModelCurve(line, sketch);

            return modelCurve;
        }

        #endregion

        #region Nested type: InsertSurfaces
        /// <summary>
        /// Result of the insert helpers: surfaces grouped under a string key, which every shown
        /// caller fills with the insert's category name.
        /// </summary>
        public class InsertSurfaces
        {
            #region Members
            public Dictionary<string, List<InsertSurface>> Surfaces { get; set; }
            #endregion

            #region Constructor
            public InsertSurfaces()
            {
                this.Surfaces = new Dictionary<string, List<InsertSurface>>();
            }
            #endregion
        }
        #endregion

        #region Nested type: InsertSurface
        /// <summary>
        /// One insert surface: the free form created in the family document, the model element that
        /// produced it, and an optional solid that only the curtain wall branch sets.
        /// </summary>
        public class InsertSurface
        {
            #region Members
            public FreeFormElement SurfaceForm { get; set; }
            public Element Element { get; set; }
            public Solid solid { get; set; }
            #endregion

            #region Constructor
            public InsertSurface(FreeFormElement surfaceForm, Element element, Solid solid = null)
            {
                this.Element = element;
                this.SurfaceForm = surfaceForm;
                this.solid = solid;
            }
            #endregion
        }
        #endregion
    }
}
