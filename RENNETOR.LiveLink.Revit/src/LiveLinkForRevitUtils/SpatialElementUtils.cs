using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils;
using LiveLinkForRevitUtils.AssocHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using AC_DB = Autodesk.Revit.DB.Architecture;
namespace LiveLinkForRevitUtils
{
    public class SpatialElementUtils
    {
        #region Properties

        private static Dictionary<Document, CachedData> _CachedData = new Dictionary<Document, CachedData>();

        internal static SpatialElementBoundaryOptions SpatialElementBoundaryOption =
            new SpatialElementBoundaryOptions
            {
                StoreFreeBoundaryFaces = true
            };

        internal static Dictionary<Document, CachedData> Cache
        {
            get { return _CachedData; }
            set { _CachedData = value; }
        }

        #endregion

        #region Implementations

        /// <summary>
        /// Interface IElementInfo's implementer.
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

            public IElementInfoImplementer(string name, string elementTypeName, string uniqueId, string toRoom, string fromRoom)
            {
                UniqueId = uniqueId;

                Name = name;

                ElementTypeName = elementTypeName;

                FromRoom = fromRoom;

                ToRoom = toRoom;
            }
        }

        #endregion

        #region Methods

        #region Spartial Element

        /// <summary>
        /// This function will retrieve all spatial element (rooms by default) that are in the same level of 
        /// </summary>
        /// <param name="level"></param>
        /// <param name="document"></param>
        /// <returns>A list of spartial elements that are in the specified <see cref="Level"/>.</returns>
        public static List<SpatialElement> GetSpatialElementsByLevel(Document document, Level level, bool onlyRooms = true)
        {
            var spatialElementsInLevel = new List<SpatialElement>();

            var fec = new FilteredElementCollector(document);

            foreach(SpatialElement spatialElementInLevel in fec.OfClass(typeof(SpatialElement)).Where(e => e.LevelId == level.Id).Cast<SpatialElement>())
            {
                if(!onlyRooms || spatialElementInLevel is AC_DB.Room)
                    spatialElementsInLevel.Add(spatialElementInLevel);
            }

            return spatialElementsInLevel;
        }

        /// <summary>
        /// Retrieves the unique identifiers (GUIDs) of all the rooms in the document.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit document</param>
        /// <returns>A list with the unique identifiers of all the rooms.</returns>
        public static List<string> GetUniqueIdsOfAllRooms(Document document)
        {
            var roomUniqueIds = new List<string>();

            var fec = new FilteredElementCollector(document);

            foreach(SpatialElement spatialElement in fec.OfClass(typeof(SpatialElement)).Cast<SpatialElement>())
            {
                if(spatialElement is AC_DB.Room)
                    roomUniqueIds.Add(spatialElement.UniqueId);
            }

            return roomUniqueIds;
        }

        /// <summary>
        /// This function will retrieve all spatial element (rooms by default) that are found containing the specified <see cref="XYZ"/> point.
        /// <param name="point">The <see cref="XYZ"/> point to validate.</param>
        /// <param name="view">An object that represents a particular graphical perspective and set of graphical options in which to view a model, and edit a model directly</param>
        /// <returns>A list of spartial elements that are found containing the specified <see cref="XYZ"/> point.</returns>
        /// </summary>
        public static List<SpatialElement> GetSpatialElementsByXYZ(View view, XYZ point, bool onlyRooms = true)
        {
            var spatialElementsInLevel = new List<SpatialElement>();

            var fec = new FilteredElementCollector(view.Document);

            foreach(SpatialElement se in fec.OfClass(typeof(SpatialElement)).Where(e => ViewUtils.IsPointInside(point, e.get_BoundingBox(view))).Cast<SpatialElement>())
            {
                if(!onlyRooms || se is AC_DB.Room)
                    spatialElementsInLevel.Add(se);
            }

            return spatialElementsInLevel;
        }

        /// <summary>
        /// Gets the first <see cref="SpatialElement"/> using the specified spatial element name.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit document</param>
        /// <param name="spatialElementName">A collection a spatial space (<see cref="AC_DB.Area"/>).</param>
        /// <returns>The first <see cref="SpatialElement"/> with the specified spatial element name.</returns>
        public static SpatialElement GetSpatialElementByName(Document document, string spatialElementName)
        {
            var spatialElement = new FilteredElementCollector(document)
                .OfClass(typeof(SpatialElement))
                .Where(e => e.Name == spatialElementName)
                .FirstOrDefault() as SpatialElement;

            return spatialElement;
        }

        /// <summary>
        /// Gets the first <see cref="SpatialElement"/> using the specified spatial element unique identifier (GUID).
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit document</param>
        /// <param name="uniqueId">A string that is guaranteed to be unique across all families, documents, and even projects.</param>
        /// <returns>The first <see cref="SpatialElement"/> with the specified spatial element unique identifier (GUID).</returns>
        public static SpatialElement GetSpatialElementByUniqueId(Document document, string uniqueId)
        {
            var spatialElement = new FilteredElementCollector(document)
                .OfClass(typeof(SpatialElement))
                .Where(e => e.UniqueId == uniqueId)
                .FirstOrDefault() as SpatialElement;

            return spatialElement;
        }

        /// <summary>
        /// Gets the first <see cref="SpatialElement"/> using the specified spatial element identifier.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit document</param>
        /// <param name="spatialElementId">A collection a spatial space (<see cref="AC_DB.Area"/>).</param>
        /// <returns>The first <see cref="SpatialElement"/> with the specified spatial element unique identifier (GUID).</returns>
        public static SpatialElement GetSpatialElementById(Document document, int spatialElementId)
        {
            var spatialElement = new FilteredElementCollector(document)
                .OfClass(typeof(SpatialElement))
                .Where(e => e.Id.IntegerValue == spatialElementId)
                .FirstOrDefault() as SpatialElement;

            return spatialElement;
        }

        /// <summary>
        /// Retrieves a list od <see cref="SpatialElement"/> using the specified spatial element unique identifiers (GUIDs).
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="uniqueIds">A collection of spatial element unique identifiers (GUIDs).
        ///     A string that is guaranteed to be unique across all families, documents, and even projects.</param>
        /// <param name="onlyRooms">True if the list retrieved should only contain rooms, false if it can contain areas. Default: true.</param>
        /// <returns>The list of the <see cref="SpatialElement"/> with the specified GUIDs.</returns>
        public static List<SpatialElement> GetSpatialElementsByUniqueIds(Document document, List<string> uniqueIds, bool onlyRooms = true)
        {
            var spatialElements = new List<SpatialElement>();

            var uniqueIdsCopy = new List<string>(uniqueIds);

            IEnumerable<SpatialElement> rooms = new FilteredElementCollector(document)
                    .OfClass(typeof(SpatialElement))
                    .Cast<SpatialElement>();

            foreach(SpatialElement spatialElement in rooms)
            {
                if(!uniqueIdsCopy.Any())
                    break;

                if(uniqueIds.Contains(spatialElement.UniqueId))
                {
                    if(!onlyRooms || spatialElement is AC_DB.Room)
                    {
                        spatialElements.Add(spatialElement);
                        uniqueIdsCopy.Remove(spatialElement.UniqueId);
                    }
                }
            }

            return spatialElements;
        }

        #endregion

        #region Family Instances

        /// <summary>
        /// Extracts all family instances contained in the provided <see cref="AC_DB.Area"/> elements.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit document</param>
        /// <param name="rooms">A collection a family instant space (<see cref="AC_DB.Room"/>).</param>
        /// <returns>A dictionary where the key is the <see cref="Element"/> unique id (string) and value is a list of <see cref="ElementId"/> of <see cref="Element"/> element instances.</returns>
        public static Dictionary<AC_DB.Room, List<ElementId>> GetFamilyInstancesContainedInRooms(Document document, List<AC_DB.Room> rooms)
        {
            var roomsAndElementIds = new Dictionary<AC_DB.Room, List<ElementId>>();
            if(rooms == null || rooms.Count == 0)
                return roomsAndElementIds;

            var fec = new FilteredElementCollector(document);
            IEnumerable<FamilySymbol> fSymbols = fec.OfClass(typeof(FamilySymbol)).ToElements().OfType<FamilySymbol>();

            var allfamilyInstances = new List<Element>();

            foreach(FamilySymbol fSymbol in fSymbols)
            {
                FamilyInstanceFilter fInstanceFilter = new FamilyInstanceFilter(document, fSymbol.Id);

                FilteredElementCollector fInstanceCollector = new FilteredElementCollector(document);
                allfamilyInstances.AddRange(fInstanceCollector.WherePasses(fInstanceFilter));
            }

            Phase scanningPhase = null;
            foreach(AC_DB.Room room in rooms)
            {
                if(scanningPhase == null)
                {
                    Parameter phaseParameter = rooms[0].get_Parameter(BuiltInParameter.ROOM_PHASE);
                    if(phaseParameter != null)
                    {
                        Element phase = document.GetElement(phaseParameter.AsElementId());
                        scanningPhase = phase as Phase;
                        break;
                    }
                }
            }

            var allInstancesOnRoomPhase = allfamilyInstances.Where(fi => fi.GetPhaseStatus(scanningPhase.Id) == ElementOnPhaseStatus.New ||
                                                                         fi.GetPhaseStatus(scanningPhase.Id) == ElementOnPhaseStatus.Existing).ToList();

            foreach(AC_DB.Room room in rooms)
            {
                var addedFamilyInstances = new List<ElementId>();
                roomsAndElementIds.Add(room, addedFamilyInstances);

                if(scanningPhase != null)
                {
                    addedFamilyInstances.AddRange(
                    allInstancesOnRoomPhase
                        .Where(
                            fi => fi is FamilyInstance &&
                            IsFamilyInstanceAssociatedWithRoom((FamilyInstance)fi, scanningPhase, room)
                            )
                        .Select(fi => fi.Id));
                }
            }

            return roomsAndElementIds;
        }

        /// <summary>
        /// Extracts all family instances contained in the provided <see cref="AC_DB.Area"/> elements.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="roomsList">A list of <see cref="AC_DB.Area"/> elements.</param>
        /// <param name="categoriesToExclude">List of categories to exclude. Doors and Windows category do not need to be included since they are treated separately.</param>
        /// <param name="progressPresenter">Not required. <see cref="IProgressPresenter"/>Object used to display progress. Default: null.</param>
        /// <param name="localization">Not required. <see cref="ILocalization"/> Object used for translation. Default: null.</param>
        /// <returns>A dictionary where the key is the <see cref="Element"/> unique id (string) and value is a list of <see cref="IElementInfo"/> of <see cref="IElementInfo"/> element instances.</returns>
        public static Dictionary<string, List<IElementInfo>> GetFamilyInstancesContainedInRooms(
            Document document, 
            List<AC_DB.Room> roomsList,
            List<ElementId> categoriesToExclude,
            IProgressPresenter progressPresenter = null,
            ILocalization localization = null
            )
        {
            var roomsAndElementIds = new Dictionary<string, List<IElementInfo>>();
            if(roomsList == null || roomsList.Count == 0)
                return roomsAndElementIds;

            AC_DB.Room[] rooms = roomsList.ToArray();

            double step = 0;
            double progressPercentage = 0;

            if(progressPresenter != null && localization != null)
                progressPresenter.ProgressMessage = localization.Localize("Scanning_for_components");

            IEnumerable<FamilyInstance> allfamilyInstances = new FilteredElementCollector(document)
                .OfClass(typeof(FamilyInstance))
                .WhereElementIsNotElementType()
                .Cast<FamilyInstance>();

            if(progressPresenter != null)
                progressPresenter.ProgressValue = 0;

            Phase scanningPhase = null;
            foreach(AC_DB.Room room in rooms)
            {
                if(scanningPhase == null)
                {
                    Parameter phaseParameter = rooms[0].get_Parameter(BuiltInParameter.ROOM_PHASE);
                    if(phaseParameter != null)
                    {
                        Element phase = document.GetElement(phaseParameter.AsElementId());
                        scanningPhase = phase as Phase;
                        break;
                    }
                }
            }

            // In some situation scanning the links can lead to errors.
            // For example users having multiple elements representing the same element
            // like floors in basement that look like the same floor
            // but are from different links and have different instances.

            var allFamilyInstances = new FilteredElementCollector(document);
            IList<Element> imports = allFamilyInstances.OfClass(typeof(ImportInstance)).ToElements();

            var familyInstancesMap = new Dictionary<ElementId, List<Element>>(rooms.Length);
            try
            {
                if(imports.Count > 0)
                {
                    var instanceImportsByLevelId = new Dictionary<ElementId, List<ImportInstance>>();
                    foreach(Element import in imports)
                    {
                        ImportInstance importDWG = import as ImportInstance;
                        if(importDWG != null && !importDWG.IsLinked && !import.IsExternalFileReference()) // ignore .dgn, .fbx, .skp importDWG instances.)
                        {
                            ElementId instanceLevelId = import.LevelId;
                            if(!instanceImportsByLevelId.ContainsKey(instanceLevelId))
                                instanceImportsByLevelId.Add(instanceLevelId, new List<ImportInstance>());

                            instanceImportsByLevelId[instanceLevelId].Add(importDWG);
                        }
                    }
                    foreach(KeyValuePair<ElementId, List<ImportInstance>> keyValuePair in instanceImportsByLevelId)
                    {
                        ElementId levelId = keyValuePair.Key;

                        int addedCount = 0;
                        int instancesOnLevelCount = keyValuePair.Value.Count;
                        foreach(ImportInstance import in keyValuePair.Value)
                        {
                            XYZ insertPoint = import.GetTotalTransform().Origin;

                            foreach(AC_DB.Room room in rooms.Where(r => r.LevelId == levelId))
                            {
                                if(ViewUtils.IsPointInside(insertPoint, room.get_BoundingBox(null)))
                                {
                                    var roomElementId = room.Id;
                                    if(!familyInstancesMap.ContainsKey(roomElementId))
                                    {
                                        familyInstancesMap.Add(roomElementId, new List<Element>());
                                    }
                                    familyInstancesMap[roomElementId].Add(import);

                                    if(++addedCount == instancesOnLevelCount) break;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
            }

            List<FamilyInstance> allInstancesOnRoomPhase = allfamilyInstances.
                Where(fi => fi.GetPhaseStatus(scanningPhase.Id) == ElementOnPhaseStatus.New ||
                            fi.GetPhaseStatus(scanningPhase.Id) == ElementOnPhaseStatus.Existing).ToList();

            int roomCount = rooms.Length;

            step = (double) 1 / roomCount;
            progressPercentage = 0;

            var addedFamilies = new List<string>();

            FamilyInstance[] allFamiliesWithRoomAssociation = allInstancesOnRoomPhase
                .Where(fi => fi != null && HasRoomAssocitation(fi, scanningPhase))
                .Cast<FamilyInstance>()
                .ToArray();

            var roomAssociatedInstances = new Dictionary<int, IList<FamilyInstance>>(roomCount);
            var addedRoomAssociatedInstances = new Dictionary<int, HashSet<int>>(roomCount);

            Array.ForEach(allFamiliesWithRoomAssociation, fi  =>
            {
                try
                {
                FamilyInstance instance = fi;
            
                // Sometimes the category is null.
                if(fi.Category != null && !categoriesToExclude.Contains(fi.Category.Id))
                {
                    if(instance.Room != null) // Room instances
                    {
                        var roomId = instance.Room.Id.IntegerValue;
                        var fiIdIntegerValue = fi.Id.IntegerValue;
                            AddRoomAssociatedFamilyInstance(instance, roomId, fiIdIntegerValue, roomAssociatedInstances, addedRoomAssociatedInstances);
                    }

                    if(instance.get_Room(scanningPhase) != null) // Room instances
                    {
                        var roomId = instance.get_Room(scanningPhase).Id.IntegerValue;
                        var fiIdIntegerValue = fi.Id.IntegerValue;

                        AddRoomAssociatedFamilyInstance(instance, roomId, fiIdIntegerValue, roomAssociatedInstances, addedRoomAssociatedInstances);
                    }

                    if(instance.ToRoom != null) // Space to instances
                    {
                        var toRoomId = instance.ToRoom.Id.IntegerValue;
                        var fiIdIntegerValue = fi.Id.IntegerValue;

                        AddRoomAssociatedFamilyInstance(instance, toRoomId, fiIdIntegerValue, roomAssociatedInstances, addedRoomAssociatedInstances);

                    }

                        if(instance.FromRoom != null) // Space from instances
                        {
                            var fromRoomId = instance.FromRoom.Id.IntegerValue;
                            var fiIdIntegerValue = fi.Id.IntegerValue;

                            AddRoomAssociatedFamilyInstance(instance, fromRoomId, fiIdIntegerValue, roomAssociatedInstances, addedRoomAssociatedInstances);
                        }
                }
            }
                catch(Exception)
                {
                }
            });

            string retrievingMessage = localization != null? localization.Localize("Retrieving_components_from") :
                "Retrieving components from";
            foreach(AC_DB.Room room in rooms)
            {
                if(progressPresenter != null && localization != null)
                    progressPresenter.ProgressMessage = string.Format("{0}: {1}.", retrievingMessage, room.Name);

                var elementInfoList = new List<IElementInfo>();
                roomsAndElementIds.Add(room.UniqueId, elementInfoList);

                AC_DB.Room roomObject = room;
                if(scanningPhase != null)
                {
                    int roomId = roomObject.Id.IntegerValue;
                    if(roomAssociatedInstances.ContainsKey(roomId))
                    {
                        IList<FamilyInstance> allFamilyInstancesAssociatedWithRoom = roomAssociatedInstances[roomId];

                        List<IElementInfo> infos = allFamilyInstancesAssociatedWithRoom.Select<FamilyInstance, IElementInfo>(fi =>
                        {
                            Element instanceElement = document.GetElement(fi.UniqueId);
                            Category instanceElementCategory = instanceElement.Category;
                            IElementInfo elementInfo = null;
                            string elementTypeName = string.Empty;
                            string fromRoom = string.Empty;
                            string toRoom = string.Empty;

                            // the Elements is a family instance
                            if(instanceElement is FamilyInstance)
                            {
                                FamilyInstance _fi = instanceElement as FamilyInstance;
                                elementTypeName = _fi.Symbol.FamilyName;

                                if(_fi.FromRoom != null)
                                    fromRoom = _fi.FromRoom.UniqueId;

                                if(_fi.ToRoom != null)
                                    toRoom = _fi.ToRoom.UniqueId;
                            }

                            // Get the type name using the family type if is not a family instance.
                            if(instanceElement.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(elementTypeName))
                                elementTypeName = instanceElement.Document.GetElement(instanceElement.GetTypeId()).Name;

                            // the Elements has a category
                            if(instanceElementCategory != null)
                            {
                                elementInfo = new IElementInfoImplementer(
                                    instanceElement.Name,
                                    elementTypeName,
                                    instanceElement.UniqueId,
                                    instanceElement.Category.Id.IntegerValue,
                                    instanceElement.Category.Name,
                                    toRoom, fromRoom);
                            }
                            else // the Elements do not have a category, which means we should ignore categoryId and categoryName properties.
                            {
                                elementInfo = new IElementInfoImplementer(instanceElement.Name, elementTypeName, instanceElement.UniqueId, toRoom, fromRoom);
                            }

                            return elementInfo;
                        }).ToList();

                        elementInfoList.AddRange(
                            infos.Where(ie => !addedFamilies.Contains(ie.UniqueId)));

                        // update the list of added families to ignore
                        addedFamilies.AddRange(
                            // get the list of added Unique Ids
                            elementInfoList.Select<IElementInfo, string>(ie => ie.UniqueId)
                        );
                    }

                    try
                    {
                        if(familyInstancesMap.ContainsKey(roomObject.Id))
                        {
                            elementInfoList.AddRange(
                                familyInstancesMap[roomObject.Id].Select<Element, IElementInfo>(import =>
                                {
                                    Category importCategory = import.Category;
                                    IElementInfo elementInfo = null;
                                    string elementTypeName = string.Empty;

                                    // Imported File Type
                                    Parameter parameter = import.get_Parameter(BuiltInParameter.IMPORT_SYMBOL_NAME);
                                    if(parameter != null)
                                    {
                                        string value = parameter.AsValueString();
                                        elementTypeName = value;
                                    }

                                    if(import.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(elementTypeName))
                                        elementTypeName = import.Document.GetElement(import.GetTypeId()).Name;

                                    if(importCategory != null)
                                    {
                                        elementInfo = new IElementInfoImplementer(
                                            import.Name,
                                            elementTypeName,
                                            import.UniqueId,
                                            import.Category.Id.IntegerValue,
                                            import.Category.Name,
                                            string.Empty, string.Empty);
                                    }
                                    else // the import instance do not have a category, which means we should ignore categoryId and categoryName properties.
                                    {
                                        elementInfo = new IElementInfoImplementer(import.Name, elementTypeName, import.UniqueId, string.Empty, string.Empty);
                                    }

                                    return elementInfo;
                                }).ToList()
                            );
                        }
                    }
                    catch(Exception)
                    {
                    }
                }

                // Update the progress.
                if(progressPresenter != null)
                {
                    progressPresenter.ProgressValue = progressPercentage += step;
                }
            }

            return roomsAndElementIds;
        }

        /// <summary>
        /// Fills the room roomAssociatedInstances dictionary with the provided <see cref="FamilyInstance"/> instance and it's associated room Id.
        /// </summary>
        /// <param name="instance">The Family instance.</param>
        /// <param name="roomId">The associated room Id.</param>
        /// <param name="fiIdIntegerValue">The Family instance Id.</param>
        /// <param name="roomAssociatedInstances">A dictionary that stores the room and their associated family instances.</param>
        /// <param name="addedRoomAssociatedInstances">A dictionary that stores the added family instances that belong to a room to avoid duplicates.</param>
        static void AddRoomAssociatedFamilyInstance(FamilyInstance instance,
            int roomId, int fiIdIntegerValue,
            Dictionary<int, IList<FamilyInstance>> roomAssociatedInstances,
            Dictionary<int, HashSet<int>> addedRoomAssociatedInstances)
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
        /// Checks if the provided <see cref="FamilyInstance"/>, has any <see cref="Phase"/> <see cref="AC_DB.Room"/> association.
        /// </summary>
        /// <param name="familyInstance">The Family Instance to be validated.</param>
        /// <param name="phase">The phase to be validated</param>
        /// <returns>True if the provided family instance has a room association, false if otherwise.</returns>
        public static bool HasRoomAssocitation(FamilyInstance familyInstance, Phase phase)
        {
            if(familyInstance.Room != null ||
                familyInstance.get_Room(phase) != null ||
                familyInstance.ToRoom != null ||
                familyInstance.FromRoom != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the provided <see cref="FamilyInstance"/>, has any <see cref="Phase"/> <see cref="AC_DB.Room"/> association to the provided room
        /// </summary>
        /// <param name="familyInstance">The Family Instance to be validated.</param>
        /// <param name="phase">The phase to be validated</param>
        /// <param name="room">The room with which the family instance is associated</param>
        /// <returns>True if the provided family instance has a room association, false if otherwise.</returns>
        public static bool IsFamilyInstanceAssociatedWithRoom(FamilyInstance familyInstance, Phase phase, AC_DB.Room room)
        {
            if(familyInstance.get_Room(phase) != null && familyInstance.get_Room(phase).Id == room.Id
            || familyInstance.ToRoom != null && familyInstance.ToRoom.Id == room.Id
            || familyInstance.FromRoom != null && familyInstance.FromRoom.Id == room.Id)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Retrieves all families of windows wrapped inside <see cref="IElementInfo"/> contained in provided <see cref="AC_DB.Area"/> elements.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="rooms">A list with the rooms from which to retrieve the windows.</param>
        /// <returns>A dictionary where the key is the <see cref="Element"/> unique id (string) and value is a list of <see cref="FamilyInstance"/> instances.</returns>
        public static Dictionary<string, List<IElementInfo>> GetWindowsForRooms(Document document, List<AC_DB.Room> rooms)
        {
            var windowsAdjacentToRoom = new Dictionary<string, List<IElementInfo>>();

            Dictionary<AC_DB.Room, List<ElementId>> adjacentWindows = GetAdjacentWindows(document, rooms);

            foreach(KeyValuePair<AC_DB.Room, List<ElementId>> roomWindows in adjacentWindows)
            {
                var roomId = roomWindows.Key.UniqueId;

                foreach(ElementId windowId in roomWindows.Value)
                {
                    Element window = document.GetElement(windowId);
                    Category windowCategory = window.Category;
                    IElementInfo windowInfo = null;
                    string windowTypeName = string.Empty;
                    string fromSpace = string.Empty;
                    string toSpace = string.Empty;

                    // the Elements is a family instance
                    if(window is FamilyInstance)
                    {
                        FamilyInstance _fi = window as FamilyInstance;
                        windowTypeName = _fi.Symbol.FamilyName;

                        if(_fi.FromRoom != null)
                            fromSpace = _fi.FromRoom.UniqueId;

                        if(_fi.ToRoom != null)
                            toSpace = _fi.ToRoom.UniqueId;
                    }

                    // Get the type name using the family type if is not a family instance.
                    if(window.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(windowTypeName))
                        windowTypeName = window.Document.GetElement(window.GetTypeId()).Name;

                    // the Elements has a category
                    if(windowCategory != null)
                    {
                        windowInfo = new IElementInfoImplementer(window.Name,
                            windowTypeName, window.UniqueId,
                            window.Category.Id.IntegerValue,
                            window.Category.Name, toSpace, fromSpace);
                    }
                    else // the Elements do not have a category, which means we should ignore categoryId and categoryName properties.
                    {
                        windowInfo = new IElementInfoImplementer(window.Name, windowTypeName, window.UniqueId, toSpace, fromSpace);
                    }

                    if(!windowsAdjacentToRoom.ContainsKey(roomId))
                    {
                        windowsAdjacentToRoom.Add(roomId, new List<IElementInfo>());
                    }

                    windowsAdjacentToRoom[roomId].Add(windowInfo);
                }
            }

            return windowsAdjacentToRoom;
        }

        /// <summary>
        /// Retrieves all family instances that are contained by the provided <see cref="AC_DB.Space"/> element.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="room">The <see cref="AC_DB.Area"/> instance from which to get the family instances.</param>
        /// <returns>An enumeration of the <see cref="ElementId"/> of the family instances.</returns>
        public static IEnumerable<ElementId> GetFamilyInstancesContainedInRoom(Document document, AC_DB.Room room)
        {
            IEnumerable<ElementId> familyInstances = null;

            Parameter roomPhaseParameter = room.get_Parameter(BuiltInParameter.ROOM_PHASE);

            if(roomPhaseParameter != null)
            {
                Element phaseElement = document.GetElement(roomPhaseParameter.AsElementId());
                Phase phase = phaseElement as Phase;

                if(phase != null)
                {
                    FilteredElementCollector fec = new FilteredElementCollector(document);

                    IEnumerable<FamilyInstance> allFamilyInstances = fec
                        .OfClass(typeof(FamilyInstance))
                        .Cast<FamilyInstance>()
                        .Where(fi => fi.get_Room(phase) != null && fi.get_Room(phase).Id == room.Id);

                    if(allFamilyInstances != null && allFamilyInstances.Count() > 0)
                    {
                        familyInstances = allFamilyInstances.Select(fi => fi.Id);
                    }
                }
            }

            return familyInstances;
        }

        /// <summary>
        /// Retrieve all <see cref="FamilyInstance"/> windows objects that have the <see cref="Facing"/> 
        /// of the window faces set to the specified outdoor wall list.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="adjacentWalls">The list of adjacent wall to which the window should be adjacent.</param>
        /// <returns>A list of <see cref="ElementId"/> for the windowObject objects that are adjacent to the specified outdoor wall list.</returns>
        public static IEnumerable<ElementId> GetAdjacentWindows(Document document, List<ElementId> adjacentWalls)
        {
            var adjacentWindowsIds = new List<ElementId>();

            ElementCategoryFilter categoryFilter =
                new ElementCategoryFilter(BuiltInCategory.OST_Windows);
            FilteredElementCollector fec = new FilteredElementCollector(document);
            ICollection<Element> windowsIds = fec.WherePasses(categoryFilter).ToElements();

            foreach(Element element in windowsIds)
            {
                var windowObject = element as FamilySymbol;
                if(windowObject != null)
                {
                    ElementFilter instanceFilter = new FamilyInstanceFilter(document, windowObject.Id);
                    FilteredElementCollector instanceFec = new FilteredElementCollector(document);
                    IList<Element> windowInstances = instanceFec.WherePasses(instanceFilter).ToElements();

                    foreach(Element windowInstance in windowInstances)
                    {
                        var windowFamilyInstance = windowInstance as FamilyInstance;
                        if(windowFamilyInstance.Host != null &&
                           windowFamilyInstance.Host.Id != ElementId.InvalidElementId &&
                           adjacentWalls.Contains(windowFamilyInstance.Host.Id) &&
                           !adjacentWindowsIds.Contains(windowInstance.Id))
                        {
                            adjacentWindowsIds.Add(windowInstance.Id);
                        }
                    }
                }
            }

            return adjacentWindowsIds;
        }

        /// <summary>
        /// Retrieve all <see cref="FamilyInstance"/> windows objects that have the <see cref="Facing"/> 
        /// of the window faces set to the specified outdoor wall list.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="rooms">The list of adjacent wall to which the window should be adjacent.</param>
        /// <returns>A list of <see cref="AC_DB.Room"/> and <see cref="ElementId"/> with the windows that are adjacent to the room.</returns>
        public static Dictionary<AC_DB.Room, List<ElementId>> GetAdjacentWindows(Document document, List<AC_DB.Room> rooms)
        {
            var roomAdjacentWindows = new Dictionary<AC_DB.Room, List<ElementId>>();

            ElementCategoryFilter categoryFilter =
                new ElementCategoryFilter(BuiltInCategory.OST_Windows);
            FilteredElementCollector fec = new FilteredElementCollector(document);
            ICollection<Element> windowsIds = fec.WherePasses(categoryFilter).ToElements();

            PhaseArray phases = document.Phases;
            foreach(Element element in windowsIds)
            {
                var windowObject = element as FamilySymbol;
                if(windowObject != null)
                {
                    ElementFilter instanceFilter = new FamilyInstanceFilter(document, windowObject.Id);
                    FilteredElementCollector instanceFec = new FilteredElementCollector(document);
                    IList<Element> windowInstances = instanceFec.WherePasses(instanceFilter).ToElements();

                    foreach(Element windowInstance in windowInstances)
                    {
                        var windowFamilyInstance = windowInstance as FamilyInstance;
                        if(windowFamilyInstance.Host != null &&
                           windowFamilyInstance.Host.Id != ElementId.InvalidElementId)
                        {
                            foreach(Phase phase in phases)
                            {
                                ElementOnPhaseStatus status = windowInstance.GetPhaseStatus(phase.Id);
                                try
                                {
                                    if(status != ElementOnPhaseStatus.Temporary)
                                    {
                                        if(windowFamilyInstance.get_ToRoom(phase) != null
                                            || windowFamilyInstance.get_FromRoom(phase) != null
                                            || windowFamilyInstance.get_Room(phase) != null)
                                        {
                                            AC_DB.Room room = null;

                                            if(windowFamilyInstance.get_FromRoom(phase) != null)
                                            {
                                                room = windowFamilyInstance.get_FromRoom(phase);
                                            }
                                            else if(windowFamilyInstance.get_ToRoom(phase) != null)
                                            {
                                                room = windowFamilyInstance.get_ToRoom(phase);
                                            }
                                            else
                                            {
                                                room = windowFamilyInstance.get_Room(phase);
                                            }

                                            if(!roomAdjacentWindows.ContainsKey(room))
                                                roomAdjacentWindows.Add(room, new List<ElementId>());

                                            roomAdjacentWindows[room].Add(windowFamilyInstance.Id);

                                            break;
                                        }
                                    }
                                }
                                catch(Exception)
                                {

                                }
                            }
                        }
                    }
                }
            }

            return roomAdjacentWindows;
        }

        /// <summary>
        /// Retrieve a list of information from stairs families that are associated with the provided rooms and where the space below the stairs.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="rooms">The rooms from which to retrieve the stairs (adjacent below).</param>
        /// <returns>Returns a list of <see cref="IElementInfo"/> with family instances families.</returns>
        public static Dictionary<string, List<IElementInfo>> GetAdjacentStairs(Document document, List<AC_DB.Room> rooms)
        {
            var roomStairs = new Dictionary<string, List<IElementInfo>>();
            var roomStairsMap = new Dictionary<AC_DB.Room, List<ElementId>>();

            var stairCategoryFilter =
                new ElementCategoryFilter(BuiltInCategory.OST_Stairs);
                
            FilteredElementCollector fec = new FilteredElementCollector(document);
            ICollection<Element> stairsIds = fec
                .WhereElementIsNotElementType()
                .WherePasses(stairCategoryFilter)
                .ToElements();

            var addedStairsUniqueId = new List<string>();

            var onlyRealStairs2 =
                stairsIds.Where(e => 
                    Autodesk.Revit.DB.Architecture.Stairs.IsByComponent(document, e.Id));

            foreach(Element e in onlyRealStairs2)
            {
                var s = e as Autodesk.Revit.DB.Architecture.Stairs;
                if(s != null && s.get_Parameter(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM) != null)
                {
                    XYZ stairsLowestPoint = null;
                    // get lowest point of the stairs element
                    LocationPoint location_point = s.Location as LocationPoint;
                    if(location_point != null)
                    {
                        stairsLowestPoint = location_point.Point;
                    }
                    else
                    {
                        LocationCurve location_curve = s.Location as LocationCurve;

                        if(location_curve != null)
                        {
                            stairsLowestPoint = location_curve.Curve.GetEndPoint(0);
                        }
                    }

                    if(stairsLowestPoint == null)
                    {
                        stairsLowestPoint = s.get_BoundingBox(null).Min;
                    }

                    XYZ stairsTopPoint = s.get_BoundingBox(null).Max;

                    // eliminate rooms by level name
                    // this avoid cases when bounding box intersects 
                    // a different floor and we get a wrong result
                    ElementId stairsBaseLevelId = s.get_Parameter(BuiltInParameter.STAIRS_BASE_LEVEL_PARAM).AsElementId();
                    Parameter stairsTopLevelParameter = s.get_Parameter(BuiltInParameter.STAIRS_TOP_LEVEL_PARAM);
                    ElementId stairsTopLevelId = stairsTopLevelParameter != null ? stairsTopLevelParameter.AsElementId() : ElementId.InvalidElementId;

                    foreach(AC_DB.Room r in rooms.Where(
                        r => r.Level.Id == stairsBaseLevelId || r.Level.Id == stairsTopLevelId)
                    )
                    {
                        bool lowestPointInRoom = r.IsPointInRoom(stairsLowestPoint) ||
                            r.IsPointInRoom(new XYZ(stairsLowestPoint.X, stairsLowestPoint.Y, stairsLowestPoint.Z + 0.01));
                        bool highestPount = r.IsPointInRoom(stairsTopPoint) ||
                            r.IsPointInRoom(new XYZ(stairsTopPoint.X, stairsTopPoint.Y, stairsTopPoint.Z - 0.01));

                        if(!addedStairsUniqueId.Contains(s.UniqueId))
                        {
                            if(lowestPointInRoom || highestPount)
                            {
                                var roomId = r.UniqueId;
                                var lowestRoomUniqueid = string.Empty;
                                var highestRoomUniqueid = string.Empty;

                                if(lowestPointInRoom)
                                {
                                    lowestRoomUniqueid = r.UniqueId;
                                }
                                if(highestPount)
                                {
                                    highestRoomUniqueid = r.UniqueId;
                                }

                                Category stairsCategory = e.Category;
                                IElementInfo stairsInfo = null;
                                string stairsTypeName = string.Empty;

                                if(e.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(stairsTypeName))
                                    stairsTypeName = e.Document.GetElement(e.GetTypeId()).Name;

                                if(stairsCategory != null)
                                {
                                    stairsInfo = new IElementInfoImplementer(e.Name,
                                        stairsTypeName, e.UniqueId,
                                        e.Category.Id.IntegerValue,
                                        e.Category.Name, highestRoomUniqueid, lowestRoomUniqueid);
                                }
                                else // the Elements do not have a category, which means we should ignore categoryId and categoryName properties.
                                {
                                    stairsInfo = new IElementInfoImplementer(e.Name, stairsTypeName, e.UniqueId, highestRoomUniqueid, lowestRoomUniqueid);
                                }

                                if(!roomStairs.ContainsKey(roomId))
                                {
                                    roomStairs.Add(roomId, new List<IElementInfo>());
                                }

                                roomStairs[roomId].Add(stairsInfo);
                                addedStairsUniqueId.Add(s.UniqueId);
                            }
                        }
                    }
                }
            }

            return roomStairs;
        }

        #endregion

        #region Curtains

        /// <summary>
        /// Retrieve a list of information from curtain families that are associated with the provided rooms and where the space below the stairs.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="rooms">The rooms from which to retrieve the curtains (adjacent boundaries).</param>
        /// <param name="retrieveCurtainWalls">Should retrieve the curtain walls information?</param>
        /// <param name="retrieveCurtainMullions">Should retrieve the curtain mullions information?</param>
        /// <param name="retrieveCurtainPanels">Should retrieve the curtain panels information?</param>
        /// <param name="progressPresenter"></param>
        /// <param name="localization"></param>
        /// <returns>Returns a list of <see cref="IElementInfo"/> with family instances families.</returns>
        public static Dictionary<string, List<IElementInfo>> GetAdjacentCurtains(
            Document document,
            List<SpatialElement> rooms,
            bool retrieveCurtainWalls,
            bool retrieveCurtainMullions,
            bool retrieveCurtainPanels, 
            IProgressPresenter progressPresenter = null, 
            ILocalization localization = null)
        {
            var roomCurtainsElementInfo = new Dictionary<string, List<IElementInfo>>(rooms.Count);

            SpatialElementsBoundaryAdjacency boundaries = GetAdjacentBoundaries(document, rooms, progressPresenter, localization);

            var addedCurtainWallsIds = new List<ElementId>();
            var addedCurtainPanelsIds = new List<ElementId>();
            var addedCurtainMullionsIds = new List<ElementId>();

            foreach(string u in rooms.Select(r => r.UniqueId))
            {
                List<ElementId> adjacentCurtainWalls = boundaries.SpatialElementAdjacentsBoundaryInfoMap[u].AdjacentCurtainWalls;

                foreach(ElementId wallId in adjacentCurtainWalls)
                {
                    if(!addedCurtainWallsIds.Contains(wallId))
                    {
                        addedCurtainWallsIds.Add(wallId);
                        Element adjacentCurtainWall = document.GetElement(wallId);
                        Wall wall = adjacentCurtainWall as Wall;

                        if(wall != null && wall.CurtainGrid != null)
                        {
                            var wallInfo = GetElementInfo(adjacentCurtainWall);

                            if(!roomCurtainsElementInfo.ContainsKey(u))
                            {
                                roomCurtainsElementInfo.Add(u, new List<IElementInfo>());
                            }

                            // Retrieving curtain walls ...
                            if(retrieveCurtainWalls)
                            {
                                roomCurtainsElementInfo[u].Add(wallInfo);
                            }

                            // Retrieving curtain panels ...
                            if(retrieveCurtainPanels)
                            {
                                foreach(ElementId panelId in wall.CurtainGrid.GetPanelIds())
                                {
                                    if(!addedCurtainPanelsIds.Contains(panelId))
                                    {
                                        addedCurtainPanelsIds.Add(panelId);
                                        var panel = document.GetElement(panelId);

                                        wallInfo = GetElementInfo(panel);
                                        roomCurtainsElementInfo[u].Add(wallInfo);
                                    }
                                }
                            }

                            // Retrieving curtain mullions ...
                            if(retrieveCurtainMullions)
                            {
                                foreach(ElementId mullionId in wall.CurtainGrid.GetMullionIds())
                                {
                                    if(!addedCurtainMullionsIds.Contains(mullionId))
                                    {
                                        addedCurtainMullionsIds.Add(mullionId);
                                        var mullion = document.GetElement(mullionId);

                                        wallInfo = GetElementInfo(mullion);
                                        roomCurtainsElementInfo[u].Add(wallInfo);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return roomCurtainsElementInfo;
        }

        public static IElementInfo GetElementInfo(Element element)
        {
            Category elementCategory = element.Category;
            IElementInfo elementInfo = null;
            string elementTypeName = string.Empty;
            string fromRoom = string.Empty;
            string toRoom = string.Empty;

            // Get the type name using the family type if is not a family instance.
            if(element.GetTypeId() != ElementId.InvalidElementId && string.IsNullOrWhiteSpace(elementTypeName))
                elementTypeName = element.Document.GetElement(element.GetTypeId()).Name;

            // the Elements has a category
            if(elementCategory != null)
            {
                elementInfo = new IElementInfoImplementer(
                    element.Name,
                    elementTypeName,
                    element.UniqueId,
                    element.Category.Id.IntegerValue,
                    element.Category.Name,
                    toRoom, fromRoom);
            }
            else // the Elements do not have a category, which means we should ignore categoryId and categoryName properties.
            {
                elementInfo = new IElementInfoImplementer(element.Name, elementTypeName, element.UniqueId, toRoom, fromRoom);
            }

            return elementInfo;
        }

        #endregion

        #region Boundaries 

        internal static void RunEnsureVolumeComputation(Action action, Document document)
        {
            bool readonlyDocument = document.IsReadOnly;
            bool isModifiableDocument = document.IsModifiable;
            bool resetVolumeComputation = false;

            try
            {
                AssocHandler.BIMChangeHandler.Enabled = false;
                AreaVolumeSettings areaVolumeSettings = AreaVolumeSettings.GetAreaVolumeSettings(document);
                if(!readonlyDocument && !areaVolumeSettings.ComputeVolumes)
                {
                    SetVolumeComputation(document, true, !isModifiableDocument);
                    resetVolumeComputation = true;
                }

                action.Invoke();
            }
            finally
            {
                if(resetVolumeComputation)
                {
                    SetVolumeComputation(document, false, !isModifiableDocument);
                }
                AssocHandler.BIMChangeHandler.Enabled = true;
            }
        }

        private static void SetVolumeComputation(Document document, bool computeVolume, bool startTransaction)
        {
            System.Action action = () =>
            {
                AreaVolumeSettings areaVolumeSettings = AreaVolumeSettings.GetAreaVolumeSettings(document);
                areaVolumeSettings.ComputeVolumes = computeVolume;
            };

            if(startTransaction)
            {
                using(var tx = new Transaction(document))
                {
                    tx.Start("Reset volume computation settings");
                    action.Invoke();
                    tx.Commit();
                }
            }
            else
            {
                action.Invoke();
            }
        }

        public static SpatialElementsBoundaryAdjacency GetAdjacentBoundaries(
            Document document,
            List<SpatialElement> spatialElements,
            IProgressPresenter progressPresenter = null,
            ILocalization localization = null)
        {
            var roomBoundaryAdjacencyInfos = new SpatialElementsBoundaryAdjacency();
            var roomAdjacentsBoundaryInfoMap = new Dictionary<string, SpatialElementAdjacentsBoundaryInfo>(spatialElements.Count);
            roomBoundaryAdjacencyInfos.SpatialElementAdjacentsBoundaryInfoMap = roomAdjacentsBoundaryInfoMap;

            ElementFilter roofFilter = new LogicalOrFilter(new ElementCategoryFilter(BuiltInCategory.OST_Roofs),
                new ElementCategoryFilter(BuiltInCategory.OST_RoofSoffit));

            var ceilingFilter = new ElementCategoryFilter(BuiltInCategory.OST_Ceilings);
            var floorFilter = new ElementCategoryFilter(BuiltInCategory.OST_Floors);
            var wallFilter = new ElementCategoryFilter(BuiltInCategory.OST_Walls);
            var columnsFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
            var roomFilter = new ElementCategoryFilter(BuiltInCategory.OST_Windows);

            var opt = new Options { ComputeReferences = false };

            double steps = spatialElements.Count;
            double weight = 1 / steps;
            double progressPercentage = 0;

            if(progressPresenter != null && localization != null)
            {
                progressPresenter.ProgressMessage = localization.Localize("Calculating_adjacent_boundaries");
                progressPresenter.ProgressValue = progressPercentage;
            }

            // Makes sure that the cache is instantiated for the current document.
            if(!Cache.ContainsKey(document))
            {
                Cache[document] = new CachedData(document);
            }

            if(Cache[document].UncachedSpatialElements().Any())
            {
                Cache[document].CacheAllUncachedSpatialElements();
            }

            // for each room get the underlying floor (copy), the adjacent outdoor walls, the adjacent indoor spaces, the adjacent ceiling
            foreach(SpatialElement se in spatialElements)
            {
                try
                {
                    progressPercentage += weight;

                    var anSe = new SpatialElementAdjacentsBoundaryInfo(se);
                    roomBoundaryAdjacencyInfos.AddSpatialElementAdjacentsBoundaryInfo(anSe);
                    roomAdjacentsBoundaryInfoMap.Add(se.UniqueId, anSe);

                    if(!Cache[document].SpatialElementsCachedCalculations.ContainsKey(se.Id))
                    {
                        continue;
                    }

                    SpatialElementGeometryResults seResult = Cache[document].SpatialElementsCachedCalculations[se.Id];
                    var subFaceWalls = new List<Wall>();
                    var ukownSideMapfaces = new Dictionary<BoundaryFaceInfo, Face>();

                    foreach(Face roomFace in seResult.GetGeometry().Faces)
                    {
                        foreach(SpatialElementBoundarySubface bio in seResult.GetBoundaryFaceInfo(roomFace))
                        {
                            LinkElementId sElementId = bio.SpatialBoundaryElement;
                            ElementId hostElementId = sElementId.HostElementId;

                            if(hostElementId == ElementId.InvalidElementId)
                            {
                                // Side faces let us know we need to run the calculation,
                                // to see which are adjacent on the side to the space
                                // and which are on the bottom.
                                if(bio.SubfaceType == Autodesk.Revit.DB.SubfaceType.Side)
                                {
                                    BoundaryFaceInfo boundaryFaceInfo = bio.GetSubface().GetBoundaryFaceInfo();
                                    anSe.AdjacentUknownSideFaces.Add(boundaryFaceInfo);
                                    ukownSideMapfaces.Add(boundaryFaceInfo, bio.GetSubface());
                                }

                                // If the subface type is top it means it is a standalone geometry boundary 
                                // with no host element.
                                if(bio.SubfaceType == Autodesk.Revit.DB.SubfaceType.Top)
                                {
                                    BoundaryFaceInfo boundaryFaceInfo = bio.GetSubface().GetBoundaryFaceInfo();
                                    anSe.AdjacentUknownTopFaces.Add(boundaryFaceInfo);
                                    break;
                                }

                                // Fill in the information for the bottom faces.
                                if(bio.SubfaceType == Autodesk.Revit.DB.SubfaceType.Bottom)
                                {
                                    BoundaryFaceInfo boundaryFaceInfo = bio.GetSubface().GetBoundaryFaceInfo();
                                    anSe.AdjacentUknownBottomFaces.Add(boundaryFaceInfo);
                                }

                                break;
                            }

                            if(roofFilter.PassesFilter(document, hostElementId))
                            {
                                anSe.AdjacentRoofs.Add(hostElementId);

                                if(!anSe.AdjacentRoofFaces.ContainsKey(hostElementId))
                                {
                                    anSe.AdjacentRoofFaces.Add(hostElementId, new List<BoundaryFaceInfo>());
                                }

                                BoundaryFaceInfo boundaryFaceInfo = bio.GetSubface().GetBoundaryFaceInfo();
                                anSe.AdjacentRoofFaces[hostElementId].Add(boundaryFaceInfo);
                                break;
                            }

                            if(columnsFilter.PassesFilter(document, hostElementId))
                            {
                                if(anSe.AdjacentColumns.Contains(hostElementId))
                                {
                                    break;
                                }

                                anSe.AdjacentColumns.Add(hostElementId);
                                break;
                            }

                            // Since is a wall get all inserts and override InternalWindows
                            if(wallFilter.PassesFilter(document, hostElementId))
                            {
                                anSe.AdjacentWalls.Add(hostElementId);

                                if(!anSe.AdjacentWallFaces.ContainsKey(hostElementId))
                                {
                                    anSe.AdjacentWallFaces.Add(hostElementId, new List<BoundaryFaceInfo>());
                                }

                                BoundaryFaceInfo boundaryFaceInfo = bio.GetSubface().GetBoundaryFaceInfo();
                                anSe.AdjacentWallFaces[hostElementId].Add(boundaryFaceInfo);

                                var wall = document.GetElement(hostElementId) as Wall;

                                if(wall == null)
                                {
                                    break;
                                }

                                LocationCurve locationCurve = wall.Location as LocationCurve;
                                if(locationCurve != null)
                                {
                                    ElementArray joinedElementsAtCurveBegin = locationCurve.get_ElementsAtJoin(0);
                                    ElementArray joinedElementsAtCurveEnd = locationCurve.get_ElementsAtJoin(1);

                                    foreach(Element joinedElement in joinedElementsAtCurveBegin)
                                    {
                                        if(joinedElement is Wall && !anSe.AdjacentWalls.Contains(joinedElement.Id))
                                        {
                                            anSe.AdjacentWalls.Add(joinedElement.Id);
                                            subFaceWalls.Add(joinedElement as Wall);
                                        }
                                    }

                                    foreach(Element joinedElement in joinedElementsAtCurveEnd)
                                    {
                                        if(joinedElement is Wall && !anSe.AdjacentWalls.Contains(joinedElement.Id))
                                        {
                                            anSe.AdjacentWalls.Add(joinedElement.Id);
                                            subFaceWalls.Add(joinedElement as Wall);
                                        }
                                    }
                                }

                                if(wall.CurtainGrid != null)
                                {
                                    anSe.AdjacentCurtainWalls.Add(hostElementId);
                                }

                                IList<ElementId> inserts = wall.FindInserts(true, false, false, false);
                                foreach(ElementId cwInsertId in inserts)
                                {
                                    if(roomFilter.PassesFilter(document.GetElement(cwInsertId)))
                                    {
                                        anSe.AdjacentWindows.Add(cwInsertId);
                                    }
                                }

                                break;
                            }

                            if(ceilingFilter.PassesFilter(document, hostElementId))
                            {
                                anSe.AdjacentCeilings.Add(hostElementId);

                                if(!anSe.AdjacentCeilingFaces.ContainsKey(hostElementId))
                                {
                                    anSe.AdjacentCeilingFaces.Add(hostElementId, new List<BoundaryFaceInfo>());
                                }

                                BoundaryFaceInfo boundaryFaceInfo = bio.GetSpatialElementFace().GetBoundaryFaceInfo();
                                anSe.AdjacentCeilingFaces[hostElementId].Add(boundaryFaceInfo);
                                break;
                            }

                            if(floorFilter.PassesFilter(document, hostElementId))
                            {
                                anSe.AdjacentFloors.Add(hostElementId);

                                if(!anSe.AdjacentFloorFaces.ContainsKey(hostElementId))
                                {
                                    anSe.AdjacentFloorFaces.Add(hostElementId, new List<BoundaryFaceInfo>());
                                }

                                BoundaryFaceInfo boundaryFaceInfo = bio.GetSpatialElementFace().GetBoundaryFaceInfo();
                                anSe.AdjacentFloorFaces[hostElementId].Add(boundaryFaceInfo);
                                break;
                            }

                            var element = document.GetElement(hostElementId);
                        }
                    }

                    if(anSe.AdjacentUknownSideFaces.Any())
                    {
                        // PART I - Move faces from unknown side faces to AdjacentWallFaces.
                        try
                        {
                            var removables = new List<BoundaryFaceInfo>();
                            foreach(BoundaryFaceInfo unknownsideface in anSe.AdjacentUknownSideFaces)
                            {
                                foreach(Wall adjacentWall in subFaceWalls)
                                {
                                    GeometryElement geomElement = adjacentWall.get_Geometry(opt);
                                    var possibleUnknownSideFaces = new List<Face>();
                                    bool found = false;
                                    foreach(Solid possibleWallSolid in geomElement)
                                    {
                                        if(found)
                                            break;

                                        foreach(Face face in possibleWallSolid.Faces)
                                        {
                                            if(found)
                                                break;
                                            Face unknowSideMappedFace = ukownSideMapfaces[unknownsideface];
                                            var param = unknowSideMappedFace.GetCentre();
                                            var midpoint = unknowSideMappedFace.Evaluate(param);
                                            var exturdedNormal = unknowSideMappedFace.ComputeNormal(param).Normalize().Multiply(0.08);
                                            Line exturdedNormalLine = Line.CreateBound(midpoint - exturdedNormal, midpoint + exturdedNormal);

                                            // If face intersects the line we know this face it part of the wall.
                                            if(face.Intersect(exturdedNormalLine) != SetComparisonResult.Disjoint)
                                            {
                                                if(!anSe.AdjacentWallFaces.ContainsKey(adjacentWall.Id))
                                                {
                                                    anSe.AdjacentWallFaces.Add(adjacentWall.Id, new List<BoundaryFaceInfo>());
                                                }
                                                anSe.AdjacentWallFaces[adjacentWall.Id].Add(unknownsideface);
                                                removables.Add(unknownsideface);
                                                found = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            foreach(BoundaryFaceInfo removable in removables)
                            {
                                // Remove face from list.
                                anSe.AdjacentUknownSideFaces.Remove(removable);
                            }
                        }
                        catch(Exception)
                        {
                        }
                    }

                    // No floor was found among the boundaries, look for the floors below the spatial element
                    // and associate the faces of the spatial element that lie on their top faces.
                    if(!anSe.AdjacentFloors.Any())
                    {
                        anSe.AdjacentFloors.AddRange(FindFloors(document, se, SpatialElementBoundaryOption));

                        GeometryElement spatialElementGeometry = se.get_Geometry(opt);
                        var spaceFaces = new List<Face>();
                        foreach(Solid spatialElementSolid in spatialElementGeometry)
                        {
                            foreach(Face spaceFace in spatialElementSolid.Faces)
                            {
                                spaceFaces.Add(spaceFace);
                            }
                        }

                        foreach(ElementId id in anSe.AdjacentFloors)
                        {
                            var floor = document.GetElement(id) as HostObject;
                            IList<Reference> topFacesReferences = HostObjectUtils.GetTopFaces(floor);

                            foreach(Reference topFacesReference in topFacesReferences)
                            {
                                // Project the midpoint of the floor's top face to both sides
                                // and check which faces of the spatial element it intersects.
                                var referenceFace = floor.GetGeometryObjectFromReference(topFacesReference) as Face;

                                XYZ midPoint = referenceFace.Evaluate(referenceFace.GetCentre());
                                var extrudedNormalLine =
                                    Line.CreateBound(new XYZ(midPoint.X, midPoint.Y, midPoint.Z - 0.08),
                                        new XYZ(midPoint.X, midPoint.Y, midPoint.Z + 0.04));

                                foreach(Face o in spaceFaces)
                                {
                                    if(o.Intersect(extrudedNormalLine) != SetComparisonResult.Disjoint)
                                    {
                                        if(!anSe.AdjacentFloorFaces.ContainsKey(id))
                                        {
                                            anSe.AdjacentFloorFaces.Add(id, new List<BoundaryFaceInfo>());
                                        }
                                        BoundaryFaceInfo boundaryFaceInfo = o.GetBoundaryFaceInfo();
                                        anSe.AdjacentFloorFaces[id].Add(boundaryFaceInfo);
                                    }
                                }
                            }
                        }
                    }

                }
                catch(Exception e)
                {
                    if(LiveLinkForRevitUtils.AssocHandling.AssocHandler.Logger != null)
                        LiveLinkForRevitUtils.AssocHandling.AssocHandler.Logger.LogException(e);
                }

                if(progressPresenter != null)
                {
                    progressPresenter.ProgressValue = progressPercentage;
                }
            }
            return roomBoundaryAdjacencyInfos;
        }

        /// <summary>
        /// Extracts all floors associated with a specified spatial element.
        /// </summary>
        /// <param name="document">An in-memory representation of an Autodesk Revit project.</param>
        /// <param name="spatialElement">The calculated area.</param>
        /// <param name="spatialElementBoundaryOption">Options used to query an area's boundary.</param>
        /// <returns>A list <see cref="ElementId"/> with the floors.</returns>
        public static List<ElementId> FindFloors(
            Document document,
            SpatialElement spatialElement,
            SpatialElementBoundaryOptions spatialElementBoundaryOption)
        {
            var floors = new List<ElementId>();

            IList<IList<BoundarySegment>> roomSegments = spatialElement.GetBoundarySegments(spatialElementBoundaryOption);

            foreach(IList<BoundarySegment> segmentLoop in roomSegments)
            {
                // there is always at least one loop per space,
                // the outer wall loop.  others may possibly
                // correspond to inner islands.

                var curves = new List<Curve>();

                // convert loop of BoundarySegment into 
                // single closed Curve:

                foreach(BoundarySegment boundarySegment in segmentLoop)
                {
                    curves.Add(boundarySegment.GetCurve());
                }

                CurveLoop floorCurveLoop = CurveLoop.Create(curves);

                Solid solid = GeometryCreationUtilities.CreateExtrusionGeometry(
                    new List<CurveLoop> { floorCurveLoop },
                    -XYZ.BasisZ, 0.08);

                using(var fec = new FilteredElementCollector(document))
                {
                    fec.OfCategory(BuiltInCategory.OST_Floors);
                    fec.WhereElementIsNotElementType();
                    fec.WherePasses(new ElementIntersectsSolidFilter(solid));

                    floors.AddRange(fec.ToElementIds());
                }
            }

            return floors;
        }

        /// <summary>
        /// Creates a list of solids representing the extusions of the faces of the provided spatial element.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="spatialElement"></param>
        /// <param name="extrusionHeight"></param>
        /// <param name="sebc"> Specifies the default setting for defining boundaries for the unbounded spaces</param>
        /// <returns></returns>
        public static List<Solid> GetSpatialElementExtrusionSolids(Document document, SpatialElement spatialElement, double extrusionHeight,
            SpatialElementBoundaryLocation sebc)
        {
            var spatialElementBoundaryOption = new SpatialElementBoundaryOptions
            {
                StoreFreeBoundaryFaces = true,
                SpatialElementBoundaryLocation = sebc
            };

            var extrusionSolids = new List<Solid>();

            IList<IList<BoundarySegment>> roomSegments = spatialElement.GetBoundarySegments(spatialElementBoundaryOption);

            foreach(IList<BoundarySegment> roomSegment in roomSegments)
            {
                var curves = new List<Curve>();

                // convert loop of BoundarySegment into 
                // single closed Curve:

                foreach(BoundarySegment boundarySegment in roomSegment)
                {
                    curves.Add(boundarySegment.GetCurve());
                }
                CurveLoop spaceCurveLoop = CurveLoop.Create(curves);
                List<CurveLoop> spaceLoops = new List<CurveLoop>();
                spaceLoops.Add(spaceCurveLoop);

                Solid spatialElementSolid = GeometryCreationUtilities
                    .CreateExtrusionGeometry(spaceLoops, XYZ.BasisZ, extrusionHeight);

                extrusionSolids.Add(spatialElementSolid);
            }

            return extrusionSolids;
        }

        #endregion

        internal static List<SpatialElement> GetSpatialElements(Document doc)
        {
            return new FilteredElementCollector(doc)
                .OfClass(typeof(SpatialElement))
                .Cast<SpatialElement>()
                .Where(se => se.Location != null)
                .ToList();

            // No need to update the cache here, it will be update in the dirty check function:
            // GetAdjacentBoundaries(doc, list)
        }
        #endregion
    }
}
