/*
 * Collects Revit rooms and other spatial elements and, for a list of rooms, finds the elements
 * tied to each room, returning per-room id lists or IElementInfo records keyed by room UniqueId.
 * The lookup helpers filter a FilteredElementCollector of SpatialElement by level, point, name,
 * UniqueId or id, and onlyRooms drops anything that is not a Room. The component, window and stair
 * queries read the room links stored on each instance (Room, phase room, FromRoom, ToRoom) or test
 * points against rooms. They de-duplicate so that an element is mostly reported under the first
 * matching room in input order. GetAdjacentBoundaries uses SpatialElementGeometryCalculator to
 * sort each room's boundary faces into roofs, walls, columns, ceilings and floors, then repairs
 * unknown side faces and missing floors with extra geometry tests. GetAdjacentCurtains builds its
 * result on that analysis.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using LiveLinkForRevitUtils.AssocHandling;
using FamilyInstance = Autodesk.Revit.DB.FamilyInstance;
using Face = Autodesk.Revit.DB.Face;
using Reference = Autodesk.Revit.DB.Reference;
using Room = Autodesk.Revit.DB.Architecture.Room;
using Wall = Autodesk.Revit.DB.Wall;

namespace LiveLinkForRevitUtils
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state and can run in any order;
    /// each query builds its own collectors from the document it is given.
    /// </summary>
    public class SpatialElementUtils
    {
        #region SpatialElement

        /// <summary>
        /// Keeps spatial elements whose LevelId equals level.Id; with onlyRooms true, spaces and
        /// areas (the other SpatialElement subclasses) are dropped and only Room objects remain.
        /// </summary>
        public static List<SpatialElement> GetSpatialElementsByLevel(Document document, Level level, bool onlyRooms = true)
        {
            var spatialElements = new List<SpatialElement>();
            #region Get
            var spatialElementCollector = new FilteredElementCollector(document);
            // OfClass(SpatialElement) returns rooms, spaces and areas alike; the level test is a
            // LINQ Where after the collector, so every spatial element in the document is loaded
            // before it is checked.
            foreach (var spatialElement in spatialElementCollector.OfClass(typeof(SpatialElement)).Where(e => e.LevelId == level.Id).Cast<SpatialElement>())
            {
                if(onlyRooms && !(spatialElement is Room))
                {
                    continue;
                }
                spatialElements.Add(spatialElement);
            }
            #endregion
            return spatialElements;
        }

        /// <summary>
        /// Returns the UniqueId of each Room element the collector yields, in collector order; a
        /// document with no rooms gives an empty list.
        /// </summary>
        public static List<string> GetUniqueIdsOfAllRooms(Document document)
        {
            var spatialElementsUniqueIds = new List<string>();
            #region Get
            var spatialElementCollector = new FilteredElementCollector(document);
            foreach (var spatialElement in spatialElementCollector.OfClass(typeof(SpatialElement)).Cast<SpatialElement>())
            {
                if (!(spatialElement is Room))
                {
                    continue;
                }
                spatialElementsUniqueIds.Add(spatialElement.UniqueId);
            }
            #endregion
            return spatialElementsUniqueIds;
        }

        /// <summary>
        /// The only geometry passed to ViewUtils.IsPointInside is the element's bounding box in the
        /// given view, so a point inside an L-shaped room's box but outside the room still matches,
        /// and several elements can be returned for one point.
        /// </summary>
        public static List<SpatialElement> GetSpatialElementsByXYZ(View view, XYZ point, bool onlyRooms = true)
        {
            var spatialElements = new List<SpatialElement>();
            #region Get
            // The collector is built from view.Document, so the view also fixes which document is
            // searched.
            var spatialElementCollector = new FilteredElementCollector(view.Document);
            foreach (var spatialElement in spatialElementCollector.OfClass(typeof(SpatialElement)).Where(e =>ViewUtils.IsPointInside(point, e.get_BoundingBox(view))).Cast<SpatialElement>())
            {
                if (onlyRooms && !(spatialElement is Room))
                {
                    continue;
                }
                spatialElements.Add(spatialElement);
            }
            #endregion
            return spatialElements;
        }

        /// <summary>
        /// Matches Element.Name with ordinal, case-sensitive string equality; if names repeat, the
        /// first element the collector yields wins, and no match returns null.
        /// </summary>
        public static SpatialElement GetSpatialElementByName(Document document, string spatialElementName)
        {
            var element = new FilteredElementCollector(document).OfClass(typeof(SpatialElement)).Where(e => e.Name == spatialElementName).FirstOrDefault() as SpatialElement;
            return element;
        }

        public static SpatialElement GetSpatialElementByUniqueId(Document document, string uniqueId)
        {
            // Scans every spatial element and compares UniqueId strings exactly; returns null when
            // none matches.
            var element = new FilteredElementCollector(document).OfClass(typeof(SpatialElement)).Where(e => e.UniqueId == uniqueId).FirstOrDefault() as SpatialElement;
            return element;
        }

        public static SpatialElement GetSpatialElementById(Document document, int spatialElementId)
        {
            // Compares ElementId.IntegerValue, so the caller passes the plain integer id; no match
            // returns null.
            var element = new FilteredElementCollector(document).OfClass(typeof(SpatialElement)).Where(e => e.Id.IntegerValue == spatialElementId).FirstOrDefault() as SpatialElement;
            return element;
        }

        /// <summary>
        /// Resolves each name with GetSpatialElementByName, so the output keeps the order of
        /// spatialElementNames and a repeated name adds the same element twice.
        /// </summary>
        public static List<SpatialElement> GetSpatialElementsByNames(Document document, List<string> spatialElementNames, bool onlyRooms = true)
        {
            var elements = new List<SpatialElement>();
            foreach (var name in spatialElementNames)
            {
                var spatialElement = GetSpatialElementByName(document, name);
                // A name with no match gives null, and null is not a Room: with onlyRooms true it
                // is dropped, with onlyRooms false the null is added to the list.
                if (onlyRooms && !(spatialElement is Room))
                {
                    continue;
                }
                elements.Add(spatialElement);
            }
            return elements;
        }

        /// <summary>
        /// Same pattern as GetSpatialElementsByNames, using UniqueIds; the output keeps input order
        /// and repeats.
        /// </summary>
        public static List<SpatialElement> GetSpatialElementsByUniqueIds(Document document, List<string> uniqueIds, bool onlyRooms = true)
        {
            var elements = new List<SpatialElement>();
            foreach (var uniqueId in uniqueIds)
            {
                var spatialElement = GetSpatialElementByUniqueId(document, uniqueId);
                // Null from an unmatched UniqueId is skipped only when onlyRooms is true;
                // otherwise it is added as a null entry.
                if (onlyRooms && !(spatialElement is Room))
                {
                    continue;
                }
                elements.Add(spatialElement);
            }
            return elements;
        }

        /// <summary>
        /// Uses one collector pass, so the result follows collector order, not the order of
        /// spatialElementIds, and ids that are not spatial elements are simply absent.
        /// </summary>
        public static List<SpatialElement> GetSpatialElementsByIds(Document document, List<ElementId> spatialElementIds, bool onlyRooms = true)
        {
            var elements = new List<SpatialElement>();
            // List.Contains is a linear search, so the cost grows with the number of spatial
            // elements times the number of ids.
            elements = new FilteredElementCollector(document).OfClass(typeof(SpatialElement)).Where(se => spatialElementIds.Contains(se.Id)).Cast<SpatialElement>().ToList();
            if (onlyRooms)
            {
                // With onlyRooms, spaces and areas among the matched ids are filtered out after
                // collection.
                return elements.Where(se => se is Room).ToList();
            }
            return elements;
        }

        /// <summary>
        /// Maps each given Room object to ids of family instances tied to it in the phase taken
        /// from the first room. An instance qualifies via IsFamilyInstanceAssociatedWithRoom, so it
        /// can appear under several rooms, for example a door under both its FromRoom and its
        /// ToRoom.
        /// </summary>
        public static Dictionary<Room, List<ElementId>> GetFamilyInstancesContainedInRooms(Document document, List<Room> rooms)
        {
            var result = new Dictionary<Room, List<ElementId>>();
            // Null or empty rooms return an empty map before any collector work is done.
            if (rooms == null || rooms.Count == 0)
            {
                return result;
            }

            var familyCollector = new FilteredElementCollector(document);
            // Family types are enumerated so that instances can be fetched one
            // FamilyInstanceFilter collector per type; the cost grows with the number of loaded
            // types.
            var familySymbols = familyCollector.OfClass(typeof(FamilySymbol)).ToElements().OfType<FamilySymbol>();

            var allFamilyInstances = new List<Element>();

            foreach (var symbol in familySymbols)
            {
                var filter = new FamilyInstanceFilter(document, symbol.Id);
                var collector = new FilteredElementCollector(document);
                allFamilyInstances.AddRange(collector.WherePasses(filter));
            }

            // The phase comes from rooms[0]'s ROOM_PHASE parameter and is reused for every room,
            // so rooms of other phases are judged against the first room's phase.
            Phase phase = null;
            foreach (var r in rooms)
            {
                if (phase == null)
                {
                    var phaseParam = rooms[0].get_Parameter(BuiltInParameter.ROOM_PHASE);
                    if (phaseParam != null)
                    {
                        var phaseElement = document.GetElement(phaseParam.AsElementId());
                        phase = phaseElement as Phase;
                        break;
                    }
                }
            }
            // Keeps only instances whose status in that phase is Existing or New; Past,
            // Demolished, Future, Temporary and None are dropped before the per-room matching.
            var filteredInstances = allFamilyInstances.Where(fi => (fi.GetPhaseStatus(phase.Id) == ElementOnPhaseStatus.Existing
                                                                       || fi.GetPhaseStatus(phase.Id) == ElementOnPhaseStatus.New)).ToList();
            foreach (var room in rooms)
            {
                List<ElementId> roomInstances = new List<ElementId>();
                // Each room gets an entry before matching, so the map holds every input room even
                // when its list stays empty or no phase was found.
                result.Add(room, roomInstances);
                if (phase != null)
                {
                    // The FamilyInstance check guards the cast, so other elements returned by the
                    // type filters are skipped.
                    roomInstances.AddRange(filteredInstances
                        .Where(fi => (fi is FamilyInstance) && IsFamilyInstanceAssociatedWithRoom((FamilyInstance)fi, phase, room))
                        .Select(fi => fi.Id));
                }
            }
            return result;
        }

        /// <summary>
        /// Builds, per room UniqueId, IElementInfo records for family instances linked to that room
        /// plus non-linked imports whose origin falls in the room's bounding box. Work runs in
        /// stages: collect instances type by type with progress, map imports to rooms level by
        /// level, index room-linked instances by room id, then emit each room's records in input
        /// order.
        /// </summary>
        public static Dictionary<string, List<IElementInfo>> GetFamilyInstancesContainedInRooms(Document document, List<Room> rooms, List<ElementId> categoriesToExclude,  IProgressPresenter progressPresenter = null, ILocalization localization = null)
        {
            var result = new Dictionary<string, List<IElementInfo>>();
            if (rooms == null || rooms.Count == 0)
            {
                return result;
            }

            var familyCollector = new FilteredElementCollector(document);
            var familySymbols = familyCollector.OfClass(typeof(FamilySymbol)).ToElements().OfType<FamilySymbol>().ToList();

            var allFamilyInstances = new List<Element>();

            // Progress steps by 1 divided by the type count: with 4 types the value goes 0.25,
            // 0.5, 0.75, 1.0, and is then reset to 0 for the room stage.
            double totalTypes = familySymbols.Count;
            double progressType = 1 / totalTypes;
            double currentProgress = 0;

            // The message needs both the presenter and localization; the value updates need only
            // the presenter.
            if(progressPresenter != null && localization != null)
            {
                progressPresenter.ProgressMessage = localization.Localize("Scanning_for_components");
            }
            foreach (var symbol in familySymbols)
            {
                var filter = new FamilyInstanceFilter(document, symbol.Id);
                var collector = new FilteredElementCollector(document);
                allFamilyInstances.AddRange(collector.WherePasses(filter));

                if (progressPresenter != null)
                {
                    currentProgress += progressType;
                    progressPresenter.ProgressValue = currentProgress;
                }
            }
            if (progressPresenter != null)
            {
                progressPresenter.ProgressValue = 0;
            }
            // As in the other overload, the phase is read from rooms[0] and shared by all rooms.
            Phase phase = null;
            foreach (var room in rooms)
            {
                if (phase == null)
                {
                    var phaseParam = rooms[0].get_Parameter(BuiltInParameter.ROOM_PHASE);
                    if (phaseParam != null)
                    {
                        var phaseElement = document.GetElement(phaseParam.AsElementId());
                        phase = phaseElement as Phase;
                        break;
                    }
                }
            }
            #region Collect Anchored Geometry for the given Rooms.
            // Every ImportInstance is read, but only those neither linked nor external file
            // references are mapped to rooms below.
            FilteredElementCollector imports = new FilteredElementCollector(document);
            ICollection<Element> elemsCol = imports.OfClass(typeof(ImportInstance)).ToElements();
            // Room ElementId to imports whose origin lies in that room's model bounding box; it is
            // read later while building each room's result.
            var roomInstanceMap = new Dictionary<ElementId, List<Element>>();
            // Any exception in the import mapping is swallowed, keeping the imports mapped so far
            // and letting the component stage continue.
            try
            {
                if (elemsCol.Count > 0)
                {
                    var levelsToDWGs = new Dictionary<ElementId, List<ImportInstance>>();
                    foreach (var elem in elemsCol)
                    {
                        var import = elem as ImportInstance;
                        if (import != null && !import.IsLinked && !import.IsExternalFileReference())
                        {
                            // Imports are grouped by LevelId, so each one is tested only against
                            // rooms on the same level.
                            var levelId = elem.LevelId;

                            if (!levelsToDWGs.ContainsKey(levelId))
                            {
                                levelsToDWGs.Add(levelId, new List<ImportInstance>());
                            }
                            levelsToDWGs[levelId].Add(import);
                        }
                    }
                    foreach (var levelEntry in levelsToDWGs)
                    {
                        var level = levelEntry.Key;
                        var levelDWGs = levelEntry.Value;
                        var totalDWGsForThisLevel = levelDWGs.Count;
                        var intersectingDWGsFound = 0;
                        foreach (var import in levelDWGs)
                        {
                            // The import's position is the origin of its total transform, a single
                            // point; an import spanning several rooms is assigned only to rooms
                            // whose box contains that point.
                            var p = import.GetTotalTransform().Origin;

                            foreach (var room in rooms.Where(r => r.LevelId == level))
                            {
                                // get_BoundingBox(null) asks for the model box, not a view box; an
                                // origin inside several overlapping room boxes is added to each of
                                // those rooms.
                                if (ViewUtils.IsPointInside(p, room.get_BoundingBox(null)))
                                {
                                    var roomId = room.Id;
                                    if (!roomInstanceMap.ContainsKey(roomId))
                                    {
                                        roomInstanceMap.Add(roomId, new List<Element>());
                                    }

                                    roomInstanceMap[roomId].Add(import);
                                    intersectingDWGsFound++;

                                    // The counter grows once per import-room match across the
                                    // whole level, and the room loop for the current import ends
                                    // when it reaches the level's import count; with 3 imports
                                    // each matching one room, the third match ends the search for
                                    // that import.
                                    if (intersectingDWGsFound == totalDWGsForThisLevel)
                                    {
                                        //we found all the DWGs we can for this level. Stop here to save time
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) {}
            #endregion

            //add revit elements
            var addedFamilies = new List<string>();
            // Same Existing-or-New phase filter as the other overload, applied to all collected
            // instances.
            var filteredInstances = allFamilyInstances.Where(fi => (fi.GetPhaseStatus(phase.Id) == ElementOnPhaseStatus.Existing
                                                                 || fi.GetPhaseStatus(phase.Id) == ElementOnPhaseStatus.New)).ToList();
            // Progress is rebased on the room count, so 5 rooms advance 0.2 per room; rooms has at
            // least one entry here, so the step is finite.
            totalTypes = rooms.Count;
            progressType = 1 / totalTypes;
            currentProgress = 0;

            // Per room integer id, the instances linked to that room, and a matching set of
            // instance ids so that an instance linked to one room through several properties is
            // listed there once.
            var roomAssociatedInstances = new Dictionary<int, IList<FamilyInstance>>();
            var addedRoomAssociatedInstances = new Dictionary<int, HashSet<int>>();
            // Only instances with some room link are indexed, and each is filed under up to four
            // rooms: Room, get_Room(phase), ToRoom and FromRoom. A door with FromRoom 101 and
            // ToRoom 102 is listed under both ids.
            filteredInstances.Where(fi => (fi is FamilyInstance) && HasRoomAssocitation((FamilyInstance)fi, phase))
                .Cast<FamilyInstance>()
                .ToList()
                .ForEach((fi) =>
                    {
                        // A failure on one instance is swallowed and skips only that instance.
                        try
                        {
                            var familyInstance = fi;
                            // Instances with no category, or whose category id is in
                            // categoriesToExclude, are skipped entirely.
                            if (familyInstance.Category != null && !categoriesToExclude.Contains(familyInstance.Category.Id))
                            {

                                // Room, ToRoom and FromRoom report the project's last phase while
                                // get_Room(phase) uses the rooms' phase, so both are checked and
                                // can name different rooms.
                                if (familyInstance.Room != null)
                                {
                                    var roomId = familyInstance.Room.Id.IntegerValue;
                                    var fiIdIntegerValue = fi.Id.IntegerValue;
                                    AddRoomAssociatedFamilyInstance(familyInstance, roomId, fiIdIntegerValue, roomAssociatedInstances, addedRoomAssociatedInstances);
                                }

                                if (familyInstance.get_Room(phase) != null)
                                {
                                    var roomId = familyInstance.get_Room(phase).Id.IntegerValue;
                                    var fiIdIntegerValue = fi.Id.IntegerValue;
                                    AddRoomAssociatedFamilyInstance(familyInstance, roomId, fiIdIntegerValue, roomAssociatedInstances, addedRoomAssociatedInstances);
                                }

                                if (familyInstance.ToRoom != null)
                                {
                                    var roomId = familyInstance.ToRoom.Id.IntegerValue;
                                    var fiIdIntegerValue = fi.Id.IntegerValue;
                                    AddRoomAssociatedFamilyInstance(familyInstance, roomId, fiIdIntegerValue, roomAssociatedInstances, addedRoomAssociatedInstances);
                                }

                                if (familyInstance.FromRoom != null)
                                {
                                    var roomId = familyInstance.FromRoom.Id.IntegerValue;
                                    var fiIdIntegerValue = fi.Id.IntegerValue;
                                    AddRoomAssociatedFamilyInstance(familyInstance, roomId, fiIdIntegerValue, roomAssociatedInstances, addedRoomAssociatedInstances);
                                }
                            }
                        }
                        catch(Exception)
                        {
                        }
                    });

            // Rooms are handled in input order, and that order decides which room keeps an
            // instance linked to several rooms.
            foreach (var room in rooms)
            {
                if (progressPresenter != null && localization != null)
                {
                    var localizedParameter = localization.Localize("Retrieving_components_from");
                    progressPresenter.ProgressMessage = String.Format("{0}: {1}.", localizedParameter, room.Name);
                }

                var roomResult = new List<IElementInfo>();
                // Every room gets a key, with an empty list when nothing matches or no phase was
                // found.
                result.Add(room.UniqueId, roomResult);

                if (phase != null)
                {
                    var roomId = room.Id.IntegerValue;
                    if(roomAssociatedInstances.ContainsKey(roomId))
                    {
                        var instances = roomAssociatedInstances[roomId];

                        // Each instance is re-read from the document by UniqueId before its record
                        // is built.
                        var instanceInfoList = instances.Select(fi =>
                        {
                            var element = document.GetElement(fi.UniqueId);

                            var category = element.Category;
                            IElementInfo info = null;
                            var elementTypeName = string.Empty;
                            var fromRoomUniqueId = string.Empty;
                            var toRoomUniqueId = string.Empty;
                            if (element is FamilyInstance)
                            {
                                var famInstance = element as FamilyInstance;
                                // The type name prefers the family name; the from and to room ids
                                // come from the last-phase FromRoom and ToRoom.
                                elementTypeName = famInstance.Symbol.FamilyName;
                                if (famInstance.FromRoom != null)
                                {
                                    fromRoomUniqueId = famInstance.FromRoom.UniqueId;
                                }

                                if (famInstance.ToRoom != null)
                                {
                                    toRoomUniqueId = famInstance.ToRoom.UniqueId;
                                }
                            }

                            // Falls back to the element type's Name only when no family name was
                            // found and the element has a type.
                            if (element.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(elementTypeName))
                            {
                                elementTypeName = element.Document.GetElement(element.GetTypeId()).Name;
                            }

                            if (category != null)
                            {
                                // The constructor takes toRoom before fromRoom, so the argument
                                // order here is deliberate.
                                info = new IElementInfoImplementer(element.Name, elementTypeName, element.UniqueId, element.Category.Id.IntegerValue, element.Category.Name, toRoomUniqueId, fromRoomUniqueId);
                            }
                            else
                            {
                                // The shorter constructor leaves CategoryId at 0 and CategoryName
                                // null.
                                info = new IElementInfoImplementer(element.Name, elementTypeName, element.UniqueId, toRoomUniqueId, fromRoomUniqueId);
                            }
                            return info;
                        }).ToList();

                        // addedFamilies holds UniqueIds already emitted for earlier rooms, so each
                        // instance goes under the first room in input order that lists it. The
                        // door from the example lands under 101 if 101 comes first, and 102 gets
                        // nothing for it, though its record still carries both room ids.
                        roomResult.AddRange(instanceInfoList.Where(ie => !addedFamilies.Contains(ie.UniqueId)));
                        // Only component ids are recorded here; imports added below are not, so an
                        // import can appear under several rooms. addedFamilies is a List, so each
                        // Contains check is linear.
                        addedFamilies.AddRange(roomResult.Select(ie => ie.UniqueId));
                    }
                    #region Adding anchored geometry for the given room.
                    // Imports are attached only inside the phase branch; any exception here is
                    // swallowed, leaving this room with its components only.
                    try
                    {
                        if (roomInstanceMap.ContainsKey(room.Id))
                        {
                            roomResult.AddRange(roomInstanceMap[room.Id].Select(import =>
                            {
                                var category = import.Category;
                                IElementInfo info = null;
                                var elementTypeName = string.Empty;
                                // The import's type name comes from the value string of
                                // ELEM_NAME_PARAM, falling back to the element type's Name when
                                // that is blank.
                                var param = import.get_Parameter(BuiltInParameter.ELEM_NAME_PARAM);
                                if (param != null)
                                {
                                    var pText = param.AsValueString();
                                    elementTypeName = pText;
                                }


                                if (import.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(elementTypeName))
                                {
                                    elementTypeName = import.Document.GetElement(import.GetTypeId()).Name;
                                }

                                if (category != null)
                                {
                                    info = new IElementInfoImplementer(import.Name, elementTypeName, import.UniqueId, import.Category.Id.IntegerValue, import.Category.Name, string.Empty,string.Empty);
                                }
                                else
                                {
                                    info = new IElementInfoImplementer(import.Name, elementTypeName, import.UniqueId, string.Empty,string.Empty);
                                }
                                return info;
                            }
                            ));
                        }
                    }
                    catch (Exception)
                    {

                    }
                    #endregion
                }   
                // The message is refreshed and the value advanced once per room, whether or not a
                // phase was found.
                if (progressPresenter != null)
                {
                    if (localization != null)
                    {
                        var localizedParameter = localization.Localize("Retrieving_components_from");
                        progressPresenter.ProgressMessage = String.Format("{0}: {1}.", localizedParameter, room.Name);
                    }

                    currentProgress += progressType;
                    progressPresenter.ProgressValue = currentProgress;
                }
            }
            return result;
        }

        /// <summary>
        /// Creates both per-room containers together so their keys stay in step, then adds the
        /// instance only if its integer id is not yet in that room's set; a repeated call for the
        /// same room and instance changes nothing.
        /// </summary>
        private static void AddRoomAssociatedFamilyInstance(FamilyInstance instance, int roomId, int fiIdIntegerValue, Dictionary<int, IList<FamilyInstance>> roomAssociatedInstances, Dictionary<int, HashSet<int>> addedRoomAssociatedInstances)
        {
            if(!roomAssociatedInstances.ContainsKey(roomId))
            {
                roomAssociatedInstances.Add(roomId, new List<FamilyInstance>());
                addedRoomAssociatedInstances.Add(roomId, new HashSet<int>());
            }
            if(!addedRoomAssociatedInstances[roomId].Contains(fiIdIntegerValue))
            {
                addedRoomAssociatedInstances[roomId].Add(fiIdIntegerValue);
                roomAssociatedInstances[roomId].Add(instance);
            }
        }

        /// <summary>
        /// True when the instance has any room link: Room, ToRoom or FromRoom in the last phase, or
        /// a room in the given phase.
        /// </summary>
        public static bool HasRoomAssocitation(FamilyInstance familyInstance, Phase phase)
        {
            if (familyInstance.Room != null
                || familyInstance.get_Room(phase) != null
                || familyInstance.ToRoom != null
                || familyInstance.FromRoom != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Matches the room by id via the phase room, ToRoom or FromRoom; unlike
        /// HasRoomAssocitation, the last-phase Room property is not consulted.
        /// </summary>
        public static bool IsFamilyInstanceAssociatedWithRoom(FamilyInstance familyInstance, Phase phase, Room room)
        {
            if ((familyInstance.get_Room(phase) != null && familyInstance.get_Room(phase).Id == room.Id)
                || (familyInstance.ToRoom != null && familyInstance.ToRoom.Id == room.Id)
                || (familyInstance.FromRoom != null && familyInstance.FromRoom.Id == room.Id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the room-to-window map from GetAdjacentWindows into IElementInfo lists keyed by
        /// room UniqueId; rooms that have no windows get no key.
        /// </summary>
        public static Dictionary<string, List<IElementInfo>> GetWindowsForRooms(Document document, List<Room> rooms)
        {
            var result = new Dictionary<string, List<IElementInfo>>();

            // This overload walks every hosted window instance in the document, so the keys are
            // the rooms it finds on those windows.
            var adjacentWindows = GetAdjacentWindows(document, rooms);

            foreach (var entry in adjacentWindows)
            {
                var key = entry.Key.UniqueId;
                foreach (var windowId in entry.Value)
                {
                    var element = document.GetElement(windowId);

                    var category = element.Category;
                    IElementInfo info = null;
                    var elementTypeName = string.Empty;
                    var fromRoomUniqueId = string.Empty;
                    var toRoomUniqueId = string.Empty;
                    // Family name and FromRoom/ToRoom are read only for family instances; other
                    // elements fall back to their type's name with empty room ids.
                    if (element is FamilyInstance)
                    {
                        var famInstance = element as FamilyInstance;
                        elementTypeName = famInstance.Symbol.FamilyName;
                        if (famInstance.FromRoom != null)
                        {
                            fromRoomUniqueId = famInstance.FromRoom.UniqueId;
                        }

                        if (famInstance.ToRoom != null)
                        {
                            toRoomUniqueId = famInstance.ToRoom.UniqueId;
                        }
                    }

                    if (element.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(elementTypeName))
                    {
                        elementTypeName = element.Document.GetElement(element.GetTypeId()).Name;
                    }

                    if (category != null)
                    {
                        info = new IElementInfoImplementer(element.Name, elementTypeName, element.UniqueId, element.Category.Id.IntegerValue, element.Category.Name, toRoomUniqueId, fromRoomUniqueId);
                    }
                    else
                    {
                        info = new IElementInfoImplementer(element.Name, elementTypeName, element.UniqueId, toRoomUniqueId, fromRoomUniqueId);
                    }


                    // A room's list is created on its first window.
                    if (!result.ContainsKey(key))
                    {
                        result.Add(key, new List<IElementInfo>());
                    }

                    result[key].Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the instances whose room in the room's own phase is this room, or null rather
        /// than an empty sequence when the phase is missing or nothing matches, so callers must
        /// check for null.
        /// </summary>
        public static IEnumerable<ElementId> GetFamilyInstancesContainedInRoom(Document document, Room room)
        {
            IEnumerable<ElementId> result = null;
            var phaseParam = room.get_Parameter(BuiltInParameter.ROOM_PHASE);
            if (phaseParam != null)
            {
                var phaseElement = document.GetElement(phaseParam.AsElementId());
                var phase = phaseElement as Phase;
                if (phase != null)
                {
                    var collector = new FilteredElementCollector(document);
                    // The query is lazy: Count() runs the collector and filter once, and the
                    // returned Select runs them again each time it is enumerated.
                    IEnumerable<FamilyInstance> familyInstances = collector.OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                        .Where(fi => fi.get_Room(phase) != null && fi.get_Room(phase).Id == room.Id);
                    if (familyInstances != null && familyInstances.Count() > 0)
                    {
                        result = familyInstances.Select(fi => fi.Id);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the ids of window instances hosted by any wall in adjacentWalls, each id once.
        /// </summary>
        public static IEnumerable<ElementId> GetAdjacentWindows(Document document, List<ElementId> adjacentWalls)
        {
            var windows = new List<ElementId>();

            var windowsFilter = new ElementCategoryFilter(BuiltInCategory.OST_Windows);
            var openingsCollector = new FilteredElementCollector(document);
            // The category filter yields both window types and placed windows; only FamilySymbol
            // types are kept, and each feeds a FamilyInstanceFilter that fetches its instances.
            ICollection<Element> openingsCollection = openingsCollector.WherePasses(windowsFilter).ToElements();
            foreach (var openingElement in openingsCollection)
            {
                var symbol = openingElement as FamilySymbol;
                if (symbol != null)
                {
                    var windowFamilyInstanceFilter = new FamilyInstanceFilter(document, symbol.Id);
                    var familyInstanceCollector = new FilteredElementCollector(document);
                    IList<Element> familyInstances = familyInstanceCollector.WherePasses(windowFamilyInstanceFilter).ToElements();
                    foreach (var windowInstance in familyInstances)
                    {
                        var actualWindow = windowInstance as FamilyInstance;
                        // The host must be set, valid and listed in adjacentWalls;
                        // windows.Contains drops repeats.
                        if (actualWindow.Host != null && actualWindow.Host.Id != ElementId.InvalidElementId
                            && adjacentWalls.Contains(actualWindow.Host.Id) && !windows.Contains(windowInstance.Id))
                        {
                            windows.Add(windowInstance.Id);
                        }
                    }
                }
            }


            return windows;
        }

        /// <summary>
        /// Assigns each hosted window instance in the document to one room. Phases are scanned in
        /// document order; the first phase where the window is not Temporary and has a FromRoom,
        /// ToRoom or Room decides, preferring FromRoom, then ToRoom, then Room.
        /// </summary>
        public static Dictionary<Room, List<ElementId>> GetAdjacentWindows(Document document, List<Room> rooms)
        {
            var windows = new Dictionary<Room, List<ElementId>>();

            var windowsFilter = new ElementCategoryFilter(BuiltInCategory.OST_Windows);
            var openingsCollector = new FilteredElementCollector(document);
            ICollection<Element> openingsCollection = openingsCollector.WherePasses(windowsFilter).ToElements();
            // document.Phases is in project order, so earlier phases take precedence.
            PhaseArray phases = document.Phases;
            foreach (var openingElement in openingsCollection)
            {
                var symbol = openingElement as FamilySymbol;
                if (symbol != null)
                {
                    var windowFamilyInstanceFilter = new FamilyInstanceFilter(document, symbol.Id);
                    var familyInstanceCollector = new FilteredElementCollector(document);
                    IList<Element> familyInstances = familyInstanceCollector.WherePasses(windowFamilyInstanceFilter).ToElements();
                    foreach (var windowInstance in familyInstances)
                    {
                        FamilyInstance actualWindow = windowInstance as FamilyInstance;
                        if (actualWindow.Host != null && actualWindow.Host.Id != ElementId.InvalidElementId)
                        {
                            foreach (Phase phase in phases)
                            {
                                var status = actualWindow.GetPhaseStatus(phase.Id);
                                // An exception for one phase is swallowed and the next phase is
                                // tried.
                                try
                                {
                                    if(status != ElementOnPhaseStatus.Temporary)
                                    {
                                        if (actualWindow.get_FromRoom(phase) != null || actualWindow.get_ToRoom(phase) != null || actualWindow.get_Room(phase) != null)
                                        {
                                            Room room = null;
                                            // A window with FromRoom A and ToRoom B in the first
                                            // phase goes to A only.
                                            if (actualWindow.get_FromRoom(phase) != null)
                                            {
                                                room = actualWindow.get_FromRoom(phase);
                                            }
                                            else if (actualWindow.get_ToRoom(phase) != null)
                                            {
                                                room = actualWindow.get_ToRoom(phase);
                                            }
                                            else
                                            {
                                                room = actualWindow.get_Room(phase);
                                            }

                                            if(!windows.ContainsKey(room))
                                            {
                                                windows.Add(room, new List<ElementId>());
                                            }

                                            windows[room].Add(windowInstance.Id);

                                            // The break ends the phase scan once the window is
                                            // placed, so each window appears in one list.
                                            break;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                }

                            }

                        }
                    }
                }
            }
            

            return windows;
        }

        /// <summary>
        /// Finds by-component stairs whose base or top point lies in a given room on the stairs'
        /// base or top level, and records each stairs once under the first such room in input
        /// order. FromRoom is set when the base is inside and ToRoom when the top is inside.
        /// </summary>
        public static Dictionary<string, List<IElementInfo>> GetAdjacentStairs(Document document, List<Room> rooms)
        {

            var result = new Dictionary<string, List<IElementInfo>>();

            #region Create stairs filter
            var stairsFilter = new ElementCategoryFilter(BuiltInCategory.OST_Stairs);
            var openingsCollector = new FilteredElementCollector(document);
            // WhereElementIsNotElementType keeps placed stairs and drops stair types.
            ICollection<Element> openingsCollection = openingsCollector
                .WhereElementIsNotElementType()
                .WherePasses(stairsFilter).ToElements();
            #endregion

            var processedIds = new List<string>();

            // Stairs.IsByComponent keeps only component-built stairs; the as-cast below skips any
            // element that is not a Stairs object.
            foreach (var openingElement in openingsCollection.Where(e => Stairs.IsByComponent(document, e.Id)))//By Component
            {
                var stairs = openingElement as Stairs;
                if(stairs == null)
                {
                    continue;
                }


                // Stairs without a base level parameter are skipped.
                if (stairs.get_Parameter(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM) == null)
                {
                    continue;
                }

                #region Get internal point on stairs flight that is inside the building

                // The base point is the LocationPoint, else the start of the LocationCurve, else
                // the minimum corner of the model bounding box.
                XYZ pointInStairs = null;
                var locationPoint = stairs.Location as LocationPoint;
                if (locationPoint != null)
                {
                    pointInStairs = locationPoint.Point;
                }
                else
                {
                    var locationLine = stairs.Location as LocationCurve;
                    if (locationLine != null)
                    {
                        pointInStairs = locationLine.Curve.GetEndPoint(0);
                    }
                }

                if (pointInStairs == null)
                {
                    pointInStairs = stairs.get_BoundingBox(null).Min;
                }

                // The top point is the maximum corner of the model bounding box, not a point on
                // the flight itself.
                var topPointInStairs = stairs.get_BoundingBox(null).Max;
                #endregion

                var baseLevelId = stairs.get_Parameter(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM).AsElementId();
                var topLevelId = stairs.get_Parameter(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM).AsElementId();
                // Only rooms whose Level is the stairs' base or top level are tested.
                foreach (var room in rooms.Where(r => r.Level.Id == baseLevelId || r.Level.Id == topLevelId))
                {
                    // Revit lengths are in feet, so each point is also retried 0.01 ft inward (up
                    // from the base, down from the top), which catches points lying exactly on the
                    // room's lower or upper bound.
                    bool baseIsInRoom = room.IsPointInRoom(pointInStairs) || room.IsPointInRoom(new XYZ(pointInStairs.X,pointInStairs.Y,pointInStairs.Z + 0.01));
                    bool topIsInRoom = room.IsPointInRoom(topPointInStairs) || room.IsPointInRoom(new XYZ(topPointInStairs.X,topPointInStairs.Y,topPointInStairs.Z - 0.01));

                    // Once the stairs are recorded, the remaining rooms are skipped. With the base
                    // in room A on level 1, the top in room B on level 2, and A first in rooms,
                    // the stairs go under A with FromRoom A and an empty ToRoom, and B gets
                    // nothing.
                    if(processedIds.Contains(stairs.UniqueId))
                    {
                        continue;
                    }
                    if (baseIsInRoom || topIsInRoom)
                    {
                        var key = room.UniqueId;
                        var stairsFromRoomUniqueId = string.Empty;
                        var stairsToRoomUniqueId = string.Empty;

                        // If both points are in the same room, that room fills both FromRoom and
                        // ToRoom.
                        if(baseIsInRoom)
                        {
                            stairsFromRoomUniqueId = room.UniqueId;
                        }

                        if(topIsInRoom)
                        {
                            stairsToRoomUniqueId = room.UniqueId;
                        }

                        var category = openingElement.Category;
                        IElementInfo info = null;
                        var elementTypeName = string.Empty;
                        if (openingElement.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(elementTypeName))
                        {
                            elementTypeName = openingElement.Document.GetElement(openingElement.GetTypeId()).Name;
                        }

                        if (category != null)
                        {
                            // Room ids are passed in the constructor's order, toRoom first.
                            info = new IElementInfoImplementer(openingElement.Name, elementTypeName, openingElement.UniqueId, openingElement.Category.Id.IntegerValue, openingElement.Category.Name, stairsToRoomUniqueId, stairsFromRoomUniqueId);
                        }
                        else
                        {
                            info = new IElementInfoImplementer(openingElement.Name, elementTypeName, openingElement.UniqueId, stairsToRoomUniqueId, stairsFromRoomUniqueId);
                        }

                        if (!result.ContainsKey(key))
                        {
                            result.Add(key, new List<IElementInfo>());
                        }

                        result[key].Add(info);
                        processedIds.Add(stairs.UniqueId);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reports curtain walls bounding the given rooms and, when asked, their panels and
        /// mullions. Each element is reported once across all rooms, keyed by room UniqueId.
        /// </summary>
        public static Dictionary<string, List<IElementInfo>> GetAdjacentCurtains(Document document, 
            List<SpatialElement> rooms, bool retrieveCurtainWalls, bool retrieveCurtainMullions, bool retrieveCurtainPanels)
        {
            var result = new Dictionary<string, List<IElementInfo>>();

            // Runs the full boundary analysis for every room, though only AdjacentCurtainWalls is
            // read here.
            var adjacentBoundaries = GetAdjacentBoundaries(document, rooms);
            // The processed lists span all rooms, so a curtain wall between rooms A and B, with
            // its panels and mullions, goes only under the room listed first.
            var processedWalls = new List<ElementId>();
            var processedPanels = new List<ElementId>();
            var processedMullions = new List<ElementId>();

            foreach (var id in rooms.Select(r => r.UniqueId))
            {
                // GetAdjacentBoundaries registers each room's entry before its geometry work, so
                // this lookup finds a key even when that work failed part way.
                var curtainWalls = adjacentBoundaries.SpatialElementAdjacentsBoundaryInfoMap[id].AdjacentCurtainWalls;
                foreach (var adjacentCurtainWallId in curtainWalls)
                {
                    // AdjacentCurtainWalls can hold an id once per boundary face; processedWalls
                    // keeps each wall to one pass.
                    if (!processedWalls.Contains(adjacentCurtainWallId))
                    {
                        processedWalls.Add(adjacentCurtainWallId);
                        var curtainWallElement = document.GetElement(adjacentCurtainWallId);
                        var curtainWall = curtainWallElement as Wall;
                        // A non-null CurtainGrid marks the wall as a curtain wall; the other ids
                        // are passed over.
                        if (curtainWall != null && curtainWall.CurtainGrid != null)
                        {
                            var elementInfo = GetElementInfo(curtainWallElement);
                            // The key is created as soon as a curtain wall is found, even if all
                            // three retrieve flags are false, which yields an empty list.
                            if (!result.ContainsKey(id))
                            {
                                result.Add(id, new List<IElementInfo>());
                            }

                            if (retrieveCurtainWalls)
                            {
                                result[id].Add(elementInfo);
                            }

                            if (retrieveCurtainPanels)
                            {
                                // Panels are de-duplicated across walls as well as across rooms.
                                foreach (var panelId in curtainWall.CurtainGrid.GetPanelIds())
                                {
                                    if (!processedPanels.Contains(panelId))
                                    {
                                        processedPanels.Add(panelId);
                                        var panel = document.GetElement(panelId);
                                        elementInfo = GetElementInfo(panel);
                                        result[id].Add(elementInfo);
                                    }
                                }
                            }

                            if (retrieveCurtainMullions)
                            {
                                foreach (var mullionId in curtainWall.CurtainGrid.GetMullionIds())
                                {
                                    if (!processedMullions.Contains(mullionId))
                                    {
                                        processedMullions.Add(mullionId);
                                        var mullion = document.GetElement(mullionId);
                                        elementInfo = GetElementInfo(mullion);
                                        result[id].Add(elementInfo);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds an IElementInfo from the element's name, its type's name and its category; the
        /// room ids stay empty.
        /// </summary>
        public static IElementInfo GetElementInfo(Element element)
        {
            var category = element.Category;
            IElementInfo info = null;
            var elementTypeName = string.Empty;
            var fromRoomUniqueId = string.Empty;
            var toRoomUniqueId = string.Empty;
            if (element.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(elementTypeName))
            {
                elementTypeName = element.Document.GetElement(element.GetTypeId()).Name;
            }

            if (category != null)
            {
                info = new IElementInfoImplementer(element.Name, elementTypeName, element.UniqueId, element.Category.Id.IntegerValue, element.Category.Name, toRoomUniqueId, fromRoomUniqueId);
            }
            else
            {
                info = new IElementInfoImplementer(element.Name, elementTypeName, element.UniqueId, toRoomUniqueId, fromRoomUniqueId);
            }
            return info;
        }
        #endregion
        /// <summary>
        /// For every spatial element in the list given provides all its adjacent faces, along with the Revit object that faces relates to.
        /// Uses SpatialElementsBoundaryAdjacency for storing return information.
        /// </summary>
        /// <param name="document">The given document</param>
        /// <param name="spatialElements">A list of spatial elements to find faces for</param>
        /// <returns>A SpatialElementsBoundaryAdjacency instance</returns>
        public static SpatialElementsBoundaryAdjacency GetAdjacentBoundaries(Document document, List<SpatialElement> spatialElements)
        {
            var spatialElementsAdjacencyInfo = new SpatialElementsBoundaryAdjacency();
            var spatialElementAdjacentsBoundaryInfoMap = new Dictionary<string, SpatialElementAdjacentsBoundaryInfo>();

            // The map is attached before the loop, so entries added below are visible through
            // SpatialElementAdjacentsBoundaryInfoMap.
            spatialElementsAdjacencyInfo.SpatialElementAdjacentsBoundaryInfoMap = spatialElementAdjacentsBoundaryInfoMap;

            // Category filters used to classify each boundary face's host element; roofs include
            // roof soffits.
            var roofsFilter = new LogicalOrFilter(new ElementCategoryFilter(BuiltInCategory.OST_Roofs), new ElementCategoryFilter(BuiltInCategory.OST_RoofSoffit));
            var ceilingFilter = new ElementCategoryFilter(BuiltInCategory.OST_Ceilings);
            var floorsFilter = new ElementCategoryFilter(BuiltInCategory.OST_Floors);
            var columnsFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
            var wallsFilter = new ElementCategoryFilter(BuiltInCategory.OST_Walls);
            var windowsFilter = new ElementCategoryFilter(BuiltInCategory.OST_Windows);

            var options = new SpatialElementBoundaryOptions();
            // Free boundary faces have no bounding element and come back with an invalid
            // HostElementId; they are handled as unknown faces below.
            options.StoreFreeBoundaryFaces = true;
            // A single calculator with these options is shared by all spatial elements.
            var sec = new SpatialElementGeometryCalculator(document, options);

            foreach (var spatialElement in spatialElements)
            {
                // Geometry options for the wall and room solids read in the repair steps;
                // references are not computed.
                var opts = new Options();
                opts.ComputeReferences = false;

                try
                {
                    // The info is registered in the container and the map before the geometry
                    // call, so a failure later in the try still leaves an entry holding whatever
                    // was found. A repeated UniqueId makes the map Add throw, and the catch logs
                    // it.
                    var spatialElementAdjacentsBoundaryInfo = new SpatialElementAdjacentsBoundaryInfo(spatialElement);
                    spatialElementsAdjacencyInfo.AddSpatialElementAdjacentsBoundaryInfo(spatialElementAdjacentsBoundaryInfo);
                    spatialElementAdjacentsBoundaryInfoMap.Add(spatialElement.UniqueId, spatialElementAdjacentsBoundaryInfo);

                    var results = sec.CalculateSpatialElementGeometry(spatialElement);
                    var wallsAdjacentToRoom = new List<Wall>();

                    // Maps each unknown side face's info back to its subface, which the wall
                    // cross-check below needs to evaluate geometry.
                    var spatialElementFaceInfo = new Dictionary<BoundaryFaceInfo, Face>();
                    foreach (Face face in results.GetGeometry().Faces)
                    {
                        // Each branch below ends in break, so for each room face only the first
                        // boundary subface that is unknown or falls in one of the listed
                        // categories is classified; subfaces of other categories are passed over.
                        foreach (var boundaryFace in results.GetBoundaryFaceInfo(face))
                        {
                            var spatialBoundaryElement = boundaryFace.SpatialBoundaryElement;
                            var elementId = spatialBoundaryElement.HostElementId;
                            // An invalid host id marks a free boundary face; it is sorted by
                            // subface type into the side, top or bottom unknown lists.
                            if (elementId == ElementId.InvalidElementId)
                            {
                                #region unknownFace
                                //find out what this unknown face is by examining its subface type
                                if (boundaryFace.SubfaceType == SubfaceType.Side)
                                {
                                    var unknownFaceInfo = boundaryFace.GetSubface().GetBoundaryFaceInfo();
                                    spatialElementAdjacentsBoundaryInfo.AdjacentUknownSideFaces.Add(unknownFaceInfo);
                                    spatialElementFaceInfo.Add(unknownFaceInfo, boundaryFace.GetSubface());
                                }
                                // Only side faces are mapped to their Face; top and bottom unknown
                                // faces are just listed.
                                if (boundaryFace.SubfaceType == SubfaceType.Top)
                                {
                                    var unknownFaceInfo = boundaryFace.GetSubface().GetBoundaryFaceInfo();
                                    spatialElementAdjacentsBoundaryInfo.AdjacentUknownTopFaces.Add(unknownFaceInfo);

                                }
                                if (boundaryFace.SubfaceType == SubfaceType.Bottom)
                                {
                                    var unknownFaceInfo = boundaryFace.GetSubface().GetBoundaryFaceInfo();
                                    spatialElementAdjacentsBoundaryInfo.AdjacentUknownBottomFaces.Add(unknownFaceInfo);
                                    break;
                                }
                                #endregion
                                break;
                            }

                            //careful. faces from curtain walls are often treated as walls by the geometry calculator
                            if (roofsFilter.PassesFilter(document, elementId))
                            {
                                // A roof id is added once per face, so AdjacentRoofs can repeat;
                                // the face infos collect under AdjacentRoofFaces.
                                spatialElementAdjacentsBoundaryInfo.AdjacentRoofs.Add(elementId);
                                if (!spatialElementAdjacentsBoundaryInfo.AdjacentRoofFaces.ContainsKey(elementId))
                                {
                                    spatialElementAdjacentsBoundaryInfo.AdjacentRoofFaces.Add(elementId, new List<BoundaryFaceInfo>());
                                }
                                var faceInfo = boundaryFace.GetSubface().GetBoundaryFaceInfo();
                                spatialElementAdjacentsBoundaryInfo.AdjacentRoofFaces[elementId].Add(faceInfo);
                                break;
                            }
                            else if (columnsFilter.PassesFilter(document, elementId))
                            {
                                // Columns are recorded once each, with no face data.
                                if (spatialElementAdjacentsBoundaryInfo.AdjacentColumns.Contains(elementId))
                                {
                                    break;
                                }
                                spatialElementAdjacentsBoundaryInfo.AdjacentColumns.Add(elementId);
                                break;
                            }
                            else if (wallsFilter.PassesFilter(document, elementId))
                            {
                                // Records the wall id and this subface's info, then gathers
                                // neighbouring walls, curtain status and window inserts.
                                spatialElementAdjacentsBoundaryInfo.AdjacentWalls.Add(elementId);
                                if (!spatialElementAdjacentsBoundaryInfo.AdjacentWallFaces.ContainsKey(elementId))
                                {
                                    spatialElementAdjacentsBoundaryInfo.AdjacentWallFaces.Add(elementId, new List<BoundaryFaceInfo>());
                                }

                                var faceInfo = boundaryFace.GetSubface().GetBoundaryFaceInfo();
                                spatialElementAdjacentsBoundaryInfo.AdjacentWallFaces[elementId].Add(faceInfo);

                                var wall = document.GetElement(elementId) as Wall;
                                if (wall == null)
                                {
                                    break;
                                }

                                //calculate adjacent walls in order to later cross-check against unknown side faces
                                var locationCurve = wall.Location as LocationCurve;
                                if (locationCurve != null)
                                {
                                    // get_ElementsAtJoin(0) and (1) return the elements joined at
                                    // the start and end of the wall's curve; walls not yet in
                                    // AdjacentWalls are added to it and to wallsAdjacentToRoom,
                                    // the candidate list for the unknown-face check.
                                    var walls = locationCurve.get_ElementsAtJoin(0);
                                    var walls2 = locationCurve.get_ElementsAtJoin(1);

                                    foreach (Element neighbourWall in walls)
                                    {
                                        if (neighbourWall is Wall && !spatialElementAdjacentsBoundaryInfo.AdjacentWalls.Contains(neighbourWall.Id))
                                        {
                                            spatialElementAdjacentsBoundaryInfo.AdjacentWalls.Add(neighbourWall.Id);
                                            wallsAdjacentToRoom.Add(neighbourWall as Wall);
                                        }
                                    }

                                    foreach (Element neighbourWall in walls2)
                                    {
                                        if (neighbourWall is Wall && !spatialElementAdjacentsBoundaryInfo.AdjacentWalls.Contains(neighbourWall.Id))
                                        {
                                            spatialElementAdjacentsBoundaryInfo.AdjacentWalls.Add(neighbourWall.Id);
                                            wallsAdjacentToRoom.Add(neighbourWall as Wall);
                                        }
                                    }
                                }

                                // A non-null CurtainGrid flags the wall for GetAdjacentCurtains.
                                if (wall.CurtainGrid != null)
                                {
                                    spatialElementAdjacentsBoundaryInfo.AdjacentCurtainWalls.Add(elementId);
                                }

                                // FindInserts with rectangular openings on and shadows, embedded
                                // walls and shared embedded inserts off; windows among the inserts
                                // are recorded.
                                var hostinsert = wall.FindInserts(true, false, false, false);
                                foreach (var insertid in hostinsert)
                                {
                                    if (windowsFilter.PassesFilter(document.GetElement(insertid)))
                                    {
                                        spatialElementAdjacentsBoundaryInfo.AdjacentWindows.Add(insertid);
                                    }
                                }
                                break;
                            }
                            else if (ceilingFilter.PassesFilter(document, elementId))
                            {
                                spatialElementAdjacentsBoundaryInfo.AdjacentCeilings.Add(elementId);
                                if (!spatialElementAdjacentsBoundaryInfo.AdjacentCeilingFaces.ContainsKey(elementId))
                                {
                                    spatialElementAdjacentsBoundaryInfo.AdjacentCeilingFaces.Add(elementId, new List<BoundaryFaceInfo>());
                                }

                                // Ceilings and floors store the info of the spatial element's face
                                // (GetSpatialElementFace), while roofs and walls store the
                                // subface.
                                var faceInfo = boundaryFace.GetSpatialElementFace().GetBoundaryFaceInfo();
                                spatialElementAdjacentsBoundaryInfo.AdjacentCeilingFaces[elementId].Add(faceInfo);

                                break;
                            }
                            else if (floorsFilter.PassesFilter(document, elementId))
                            {
                                spatialElementAdjacentsBoundaryInfo.AdjacentFloors.Add(elementId);

                                if (!spatialElementAdjacentsBoundaryInfo.AdjacentFloorFaces.ContainsKey(elementId))
                                {
                                    spatialElementAdjacentsBoundaryInfo.AdjacentFloorFaces.Add(elementId, new List<BoundaryFaceInfo>());
                                }

                                var faceInfo = boundaryFace.GetSpatialElementFace().GetBoundaryFaceInfo();
                                spatialElementAdjacentsBoundaryInfo.AdjacentFloorFaces[elementId].Add(faceInfo);

                                break;
                            }
                        }
                    }

                    #region Fix up unknown sides that are adjacent to walls

                    // Tries to attach each unknown side face to a neighbouring wall; the catch
                    // leaves any face not yet moved in the unknown list.
                    if (spatialElementAdjacentsBoundaryInfo.AdjacentUknownSideFaces.Any())
                    {
                        try
                        {
                            // Matches are collected and removed after the loop, because the
                            // unknown list is being enumerated here.
                            var facesToClean = new List<BoundaryFaceInfo>();
                            foreach (var unknownFace in spatialElementAdjacentsBoundaryInfo.AdjacentUknownSideFaces)
                            {
                                // Only walls from wallsAdjacentToRoom are tried; wallFaceFound
                                // resets for each wall, so one unknown face can be attached to
                                // more than one wall.
                                foreach (var wall in wallsAdjacentToRoom)
                                {
                                    var wallGeo = wall.get_Geometry(opts);
                                    bool wallFaceFound = false;
                                    foreach (Solid wallSolid in wallGeo)
                                    {
                                        if (wallFaceFound)
                                        {
                                            break;
                                        }

                                        foreach (Face wallFace in wallSolid.Faces)
                                        {
                                            if (wallFaceFound)
                                            {
                                                break;
                                            }
                                            // Looked up for each wall face; only side faces were
                                            // added to this map.
                                            var roomFace = spatialElementFaceInfo[unknownFace];

                                            // Takes the centre of the face's UV bounding box.
                                            var normPoint = roomFace.Evaluate(roomFace.GetCentre());

                                            var normAtLane = roomFace.ComputeNormal(roomFace.GetCentre());

                                            // A 0.16 ft segment centred on the room face along its
                                            // normal: centre (10,5,3) with normal (1,0,0) gives
                                            // (9.92,5,3) to (10.08,5,3).
                                            var line = Autodesk.Revit.DB.Line.CreateBound(normPoint - (normAtLane.Normalize().Multiply(0.08)), normPoint + (normAtLane.Normalize().Multiply(0.08)));

                                            // An Overlap result counts the unknown side
                                            // face as belonging to this wall. The face then moves
                                            // into AdjacentWallFaces and is queued for removal
                                            // from the unknown list.
                                            if (wallFace.Intersect(line) == SetComparisonResult.Overlap)
                                            {

                                                if (!spatialElementAdjacentsBoundaryInfo.AdjacentWallFaces.ContainsKey(wall.Id))
                                                {
                                                    spatialElementAdjacentsBoundaryInfo.AdjacentWallFaces.Add(wall.Id, new List<BoundaryFaceInfo>());
                                                }
                                                spatialElementAdjacentsBoundaryInfo.AdjacentWallFaces[wall.Id].Add(unknownFace);
                                                // The face is also queued for removal from the
                                                // unknown side faces once the loops finish.
                                                facesToClean.Add(unknownFace);
                                                wallFaceFound = true;
                                                break;

                                            }
                                        }
                                    }
                                }
                            }

                            foreach (var face in facesToClean)
                            {
                                spatialElementAdjacentsBoundaryInfo.AdjacentUknownSideFaces.Remove(face);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    #endregion



                    #region Fix up unkown faces that are floors or ceilings
                    // Floor repair runs only when the calculator found no floor.
                    if (!spatialElementAdjacentsBoundaryInfo.AdjacentFloors.Any())
                    {
                        // FindFloors tests a thin slab under the room's boundary, so floors the
                        // calculator did not report are still found.
                        spatialElementAdjacentsBoundaryInfo.AdjacentFloors.AddRange(FindFloors(document, spatialElement, options));

                        #region Find floor faces
                        var roomGeo = spatialElement.get_Geometry(opts);

                        // All faces of the room solids are gathered, planar or not, to test
                        // against each floor.
                        List<Face> planarFaces = new List<Face>();
                        foreach (Solid roomSolid in roomGeo)
                        {
                            foreach (Face roomFace in roomSolid.Faces)
                            {
                                planarFaces.Add(roomFace);
                            }
                        }

                        foreach (var floorElementId in spatialElementAdjacentsBoundaryInfo.AdjacentFloors)
                        {
                            //take point at the center of the floor as guaranteed to not be exactly on the border of catching ceiling that is vertically before and after
                            var floorElement = document.GetElement(floorElementId) as HostObject;



                            // GetTopFaces returns references to the floor's top faces, resolved to
                            // Face objects below.
                            var floorRefs = HostObjectUtils.GetTopFaces(floorElement);
                            foreach (var floorRef in floorRefs)
                            {
                                var floorRefObject = floorElement.GetGeometryObjectFromReference(floorRef) as Face;
                                // it's a planar face, we can get away with this effort   
                                //this point is always in the center of a face and not on a boundary, yet the normal direction is wrong sometimes
                                var normPoint = floorRefObject.Evaluate(floorRefObject.GetCentre());

                                //set a vertical line through the point to check against the room faces
                                var line = Autodesk.Revit.DB.Line.CreateBound(new Autodesk.Revit.DB.XYZ(normPoint.X, normPoint.Y, normPoint.Z - 0.08),
                                    new Autodesk.Revit.DB.XYZ(normPoint.X, normPoint.Y, normPoint.Z + 0.04));
                                // The line runs from 0.08 ft below to 0.04 ft above the floor face
                                // centre (top at z = 0 gives z from -0.08 to 0.04); every room
                                // face it overlaps is recorded as a face of that floor, and no
                                // overlap leaves that floor without face entries.
                                foreach (var item in planarFaces)
                                {
                                    if (item.Intersect(line) == SetComparisonResult.Overlap)
                                    {
                                        if (!spatialElementAdjacentsBoundaryInfo.AdjacentFloorFaces.ContainsKey(floorElementId))
                                        {
                                            spatialElementAdjacentsBoundaryInfo.AdjacentFloorFaces.Add(floorElementId, new List<BoundaryFaceInfo>());
                                        }
                                        var faceInfo = item.GetBoundaryFaceInfo();
                                        spatialElementAdjacentsBoundaryInfo.AdjacentFloorFaces[floorElementId].Add(faceInfo);
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    // Errors are logged only when AssocHandler.Logger is set; the loop then moves
                    // on to the next spatial element.
                    if (AssocHandler.Logger != null)
                    {
                        AssocHandler.Logger.LogException(e);
                    }

                }
            }


            // Each input spatial element has an entry unless its info constructor or map insert
            // failed.
            return spatialElementsAdjacencyInfo;
        }

        /// <summary>
        /// For each boundary loop, extrudes a 0.08 ft slab downward from the loop and collects
        /// placed floors that intersect it. Loops are handled separately, so an inner loop's solid
        /// also covers the hole it encloses, and a floor touched by several loops is listed once
        /// per loop.
        /// </summary>
        public static List<ElementId> FindFloors(Document document, SpatialElement spatialElement, SpatialElementBoundaryOptions spatialElementBoundaryOption)
        {
            var result = new List<ElementId>();

            foreach (var boundLoop in spatialElement.GetBoundarySegments(spatialElementBoundaryOption))
            {
                var curves = new List<Curve>();
                foreach (var boundSegmet in boundLoop)
                {
                    curves.Add(boundSegmet.Curve);
                }
                // CurveLoop.Create needs segments joined end to end; a gap throws, and
                // GetAdjacentBoundaries' catch logs it.
                CurveLoop curveLoop = CurveLoop.Create(curves);
                List<CurveLoop> loopList = new List<CurveLoop>();
                loopList.Add(curveLoop);
                var solid = GeometryCreationUtilities.CreateExtrusionGeometry(loopList, -XYZ.BasisZ, 0.08);

                var floorsCollector = new FilteredElementCollector(document);
                floorsCollector.OfCategory(BuiltInCategory.OST_Floors);
                floorsCollector.WhereElementIsNotElementType();
                // Collector methods narrow the same collector, so ignoring their return values
                // still applies each filter.
                floorsCollector.WherePasses(new ElementIntersectsSolidFilter(solid));

                result.AddRange(floorsCollector.ToElementIds());
            }

            return result;
        }

        #region Extra use of SpatialElement
        /// <summary>
        /// Extrudes a spatial element in the upwards direction from its boundry coordinates with a given boundary location
        /// </summary>
        /// <param name="document"></param>
        /// <param name="spatialElement"></param>
        /// <param name="extrusionHeight"></param>
        /// <param name="sebc"></param>
        /// <returns></returns>
        public static List<Solid> GetSpatialElementExtrusionSolids(Document document, SpatialElement spatialElement, double extrusionHeight, SpatialElementBoundaryLocation sebc)
        {
            // Produces one solid per boundary loop, extruded upward by extrusionHeight from the
            // loop; sebc chooses which line of the bounding elements the loops follow.
            var options = new SpatialElementBoundaryOptions();
            options.StoreFreeBoundaryFaces = true;
            options.SpatialElementBoundaryLocation = sebc;
            var result = new List<Solid>();
            foreach (var boundLoop in spatialElement.GetBoundarySegments(options))
            {
                var curves = new List<Curve>();
                foreach (var boundSegmet in boundLoop)
                {
                    curves.Add(boundSegmet.Curve);
                }
                CurveLoop curveLoop = CurveLoop.Create(curves);
                List<CurveLoop> loopList = new List<CurveLoop>();
                loopList.Add(curveLoop);
                var solid = GeometryCreationUtilities.CreateExtrusionGeometry(loopList, XYZ.BasisZ, extrusionHeight);
                result.Add(solid);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Record of element name, type name, UniqueId, category and to/from room UniqueIds; the
        /// setters are private, so values are fixed at construction.
        /// </summary>
        public class IElementInfoImplementer : IElementInfo
        {
            public string Name { get; private set; }

            public string ElementTypeName { get; private set; }

            public string UniqueId { get; private set; }

            public int CategoryId { get; private set; }

            public string CategoryName { get; private set; }

            public string ToRoom { get; private set; }

            public string FromRoom { get; private set; }

            /// <summary>
            /// Arguments run toRoom before fromRoom; callers pass them in that order.
            /// </summary>
            public IElementInfoImplementer(string name, string elementTypeName, string uniqueId, int categoryId, string categoryName, string toRoom, string fromRoom)
            {
                FromRoom = fromRoom;
                ToRoom = toRoom;
                CategoryName = categoryName;
                CategoryId = categoryId;
                UniqueId = uniqueId;
                Name = name;
                ElementTypeName = elementTypeName;
            }

            /// <summary>
            /// Leaves CategoryId at 0 and CategoryName null, for elements without a category.
            /// </summary>
            public IElementInfoImplementer(string name, string elementTypeName, string uniqueId, string toRoom, string fromRoom)
            {
                UniqueId = uniqueId;
                Name = name;
                ElementTypeName = elementTypeName;
                FromRoom = fromRoom;
                ToRoom = toRoom;
            }
        }
    }

}
