/*
 * Exports Revit model geometry to SAT files in SynchronizationOptions.ExportFolder, each paired
 * with a .txt file written by AssocOutputInfo that maps the exported geometry back to element
 * unique ids and optional selections. ExportElementsIn3DView drives the other methods. It splits
 * the compiled elements into groups: curtain walls next to spaces are exported piece by piece
 * through ExporCurtainElements, and symbol geometries each get their own temporary view through
 * ExportSymbolElements. Point-located simplified symbols and bounding-box elements become masses
 * in new family documents through the two CreateSolidElementMass overloads, and the rest are
 * exported from the given view itself. Temporary views are deleted in finally blocks after export,
 * and ElementAssocInfo objects of exported elements are added to the shared
 * AssocHandler.ElementAssocInfos dictionary. The returned lists hold file paths, with companion
 * .txt paths placed directly after their SAT file where the sub-exports insert them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using LiveLinkForRevitUtils;
using System.IO;
using System.Data;
using RENNETOR.LiveLink.Revit.UI;
using LiveLinkForRevitUtils.AssocHandling;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.Utils;
using System.Configuration;

namespace RENNETOR.LiveLink.Revit.GeometryHandling
{
    public class ExportElementsForModelling
    {
        /// <summary>
        /// Read from AssocHandler on each access, so it reflects whichever logger the handler holds
        /// at that moment.
        /// </summary>
        private static Interfaces.ILogger Logger
        {
            get { return AssocHandler.Logger; }
        }

        /// <summary>
        /// Exports curtain panels and mullions one by one: the key is a host wall id, the value its
        /// panel and mullion ids. For each host it makes one temporary 3D view per panel or mullion
        /// showing that piece with its host, then calls Export once for all of that host's views. A
        /// second pass writes a .txt association file per piece and inserts its path right after
        /// the piece's SAT path. Exceptions are logged rather than thrown, and the temporary views
        /// are deleted in the finally block.
        /// </summary>
        public static List<string> ExporCurtainElements(Document document, Dictionary<ElementId, List<ElementId>> curtainElements, bool createSelections, List<string> elementsWithSelection)
        {
            // Despite its name, this holds the UniqueIds of the temporary views, which the finally
            // block deletes.
            List<string> synchronizationFiles = new List<string>();
            
            ICollection<ElementId> views3DWithCurtain = new List<ElementId>();

            //Create the export directory
            Directory.CreateDirectory(SynchronizationOptions.ExportFolder);

            List<string> exportedSATFiles = new List<string>();

            // Maps each panel or mullion id to its view name, which the second loop uses to find
            // that piece's SAT file. A piece id seen twice makes Add throw, ending both loops
            // through the outer catch while the finally block still deletes the views.
            Dictionary<ElementId, string> curtainWallViews = new Dictionary<ElementId, string>();

            try
            {
                foreach (var curtainWallViewPair in curtainElements)
                {
                    ElementId hostId = curtainWallViewPair.Key;
                    // Reset for each host so that one Export call covers only that host's views.
                    views3DWithCurtain = new List<ElementId>();
                    foreach (ElementId curtainId in curtainWallViewPair.Value)
                    {
                        //  We hide elements in a temporary view to get only the curtain elements
                        string uniqueCurtainViewName = Path.GetRandomFileName().Replace(".", "") + curtainId.IntegerValue + "Curtains";
                        // The random name with its dot removed is unique per view. For example, a
                        // random 'ab12cd34.x9z' and id 345 give 'ab12cd34x9z345Curtains'.
                        curtainWallViews.Add(curtainId, uniqueCurtainViewName);

                        //Create a new 3D view
                        Autodesk.Revit.DB.View pingViewCurtain = ViewUtils.GetView(uniqueCurtainViewName, document, ViewDetailLevel.Medium);
                        // When GetView returns null the piece gets no view, but its name stays in
                        // curtainWallViews. The second loop then finds no file, and the resulting
                        // exception is logged for that piece.
                        if (pingViewCurtain != null)
                        {
                            // The id is recorded before CreateViewForSynchronization replaces the
                            // reference, so the view returned by GetView is the one deleted in the
                            // finally block.
                            synchronizationFiles.Add(pingViewCurtain.UniqueId);
                            pingViewCurtain = ViewUtils.CreateViewForSynchronization(document, pingViewCurtain, new List<ElementId> { hostId, curtainId });
                            pingViewCurtain.DetailLevel = ViewDetailLevel.Medium;
                            views3DWithCurtain.Add(pingViewCurtain.Id);
                        }
                    }

                    string uniqueCurtainFileName = Path.GetRandomFileName().Replace(".", "") + "_Curtains";
                    SATExportOptions satExportOption = new SATExportOptions();
                    Directory.CreateDirectory(SynchronizationOptions.ExportFolder);
                    document.Export(SynchronizationOptions.ExportFolder, uniqueCurtainFileName, views3DWithCurtain, satExportOption);
                    // The wildcard after the random base name collects only the files this Export
                    // call wrote, whatever suffix each one carries.
                    exportedSATFiles.AddRange(Directory.GetFiles(SynchronizationOptions.ExportFolder, uniqueCurtainFileName + "*.sat", SearchOption.TopDirectoryOnly));
                }

                // This runs after every host is exported, so each view's file is already on disk
                // when it is looked up.
                foreach (var curtainView in curtainWallViews)
                {
                    try
                    {
                        // The lookup expects each exported file name to end with its view name. If
                        // no file matches, satFile is null and Replace throws; the inner catch
                        // logs this and only that piece is skipped.
                        var satFile = Directory.GetFiles(SynchronizationOptions.ExportFolder, string.Format("*{0}.sat", curtainView.Value), SearchOption.TopDirectoryOnly).FirstOrDefault();
                        string satTextFileCurtain = satFile.Replace(".sat", ".txt");

                        // Places the .txt path directly after its SAT path, so callers receive the
                        // files in SAT/.txt pairs.
                        exportedSATFiles.Insert(exportedSATFiles.IndexOf(satFile) + 1, satTextFileCurtain);

                        AssocOutputInfo assoc = new AssocOutputInfo(2);

                        // Create selection information for the element
                        var curtain = document.GetElement(curtainView.Key);
                        ElementAssocInfo elementInfo = new ElementAssocInfo(curtain);
                        elementInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                        // Labels are refreshed from the stored XML before the info is registered
                        // under its UniqueId. Add throws for a UniqueId already registered, and
                        // the inner catch logs that.
                        AssocHandler.ElementAssocInfos.Add(elementInfo.UniqueId, elementInfo);
                        elementInfo.AddAssocMapping(assoc);

                        // The selection list holds this piece's id only if the caller forced a
                        // selection for it, e.g. because its wall was marked for selection.
                        assoc.WriteElementsToFile(satTextFileCurtain, createSelections, elementsWithSelection.Where(s => s == elementInfo.UniqueId).ToList());
                    }
                    catch (Exception exAssoc)
                    {
                        Logger.LogException(exAssoc);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log("Failed to export curtain geometries ");
                Logger.LogException(e);
            }
            finally
            {
                // Runs after both success and failure, so the temporary views are removed from the
                // document either way.
                foreach (string uniqueViewId in synchronizationFiles)
                {
                    document.Delete(document.GetElement(uniqueViewId).Id);
                }
            }


            return exportedSATFiles;
        }


        /// <summary>
        /// Exports each symbol-geometry element from its own temporary view in a single Export
        /// call, then writes one .txt per matched SAT file. Elements whose UniqueId is in
        /// spatialBoundaryElementIds take their selection flag from CreateBoundarySelections; all
        /// others take it from CreateElementsSelections. The infos are not registered in
        /// AssocHandler here, because the caller does that before calling. Errors are logged, and
        /// the views are deleted in finally.
        /// </summary>
        public static List<string> ExportSymbolElements(Document document, List<ElementAssocInfo> nonSimplifiedSymbolElements,
            List<string> spatialBoundaryElementIds, Interfaces.ConfigurationSettings configurationSettings)
        {
            List<string> synchronizationFiles = new List<string>();


            ICollection<ElementId> simple3DViewElements = new List<ElementId>();

            //Create the export directory
            Directory.CreateDirectory(SynchronizationOptions.ExportFolder);

            List<string> exportedSATFiles = new List<string>();
            try
            {
                Dictionary<string, string> uniqueViewIds = new Dictionary<string, string>();
                foreach (ElementAssocInfo fi in nonSimplifiedSymbolElements)
                {
                    ElementId symbol = fi.ElementId;
                    //  We hide elements in a temporary view to get only the simple elements
                    string uniqueViewname = Path.GetRandomFileName().Replace(".", "");
                    // Maps each UniqueId to its view name. A repeated UniqueId makes Add throw,
                    // which the outer catch logs; the caller passes a list already made distinct.
                    uniqueViewIds.Add(fi.UniqueId, uniqueViewname);

                    //Create a new 3D view
                    Autodesk.Revit.DB.View pingViewCurtain = ViewUtils.GetView(uniqueViewname, document, ViewDetailLevel.Medium);
                    if (pingViewCurtain != null)
                    {
                        synchronizationFiles.Add(pingViewCurtain.UniqueId);
                        pingViewCurtain = ViewUtils.CreateViewForSynchronization(document, pingViewCurtain, new List<ElementId> { symbol });
                        pingViewCurtain.DetailLevel = ViewDetailLevel.Medium;
                        simple3DViewElements.Add(pingViewCurtain.Id);
                    }
                }


                // The '_symbols' suffix on a random base name separates this export from the
                // curtain and main exports in the same folder.
                string uniqueFileName = Path.GetRandomFileName().Replace(".", "") + "_symbols";
                SATExportOptions satExportOption = new SATExportOptions();
                Directory.CreateDirectory(SynchronizationOptions.ExportFolder);
                document.Export(SynchronizationOptions.ExportFolder, uniqueFileName, simple3DViewElements, satExportOption);
                exportedSATFiles.AddRange(Directory.GetFiles(SynchronizationOptions.ExportFolder, uniqueFileName + "*.sat", SearchOption.TopDirectoryOnly));
                List<Tuple<string, string>> processedExportedFiles = new List<Tuple<string, string>>();

                foreach (var symbol in nonSimplifiedSymbolElements)
                {
                    AssocOutputInfo assoc = new AssocOutputInfo(2);

                    string symbolUniqueId = symbol.UniqueId;
                    // Create selection information for the element
                    var element = nonSimplifiedSymbolElements.Where(eai => eai.UniqueId == symbolUniqueId).FirstOrDefault();
                    element.AddAssocMapping(assoc);

                    string viewName = uniqueViewIds[symbolUniqueId];
                    string satFile;
                    // The code expects each file name to end with its view name when several views
                    // are exported, but a single file to carry only the base name. For example,
                    // one symbol gives '<base>_symbols.sat'.
                    if (exportedSATFiles.Count != 1)
                    {
                        satFile = exportedSATFiles.Where(file => file.EndsWith(viewName + ".sat")).FirstOrDefault();
                    }
                    else
                    {
                        satFile = exportedSATFiles.Where(file => file.EndsWith(uniqueFileName + ".sat")).FirstOrDefault();
                    }
                    
                    // A symbol without a matching file still gets its mapping added, but no .txt
                    // is written for it.
                    if (!string.IsNullOrWhiteSpace(satFile))
                    {
                        string satTextFile = satFile.Replace(".sat", ".txt");

                        // Room-bounding symbols follow the boundary selection setting, while other
                        // symbols follow the element selection setting.
                        if (spatialBoundaryElementIds.Contains(symbolUniqueId))
                        {
                            assoc.WriteElementsToFile(satTextFile, configurationSettings.CreateBoundarySelections, new List<string> { symbolUniqueId });
                        }
                        else
                        {
                            assoc.WriteElementsToFile(satTextFile, configurationSettings.CreateElementsSelections, new List<string> { symbolUniqueId });
                        }

                        processedExportedFiles.Add(new Tuple<string, string>(satTextFile, satFile));
                    }
                }

                // The inserts happen only after the loop. This keeps exportedSATFiles.Count, which
                // chooses the matching rule above, equal to the number of SAT files while symbols
                // are being matched.
                foreach (var processedFile in processedExportedFiles)
                {
                    exportedSATFiles.Insert(exportedSATFiles.IndexOf(processedFile.Item2) + 1, processedFile.Item1);
                }
            }
            catch (Exception e)
            {
                Logger.Log("Failed to export symbol geometries ");
                Logger.LogException(e);
            }
            finally
            {
                foreach (string uniqueViewId in synchronizationFiles)
                {
                    document.Delete(document.GetElement(uniqueViewId).Id);
                }
            }

            return exportedSATFiles;
        }

        /// <summary>
        /// Exports the elements that the configuration compiled for this view and returns the paths
        /// of all files produced, including those from the curtain, symbol and mass sub-exports.
        /// Along the way it removes curtain walls from elementsCompiler.NonSimplifiedElements and
        /// edits the createElementSelections list taken from the compiler. It also hides symbol
        /// elements in the given view and sets its detail level, and both changes remain after it
        /// returns. The main SAT export of the view must follow the hiding step, so the order of
        /// the sections matters.
        /// </summary>
        public static List<string> ExportElementsIn3DView(Document document, Autodesk.Revit.DB.View view, Interfaces.ConfigurationSettings configurationSettings)
        {
            List<string> synchronizationFiles = new List<string>();

            List<ElementId> simpleElements = new List<ElementId>();
            List<ElementAssocInfo> elementAssocInfos = new List<ElementAssocInfo>();

            List<string> spatialBoundaryElementIds = new List<string>();

            ConfigurationSettingsElementsCompiler elementsCompiler = configurationSettings.CompiledElements as ConfigurationSettingsElementsCompiler;

            List<string> createElementSelections = elementsCompiler.CreateElementSelections;
            // A null spatialBoundaryCompiler only skips the curtain-wall and room-boundary steps
            // below.
            SpatialElementsBoundaryAdjacency spatialBoundaryCompiler = elementsCompiler.SpatialElementsBoundaryAdjacency as SpatialElementsBoundaryAdjacency;

            List<ElementId> curtainWallsWithCurtainGrid = new List<ElementId>();
            // Stays null when there is no boundary compiler, and the room-boundary step checks for
            // that.
            IEnumerable<ElementId> allAdjacentCurtainWalls = null;
            // We remove curtain walls that are neighbors to room, since they cause massive file sizes
            List<string> curtaiWallsUniqueId = new List<string>();
            if (spatialBoundaryCompiler != null)
            {
                allAdjacentCurtainWalls = spatialBoundaryCompiler.GetAllAdjacents(SpatialBoundaryType.CurtainWalls);
                // Keeps only curtain walls that are both adjacent to a space and in
                // NonSimplifiedElements.
                curtainWallsWithCurtainGrid = elementsCompiler.NonSimplifiedElements.Where(id => allAdjacentCurtainWalls.Contains(id)).ToList();

                List<ElementId> curtainElementIds = new List<ElementId>();
                Dictionary<ElementId, List<ElementId>> curtainElements = new Dictionary<ElementId, List<ElementId>>();

                List<string> forceCreateSelections = new List<string>();

                foreach (var curtainWallElementId in curtainWallsWithCurtainGrid)
                {
                    Wall wall = document.GetElement(curtainWallElementId) as Wall;
                    // Walls without a curtain grid stay in NonSimplifiedElements and are mapped in
                    // the main export.
                    if (wall != null && wall.CurtainGrid != null)
                    {
                        curtaiWallsUniqueId.Add(wall.UniqueId);
                        curtainElementIds.Add(curtainWallElementId);

                        ICollection<ElementId> panelIds = wall.CurtainGrid.GetPanelIds();
                        // The key check lets a wall id listed twice append its pieces to the
                        // existing entry instead of throwing.
                        if (!curtainElements.ContainsKey(curtainWallElementId))
                        {
                            curtainElements.Add(curtainWallElementId, new List<ElementId>());
                        }
                        curtainElements[curtainWallElementId].AddRange(panelIds);

                        ICollection<ElementId> mullionIds = wall.CurtainGrid.GetMullionIds();
                        curtainElements[curtainWallElementId].AddRange(mullionIds);


                        // A selection requested for the wall becomes a selection for each of its
                        // panels and mullions. The wall id is then removed so that the main .txt
                        // requests nothing for it.
                        if (createElementSelections.Contains(wall.UniqueId))
                        {
                            forceCreateSelections.AddRange(panelIds.Select(id => document.GetElement(id).UniqueId));
                            forceCreateSelections.AddRange(mullionIds.Select(id => document.GetElement(id).UniqueId));
                            createElementSelections.Remove(wall.UniqueId);
                        }

                        // Removing the wall from the compiler's list keeps it out of
                        // elementAssocInfos and simpleElements, so the main mapping does not
                        // include it.
                        elementsCompiler.NonSimplifiedElements.Remove(curtainWallElementId);
                    }
                }


                if (curtainElements.Any())
                {
                    // The curtain sub-export uses the global element-selection flag, with
                    // forceCreateSelections as the only ids to select.
                    List<string> exportedCurtainElements = ExporCurtainElements(document, curtainElements, configurationSettings.CreateElementsSelections, forceCreateSelections);
                    synchronizationFiles.AddRange(exportedCurtainElements);
                }
            }


          

            // Room-bounding elements are added only when a boundary compiler exists and the
            // setting is on.
            if (spatialBoundaryCompiler != null && configurationSettings.SynchronizeRoomBoundingElements)
            {
                if (allAdjacentCurtainWalls != null)
                {
                    // All adjacent curtain walls are left out of simpleElements, while assoc infos
                    // are filtered only for the walls already exported as curtain pieces.
                    simpleElements.AddRange(spatialBoundaryCompiler.GetAllAdjacents(allExceptCurtainWalls: false).Where(id => !allAdjacentCurtainWalls.Contains(id)).ToList());
                    elementAssocInfos.AddRange(spatialBoundaryCompiler.GetAssocInfos(document).Where(eai => !curtaiWallsUniqueId.Contains(eai.UniqueId)).ToList());
                }
                else
                {
                    simpleElements.AddRange(spatialBoundaryCompiler.GetAllAdjacents(allExceptCurtainWalls: false).ToList());
                    elementAssocInfos.AddRange(spatialBoundaryCompiler.GetAssocInfos(document).ToList());
                }

                // These ids decide which elements use the boundary selection setting, both in the
                // symbol export and in the main .txt.
                spatialBoundaryElementIds.AddRange(elementAssocInfos.Select(eai => eai.UniqueId));
            }

            // At this point NonSimplifiedElements no longer contains the curtain walls removed
            // above.
            elementAssocInfos.AddRange(elementsCompiler.NonSimplifiedElements.Select(id => new ElementAssocInfo(document.GetElement(id))));

            // The ids are taken before the symbols leave elementAssocInfos, because they are
            // needed for hiding and for the filter further down.
            List<ElementId> symbolGeometries = elementAssocInfos.Where(eai => eai.IsSymbolGeoemtetry).Select(eai => eai.ElementId).ToList();

            List<ElementAssocInfo> nonSimplifiedSymbols = new List<ElementAssocInfo>();
            if (symbolGeometries.Count > 0)
            {
                // Distinct is needed because an element that is both room-bounding and
                // non-simplified appears twice in elementAssocInfos.
                nonSimplifiedSymbols = elementAssocInfos.Where(eai => eai.IsSymbolGeoemtetry).Distinct(new ElementAssocInfoComparer()).ToList();
                // Remove them as we will handle symbols separately
                foreach (var symbolAssocInfo in nonSimplifiedSymbols)
                {
                    symbolAssocInfo.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                    AssocHandler.ElementAssocInfos.Add(symbolAssocInfo.UniqueId, symbolAssocInfo);
                    // RemoveAll drops every copy of the symbol, duplicates included, so the main
                    // mapping leaves it out.
                    elementAssocInfos.RemoveAll(eai => eai.UniqueId == symbolAssocInfo.UniqueId);
                    // The symbol export writes this element's selection, so the main .txt must not
                    // request it again.
                    createElementSelections.Remove(symbolAssocInfo.UniqueId);
                }

                // Hiding has to happen before the main Export below, so symbol geometry appears
                // only in the symbol files.
                view.HideElements(symbolGeometries);
                List<string> subexportedSymbols = ExportSymbolElements(document, nonSimplifiedSymbols, spatialBoundaryElementIds, configurationSettings);
                synchronizationFiles.AddRange(subexportedSymbols);
            }

            ICollection<ElementId> simple3DViewElements = new List<ElementId>();

            //Create the export directory
            Directory.CreateDirectory(SynchronizationOptions.ExportFolder);
            view.DetailLevel = ViewDetailLevel.Medium;
            simple3DViewElements.Add(view.Id);

            // The SAT path built further down assumes Export writes exactly uniqueFileName +
            // ".sat".
            string uniqueFileName = Path.GetRandomFileName().Replace(".", "");
            SATExportOptions satExportOption = new SATExportOptions();
            Directory.CreateDirectory(SynchronizationOptions.ExportFolder);
            document.Export(SynchronizationOptions.ExportFolder, uniqueFileName, simple3DViewElements, satExportOption);

            // We first find simplified elements missing faces
            List<ElementId> elementsMissingFaces = elementAssocInfos.Where(eai => !eai.HasFaces()).Select(eai => eai.ElementId).ToList();


            // Simple elements have been handled, so we add the remaining elements
            simpleElements.AddRange(elementsCompiler.NonSimplifiedElements);

            // The counter gives each unioned mass its own file name: the first is
            // '0_unioned_symbol_geometry', the next '1_unioned_symbol_geometry'. It advances only
            // when a unioned geometry exists.
            var numberOfEntitiesWithUnionedGeometryFailures = 0;
            if (elementsCompiler.SimplifiedElements.Count > 0)
            {
                var geomExportSolidsElements = new List<ElementAssocInfo>();

                geomExportSolidsElements.AddRange(elementsCompiler.SimplifiedElements.Select(id => new ElementAssocInfo(document.GetElement(id))));
                foreach (var fi in geomExportSolidsElements)
                {
                    // Only symbol geometries with a point location become unioned masses; other
                    // simplified elements produce no file here.
                    if (fi.IsSymbolGeoemtetry)
                    {
                        LocationPoint point = document.GetElement(fi.ElementId).Location as LocationPoint;
                        if (point != null)
                        {
                            fi.UnionSymbolGeometry(document, 0.1);
                            // UnionSymbolGeometry fills UnionedSymbolGeometry, and a null result
                            // skips the element.
                            if (fi.UnionedSymbolGeometry != null)
                            {
                                bool createSelection = createElementSelections.Contains(fi.UniqueId);
                                List<string> files = CreateSolidElementMass(document, (numberOfEntitiesWithUnionedGeometryFailures++) + "_unioned_symbol_geometry", fi.UnionedSymbolGeometry, createSelection, point);
                                if (files.Count > 0)
                                {
                                    synchronizationFiles.AddRange(files);
                                }
                            }
                        }
                    }
                }
            }

            if (elementsCompiler.BoundingBoxSimplifiedElements.Count > 0)
            {
                var boundingBoxElements = new List<ElementAssocInfo>();
                boundingBoxElements.AddRange(elementsCompiler.BoundingBoxSimplifiedElements.Select(id => new ElementAssocInfo(document.GetElement(id))));

                int boundingBoxElementCount = boundingBoxElements.Count;
                List<Solid> boundingBoxSolids = new List<Solid>(boundingBoxElementCount);
                List<string> boundingBoxNames = new List<string>(boundingBoxElementCount);
                ElementCategoryFilter lightingFixturesFilter = new ElementCategoryFilter(BuiltInCategory.OST_LightingFixtures);
                // boundingBoxSolids, boundingBoxNames, boxSimplifiedElements and
                // boundingBoxCreateSelections are parallel, so index i refers to the same element
                // in each, as the list overload of CreateSolidElementMass requires.
                List<ElementAssocInfo> boxSimplifiedElements = new List<ElementAssocInfo>();
                List<bool> boundingBoxCreateSelections = new List<bool>();

                foreach (var fi in boundingBoxElements)
                {
                    Element element = document.GetElement(fi.ElementId);
                    // Lighting fixtures are never boxed.
                    if (!lightingFixturesFilter.PassesFilter(element) && element != null)
                    {
                        // Imported geometry uses its model bounding box, other elements the one of the view
                        bool isImportInstance = element is ImportInstance;
                        // If the element has no bounding box in this view, boundingBox is null and
                        // the element is skipped, staying in elementAssocInfos.
                        BoundingBoxXYZ boundingBox = isImportInstance ? element.get_BoundingBox(null) : element.get_BoundingBox(view);
                        if (boundingBox == null)
                        {
                            continue;
                        }
                        var boundingBoxMin = boundingBox.Min;
                        var boundingBoxMax = boundingBox.Max;
                        var z = boundingBox.Min.Z;
                        var height = boundingBoxMax.Z - z;
                        var p1 = boundingBoxMin;
                        // The base rectangle lies at the box's lowest Z. For example, min (0,0,1)
                        // and max (2,3,4) give corners (0,0,1), (2,0,1), (2,3,1) and (0,3,1) with
                        // height 3.
                        var p2 = new XYZ(boundingBoxMax.X, boundingBoxMin.Y, z);
                        var p3 = new XYZ(boundingBoxMax.X, boundingBoxMax.Y, z);
                        var p4 = new XYZ(boundingBoxMin.X, boundingBoxMax.Y, z);

                        var curveLoops = new List<CurveLoop>();
                        var curveLoop = new CurveLoop();
                        curveLoop.Append(Line.CreateBound(p1, p2));
                        curveLoop.Append(Line.CreateBound(p2, p3));
                        curveLoop.Append(Line.CreateBound(p3, p4));
                        curveLoop.Append(Line.CreateBound(p4, p1));
                        curveLoops.Add(curveLoop);

                        Solid boundingBoxSolid = null;
                        try
                        {
                            // The base is extruded up along Z by the height, so the solid spans
                            // min.Z to max.Z. If creation fails, the failure is logged and the
                            // element is added to none of the parallel lists.
                            boundingBoxSolid = GeometryCreationUtilities.CreateExtrusionGeometry(curveLoops, XYZ.BasisZ, height);
                        }
                        catch (Exception e)
                        {
                            Logger.Log("Failed to box simplify " + element.Name);
                            Logger.LogException(e);
                        }

                        if (boundingBoxSolid != null)
                        {
                            boundingBoxSolids.Add(boundingBoxSolid);
                            // Each box mass is labelled with the type name of the element it
                            // replaces.
                            boundingBoxNames.Add(fi.ElementType.Item2);
                            boxSimplifiedElements.Add(fi);
                            boundingBoxCreateSelections.Add(createElementSelections.Contains(fi.UniqueId));
                        }
                    }
                }

                foreach (var boxSimplifiedElement in boxSimplifiedElements)
                {
                    elementAssocInfos.Remove(boxSimplifiedElement);
                }

                // All boxes go into one family document and are exported to a single
                // 'Simplified_elements' SAT file.
                List<string> simplifiedFiles = CreateSolidElementMass(document, "Simplified_elements", boundingBoxSolids, boundingBoxNames, configurationSettings.CreateElementsSelections, boundingBoxCreateSelections);
                if (simplifiedFiles.Count > 0)
                {
                    synchronizationFiles.AddRange(simplifiedFiles);
                }
            }

            ElementAssocInfoComparer comparer = new ElementAssocInfoComparer();

            List<ElementAssocInfo> elementAssocInfosNoDuplicates = elementAssocInfos.Distinct(comparer).ToList();
            Dictionary<ElementId, ElementAssocInfo> elementAssocInfoDictionary = elementAssocInfosNoDuplicates.ToDictionary(eai => eai.ElementId);
            // Evaluated lazily in the foreach below. Each distinct id needs an assoc info, and it
            // must either have faces or be a symbol geometry. The first matching info is then
            // taken from elementAssocInfos. For example, an id listed twice is mapped once, and an
            // id without an info is skipped.
            IEnumerable<ElementAssocInfo> unionOfSimplefiedElements = simpleElements.Distinct().Where(id => elementAssocInfoDictionary.ContainsKey(id) && (!elementsMissingFaces.Contains(id) || symbolGeometries.Contains(id))).Select(id => elementAssocInfos.Where(eai => eai.ElementId == id).FirstOrDefault());

            // When no infos remain, the main SAT file exists on disk but is neither returned nor
            // given a .txt.
            if (elementAssocInfos.Count > 0)
            {
                AssocOutputInfo assoc = new AssocOutputInfo(2);

                string filePath = Path.Combine(SynchronizationOptions.ExportFolder, uniqueFileName + ".sat");

                foreach (ElementAssocInfo fi in unionOfSimplefiedElements)
                {
                    fi.UpdateOldLabels(AssocHandler.XMLAssocInformation);
                    AssocHandler.ElementAssocInfos.Add(fi.UniqueId, fi);
                    fi.AddAssocMapping(assoc);
                }

                // The SAT path is added as built rather than from a directory listing.
                synchronizationFiles.Add(filePath);

                // Symbol elements already have their own files, so their ids are removed from the
                // boundary list before the main .txt is written.
                spatialBoundaryElementIds.RemoveAll(sbe => nonSimplifiedSymbols.Any(eai => eai.UniqueId == sbe));

                // Boundary ids use the boundary selection setting, and element selections exclude
                // boundary ids so that no id is listed under both.
                assoc.WriteElementsToFile(filePath.Replace(".sat", ".txt"), configurationSettings.CreateBoundarySelections, configurationSettings.CreateElementsSelections, spatialBoundaryElementIds, createElementSelections.Where(id => !spatialBoundaryElementIds.Contains(id)).ToList());
            }

            return synchronizationFiles;
        }

        /// <summary>
        /// Builds a conceptual-mass family document holding one FreeFormElement made from the
        /// solid. When originalLocation is given, the element is turned a quarter turn and moved to
        /// that point. An isometric 3D view of it is exported to exportName.sat in ExportFolder,
        /// and the paired .txt is written through WriteSimplifiedRoomToFile with false. The family
        /// is saved as exportName.rfa in the same folder and closed. The result lists the SAT path,
        /// or is empty when Export returns false.
        /// </summary>
        public static List<string> CreateSolidElementMass(Document document, string exportName, Solid solid, bool createSelection, LocationPoint originalLocation = null)
        {
            List<string> files = new List<string>();
            string templatePath = Paths.GetConceptualMassTemplate(document);

            Document f_doc = document.Application.NewFamilyDocument(templatePath);
            string fNewFamilyPath = Path.Combine(SynchronizationOptions.ExportFolder, exportName + ".rfa");
            // Removes earlier outputs with the same name; File.Delete does nothing when the file
            // is absent.
            File.Delete(fNewFamilyPath);
            File.Delete(fNewFamilyPath.Replace(".rfa", ".sat"));
            // Saving first gives the family a file on disk, which the open calls further down use.
            f_doc.SaveAs(fNewFamilyPath, new SaveAsOptions { OverwriteExistingFile = true });
            using (Transaction t = new Transaction(f_doc))
            {
                t.Start("Setting units of simplification export document");
                f_doc.SetUnits(document.GetUnits());
                t.Commit();
            }
            AssocOutputInfo assoc = new AssocOutputInfo(2);

            FreeFormElement solidElement = null;


            using (Transaction t = new Transaction(f_doc, "SolidElementToMass"))
            {
                t.Start();
                // A null solid leaves solidElement null, and no element is created.
                if (solid != null)
                {
                    solidElement = FreeFormElement.Create(f_doc, solid);
                }

                t.Commit();
            }

            using (Transaction t = new Transaction(f_doc, "PositionElement"))
            {
                t.Start();
                if (originalLocation != null)
                {
                    try
                    {
                        // This overload always turns the element by a fixed quarter turn about the
                        // Z axis through the origin, while the list overload uses
                        // originalLocation.Rotation.
                        solidElement.Location.Rotate(Line.CreateUnbound(new XYZ(0, 0, 0), XYZ.BasisZ), Math.PI / 2);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Exception while rotating.");
                        Logger.LogException(ex);
                    }
                    var updatedCoordinate = solidElement.Location as LocationPoint;

                    if (updatedCoordinate != null)
                    {
                        if (!originalLocation.Point.IsAlmostEqualTo(updatedCoordinate.Point))
                        {
                            // Moves the element by the gap between the two points. For example,
                            // original (10,5,0) and current (2,1,0) give a move of (8,4,0).
                            solidElement.Location.Move(originalLocation.Point - updatedCoordinate.Point);
                        }
                    }
                    else
                    {
                        // Without a location point, the original point itself is used as the move
                        // vector.
                        solidElement.Location.Move(originalLocation.Point);
                    }
                }

                t.Commit();
            }


            View3D view = null;

            using (Transaction t = new Transaction(f_doc, "Creating view for SolidElementToMass"))
            {
                t.Start();

                try
                {
                    // Failures to open the saved family are only logged, and the export continues
                    // either way.
                    document.Application.OpenBuildingComponentDocument(fNewFamilyPath);
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                }

                try
                {
                    document.Application.OpenDocumentFile(fNewFamilyPath);
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                }
                IList<Autodesk.Revit.DB.Element> viewTypes = new Autodesk.Revit.DB.FilteredElementCollector(f_doc).OfClass(typeof(ViewFamilyType)).ToElements();
                // First throws when the family has no view type named "3D View", and that
                // exception leaves this method.
                ElementId viewTypeId = viewTypes.Where<Autodesk.Revit.DB.Element>(e => e.Name == "3D View").First<Autodesk.Revit.DB.Element>().Id;

                view = View3D.CreateIsometric(f_doc, viewTypeId);
                ViewUtils.HideAnnotationsInFamilyDocumentView3D(f_doc, view);

                // Adds a sketch plane through the origin with its normal along Z.
                Plane plane = f_doc.Application.Create.NewPlane(new XYZ(0, 0, 1), XYZ.Zero);
                SketchPlane.Create(f_doc, plane);
                t.Commit();
            }

            using (Transaction t = new Transaction(f_doc, "ExportSimplifiedSolidElementToMass"))
            {
                t.Start();
                IList<ElementId> viewIds = new List<ElementId> { view.Id };
                // The path built below assumes the file is written as exportName.sat in
                // ExportFolder, e.g. 'Simplified_elements.sat'.
                bool createFile = f_doc.Export(SynchronizationOptions.ExportFolder, exportName + ".sat", viewIds, new SATExportOptions());

                if (createFile)
                {
                    string filePath = Path.Combine(SynchronizationOptions.ExportFolder, exportName + ".sat");
                    files.Add(filePath);
                    assoc.WriteSimplifiedRoomToFile(filePath.Replace(".sat", ".txt"), false);
                }
                t.Commit();
            }
            // Saving before closing leaves the .rfa on disk holding the created mass.
            f_doc.Save();
            f_doc.Close();
            return files;
        }

        /// <summary>
        /// Puts every solid into one conceptual-mass family document and exports them together to
        /// exportName.sat with a single .txt. solids, selectionNames, createSelection and, if
        /// given, originalLocations are read by the same index i, so each must have an entry for
        /// every solid. Each created element is registered in AssocHandler with its ElementType set
        /// to the new element id and selectionNames[i], then added to a shared mapping. The .txt
        /// uses synchronizeSelections as the flag and requests selections only for the indexes
        /// whose createSelection entry is true.
        /// </summary>
        public static List<string> CreateSolidElementMass(Document document, string exportName, List<Solid> solids, List<string> selectionNames, bool synchronizeSelections, List<bool> createSelection, List<LocationPoint> originalLocations = null)
        {
            List<string> files = new List<string>();
            List<string> createdElementIds = new List<string>();
            string templatePath = Paths.GetConceptualMassTemplate(document);


            Document f_doc = document.Application.NewFamilyDocument(templatePath);
            string fNewFamilyPath = Path.Combine(SynchronizationOptions.ExportFolder, exportName + ".rfa");
            File.Delete(fNewFamilyPath);
            File.Delete(fNewFamilyPath.Replace(".rfa", ".sat"));
            f_doc.SaveAs(fNewFamilyPath, new SaveAsOptions { OverwriteExistingFile = true });
            using (Transaction t = new Transaction(f_doc))
            {
                t.Start("Setting units of simplification export document");
                f_doc.SetUnits(document.GetUnits());
                t.Commit();
            }

            AssocOutputInfo assoc = new AssocOutputInfo(2);
            for (var i = 0; i < solids.Count; i++)
            {
                Solid solid = solids[i];
                LocationPoint originalLocation = null;
                if (originalLocations != null)
                {
                    // Location i belongs to solid i. Without the list, no element is moved or
                    // rotated.
                    originalLocation = originalLocations[i];
                }
                FreeFormElement solidElement = null;
                string name = selectionNames[i];

                using (Transaction t = new Transaction(f_doc, "SolidElementToMass"))
                {
                    t.Start();
                    if (solid != null)
                    {
                        solidElement = FreeFormElement.Create(f_doc, solid);
                    }

                    t.Commit();
                }

                using (Transaction t = new Transaction(f_doc, "PositionElement"))
                {
                    t.Start();
                    if (originalLocation != null)
                    {
                        try
                        {
                            // The element is rotated by the original element's own angle about the
                            // Z axis through the origin, and then moved onto its point.
                            solidElement.Location.Rotate(Line.CreateUnbound(new XYZ(0, 0, 0), XYZ.BasisZ), originalLocation.Rotation);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Exception while rotating.");
                            Logger.LogException(ex);
                        }
                        var updatedCoordinate = solidElement.Location as LocationPoint;

                        if (updatedCoordinate != null)
                        {
                            if (!originalLocation.Point.IsAlmostEqualTo(updatedCoordinate.Point))
                            {
                                solidElement.Location.Move(originalLocation.Point - updatedCoordinate.Point);
                            }
                        }
                        else
                        {
                            solidElement.Location.Move(originalLocation.Point);
                        }
                    }

                    t.Commit();
                }

                // A null solid creates no element, so that index gets neither a mapping nor a
                // selection, even if its flag is set.
                if (solidElement != null)
                {
                    ElementAssocInfo fi = new ElementAssocInfo(solidElement);
                    // The name replaces the element type's name, so the mapping carries the
                    // caller's label, e.g. the type name of the element a box replaced.
                    fi.ElementType = new Tuple<ElementId, string>(solidElement.Id, name);
                    fi.UpdateOldLabels(AssocHandler.XMLAssocInformation);

                    AssocHandler.ElementAssocInfos.Add(fi.UniqueId, fi);

                    fi.AddAssocMapping(assoc);
                    if (createSelection[i])
                    {
                        createdElementIds.Add(fi.UniqueId);
                    }
                }
            }



            View3D view = null;

            using (Transaction t = new Transaction(f_doc, "Creating view for SolidElementToMass"))
            {
                t.Start();

                try
                {
                    document.Application.OpenBuildingComponentDocument(fNewFamilyPath);
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                }

                try
                {
                    document.Application.OpenDocumentFile(fNewFamilyPath);
                }
                catch (Exception e)
                {
                    Logger.LogException(e);
                }
                IList<Autodesk.Revit.DB.Element> viewTypes = new Autodesk.Revit.DB.FilteredElementCollector(f_doc).OfClass(typeof(ViewFamilyType)).ToElements();
                ElementId viewTypeId = viewTypes.Where<Autodesk.Revit.DB.Element>(e => e.Name == "3D View").First<Autodesk.Revit.DB.Element>().Id;

                view = View3D.CreateIsometric(f_doc, viewTypeId);
                ViewUtils.HideAnnotationsInFamilyDocumentView3D(f_doc, view);

                Plane plane = f_doc.Application.Create.NewPlane(new XYZ(0, 0, 1), XYZ.Zero);
                SketchPlane.Create(f_doc, plane);
                t.Commit();
            }

            using (Transaction t = new Transaction(f_doc, "ExportSimplifiedSolidElementToMass"))
            {
                t.Start();
                IList<ElementId> viewIds = new List<ElementId> { view.Id };
                bool createFile = f_doc.Export(SynchronizationOptions.ExportFolder, exportName + ".sat", viewIds, new SATExportOptions());

                if (createFile)
                {
                    string filePath = Path.Combine(SynchronizationOptions.ExportFolder, exportName + ".sat");
                    files.Add(filePath);
                    // The .txt maps every mass in the family, but requests selections only for the
                    // ids collected in createdElementIds.
                    assoc.WriteElementsToFile(filePath.Replace(".sat", ".txt"), synchronizeSelections, createdElementIds);
                }
                t.Commit();
            }
            f_doc.Save();
            f_doc.Close();
            return files;
        }
    }
}
