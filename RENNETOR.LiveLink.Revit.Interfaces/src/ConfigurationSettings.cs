/*
 * ConfigurationSettings holds one set of synchronization choices: eight flags, a room extension
 * value, lists of selected elements, categories, rooms and levels, per-element detail levels, the
 * ids and categories that get selections, and the mass settings. The constructor is private, so
 * instances come from CreateDefaultSettings or CreateSettings, and CopySettings duplicates an
 * existing one. ToXml writes everything into one XML element, and FromXml reads that same layout
 * back into an existing instance, with lists stored as space-separated text.
 * CompileElementsForSynchronization passes the selections to a compiler object and keeps that
 * object in CompiledElements. The nested classes are the concrete mass settings used when
 * creating, copying and loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
// ReSharper disable PossibleMultipleEnumeration

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public class ConfigurationSettings: IConfigurationSettings
    {
        /// <summary>
        /// CreateDefaultSettings and CreateSettings call this constructor. It stores every argument
        /// as given, so the lists and the mass object are shared with the caller rather than
        /// copied. Callers must match the positional order, including selectedElements,
        /// selectedCategories, selectedRooms, selectedLevels.
        /// </summary>
        private ConfigurationSettings(RoomExtension wallExtension, 
            bool synchronizeElements,
            bool synchronizeRoomBoundingElements,
            bool synchronizeSurfacesForRoomBoundingElements, 
            bool synchronizeSurfaceOpenings,
            bool syncrhonizeRoomInteriorWalls,
            bool interiorWallsAsSurfaces,
            bool createBoundarySelections,
            bool createElementsSelections,
            List<string> selectedElements,
            List<int> selectedCategories,
            List<string> selectedRooms,
            List<int> selectedLevels,
            List<Tuple<string, DetailLevel>> selectedElementDetails,
            List<int> createCategorySelections,
            List<string> createElementSelections,
            IMassSynchronization massSynchronization)
        {
            // Assigning through the property replaces the instance that the field initializer
            // created.
            this.MassSynchronization = massSynchronization;
            this.SynchronizeElements = synchronizeElements;
            this.CreateElementSelections = createElementSelections;
            this.CreateCategorySelections = createCategorySelections;
            this.SelectedElementDetails = selectedElementDetails;
            this.SelectedLevels = selectedLevels;
            this.SelectedRooms = selectedRooms;
            this.SelectedCategories = selectedCategories;
            this.SelectedElements = selectedElements;
            this.CreateElementsSelections = createElementsSelections;
            this.CreateBoundarySelections = createBoundarySelections;
            this.SyncrhonizeRoomInteriorWalls = syncrhonizeRoomInteriorWalls;
            this.InteriorWallsAsSurfaces = interiorWallsAsSurfaces;
            this.SynchronizeSurfaceOpenings = synchronizeSurfaceOpenings;
            this.SynchronizeRoomBoundingElements = synchronizeRoomBoundingElements;
            this.SynchronizeSurfaceRoomBoundingElements = synchronizeSurfacesForRoomBoundingElements;
            this.RoomExtension = wallExtension;
        }

        /// <summary>
        /// Every list starts empty, and the mass settings get a fresh
        /// MassSynchronizationImplementer with no masses and all three flags false. Of the eight
        /// flags, synchronizing surfaces for room-bounding elements and interior walls as surfaces
        /// start false, and the other six start true. RoomExtension gets its type's default value.
        /// </summary>
        public static ConfigurationSettings CreateDefaultSettings()
        {
            var roomExtension = default(RoomExtension);
            IMassSynchronization massSynchronization = new MassSynchronizationImplementer();
            var synchronizeElements = true;
            var synchronizeRoomBoundingElements = true;
            var synchronizeSurfacesForRoomBoundingElements = false;
            var synchronizeSurfaceOpenings = true;
            var syncrhonizeRoomInteriorWalls = true;
            var interiorWallsAsSurfaces = false;
            var createBoundarySelections = true;
            var createElementsSelections = true;
            var createCategorySelections = new List<int>(); //synchronization target object selections by category id
            var createElementSelections = new List<string>(); //synchronization target object selections by id
            var selectedLevelIds = new List<int>();
            // This list is passed in the selectedElements position, so it becomes SelectedElements
            // whatever its local name says.
            var levelElementsSelections = new List<string>();
            var selectedDetailParameters = new List<Tuple<string, DetailLevel>>();
            var selectedElementCategories = new List<int>();
            var selectedRooms = new List<string>();
            return new ConfigurationSettings(roomExtension, synchronizeElements, synchronizeRoomBoundingElements, synchronizeSurfacesForRoomBoundingElements, synchronizeSurfaceOpenings, syncrhonizeRoomInteriorWalls, interiorWallsAsSurfaces, createBoundarySelections, createElementsSelections, levelElementsSelections, selectedElementCategories, selectedRooms, selectedLevelIds, selectedDetailParameters, createCategorySelections, createElementSelections, massSynchronization);
        }


        /// <summary>
        /// MemberwiseClone copies every field, so with shallowCopy true the copy shares all lists,
        /// the mass object and CompiledElements with the source, and changing one changes the
        /// other. Otherwise each list is replaced with a new list holding the same items, and the
        /// mass settings are rebuilt; the mass element objects and CompiledElements stay shared.
        /// For that deep path, settings, its lists and its MassElements must be non-null, or the
        /// call throws.
        /// </summary>
        public static ConfigurationSettings CopySettings(ConfigurationSettings settings, bool shallowCopy = false)
        {
            var copy = (ConfigurationSettings)settings.MemberwiseClone();

            if (shallowCopy) return copy;

            copy.CreateCategorySelections = new List<int>();
            copy.CreateCategorySelections.AddRange(settings.CreateCategorySelections);
            copy.CreateElementSelections = new List<string>();
            copy.CreateElementSelections.AddRange(settings.CreateElementSelections);
            // The Tuple items are shared references, but Tuple has no setters, so neither side can
            // alter an entry through the other.
            copy.SelectedElementDetails = new List<Tuple<string, DetailLevel>>();
            copy.SelectedElementDetails.AddRange(settings.SelectedElementDetails);

            copy.SelectedCategories = new List<int>();
            copy.SelectedCategories.AddRange(settings.SelectedCategories);
            copy.SelectedElements = new List<string>();
            copy.SelectedElements.AddRange(settings.SelectedElements);
            copy.SelectedLevels = new List<int>();
            copy.SelectedLevels.AddRange(settings.SelectedLevels);
            copy.SelectedRooms = new List<string>();
            copy.SelectedRooms.AddRange(settings.SelectedRooms);
            // The copy gets its own MassSynchronization object with the source's flags and masses.
            var massElements = new List<IMassElementForExport>();
            // Only references to the mass elements are copied, so edits to an element's ElementId,
            // UniqueId or CreateSelection show in both the source and the copy.
            massElements.AddRange(settings.MassSynchronization.MassElements);
            copy.MassSynchronization = new MassSynchronizationImplementer
            {
                Synchronize = settings.MassSynchronization.Synchronize,
                SynchronizeMassFloors = settings.MassSynchronization.SynchronizeMassFloors,
                CreateSelections = settings.MassSynchronization.CreateSelections,
                MassElements = massElements
            };

            return copy;
        }


        /// <summary>
        /// This is the public route to the private constructor, with the same parameter order.
        /// Nothing is copied or checked, so null lists or a null mass object are stored as given
        /// and make later calls such as ToXml throw.
        /// </summary>
        public static ConfigurationSettings CreateSettings(RoomExtension wallExtension,
            bool synchronizeElements,
            bool synchronizeRoomBoundingElements,
            bool synchronizeSurfacesForRoomBoundingElements,
            bool synchronizeSurfacesForOpenings,
            bool syncrhonizeRoomInteriorWalls,
            bool interiorWallsAsSurfaces,
            bool createBoundarySelections,
            bool createElementsSelections,
            List<string> selectedElements,
            List<int> selectedCategories,
            List<string> selectedRooms,
            List<int> selectedLevels,
            List<Tuple<string, DetailLevel>> selectedElementDetails,
            List<int> createSelectionCategories,
            List<string> createSelectionsForElements,
            IMassSynchronization massSynchronization)
        {
            IMassSynchronization massSettings = massSynchronization;

            return new ConfigurationSettings(
                wallExtension,
                synchronizeElements,
                synchronizeRoomBoundingElements,
                synchronizeSurfacesForRoomBoundingElements,
                synchronizeSurfacesForOpenings,
                syncrhonizeRoomInteriorWalls,
                interiorWallsAsSurfaces,
                createBoundarySelections,
                createElementsSelections,
                selectedElements,
                selectedCategories,
                selectedRooms,
                selectedLevels,
                selectedElementDetails,
                createSelectionCategories,
                createSelectionsForElements,
                massSettings);
        }

        public RoomExtension RoomExtension { get; private set; }

        /// <summary>
        /// Builds one ConfigurationSettings element whose child names FromXml looks up, so both
        /// methods must use the same names, including SyncrhonizeRoomInteriorWalls and
        /// SynchronizeSurfacesForRoomBoundingElements. Booleans are written as XML true or false,
        /// and enums by name.
        /// </summary>
        public XElement ToXml()
        {
            var selectedDetailNode = new XElement("SelectedElementDetails");
            // Each detail entry gets one Element child holding its ID and its DetailLevel name,
            // for example ID a1 with DetailLevel BoundingBox.
            foreach (var selected in SelectedElementDetails)
            {
                var elementNode = new XElement("Element",
                            new XElement("ID", selected.Item1),
                            new XElement("DetailLevel", selected.Item2.ToString())
                    );
                selectedDetailNode.Add(elementNode);
            }

            // Each list is folded into one string with a leading space. For example, [3, 7] goes
            // from "" to " 3" to " 3 7", and an empty list gives an empty element. Values must
            // contain no spaces, because FromXml splits on them.
            var settings = new XElement("ConfigurationSettings",
                new XElement("SynchronizeElements", this.SynchronizeElements),
                new XElement("CreateElementsSelections", this.CreateElementsSelections),
                new XElement("CreateBoundarySelections", this.CreateBoundarySelections),
                new XElement("SyncrhonizeRoomInteriorWalls", this.SyncrhonizeRoomInteriorWalls),
                new XElement("InteriorWallsAsSurfaces", this.InteriorWallsAsSurfaces),
                new XElement("SynchronizeSurfaceOpenings", this.SynchronizeSurfaceOpenings),
                new XElement("SynchronizeRoomBoundingElements", this.SynchronizeRoomBoundingElements),
                new XElement("SynchronizeSurfacesForRoomBoundingElements", this.SynchronizeSurfaceRoomBoundingElements),
                new XElement("RoomExtension", this.RoomExtension.ToString()),
                new XElement("CreateElementSelections", CreateElementSelections.Aggregate("", (values, next) => string.Format("{0} {1}", values, next))),
                new XElement("CreateCategorySelections", CreateCategorySelections.Aggregate("", (values, next) => string.Format("{0} {1}", values, next))),
                selectedDetailNode,
                new XElement("SelectedLevels", SelectedLevels.Aggregate("", (values, next) => string.Format("{0} {1}", values, next))),
                new XElement("SelectedRooms", SelectedRooms.Aggregate("", (values, next) => string.Format("{0} {1}", values, next))),
                new XElement("SelectedCategories", SelectedCategories.Aggregate("", (values, next) => string.Format("{0} {1}", values, next))),
                new XElement("SelectedElements", SelectedElements.Aggregate("", (values, next) => string.Format("{0} {1}", values, next)))
                );

            // Mass settings go in a Masses child with three flags and one Mass child per element,
            // added after all other settings.
            var massSettings = new XElement("Masses",
                    new XElement("Synchronize", MassSynchronization.Synchronize),
                    new XElement("SynchronizeMassFloors", MassSynchronization.SynchronizeMassFloors),
                    new XElement("CreateSelections", MassSynchronization.CreateSelections));
            foreach (var mass in this.MassSynchronization.MassElements)
            {
                massSettings.Add(new XElement("Mass", 
                    new XElement("ElementId", mass.ElementId),
                    new XElement("UniqueId", mass.UniqueId),
                    new XElement("CreateSelection", mass.CreateSelection)));
            }
            settings.Add(massSettings);
            return settings;
        }

        /// <summary>
        /// Reads the layout written by ToXml into this instance. Every top-level child except
        /// Masses must exist, since a missing one makes Element return null and .Value throw. Bad
        /// boolean, number or enum text throws, and a throw partway through leaves the fields read
        /// before it already changed. List values are appended without clearing, so loading into an
        /// instance that already holds selections keeps the old entries and can duplicate them.
        /// </summary>
        public void FromXml(XElement settingsNode)
        {
            SynchronizeElements = bool.Parse(settingsNode.Element("SynchronizeElements").Value);
            CreateElementsSelections = bool.Parse(settingsNode.Element("CreateElementsSelections").Value);
            CreateBoundarySelections = bool.Parse(settingsNode.Element("CreateBoundarySelections").Value);
            SyncrhonizeRoomInteriorWalls = bool.Parse(settingsNode.Element("SyncrhonizeRoomInteriorWalls").Value);
            InteriorWallsAsSurfaces = bool.Parse(settingsNode.Element("InteriorWallsAsSurfaces").Value);
            SynchronizeSurfaceOpenings = bool.Parse(settingsNode.Element("SynchronizeSurfaceOpenings").Value);
            SynchronizeRoomBoundingElements = bool.Parse(settingsNode.Element("SynchronizeRoomBoundingElements").Value);
            SynchronizeSurfaceRoomBoundingElements = bool.Parse(settingsNode.Element("SynchronizeSurfacesForRoomBoundingElements").Value);
            RoomExtension = (RoomExtension)Enum.Parse(typeof(RoomExtension), settingsNode.Element("RoomExtension").Value);
            
            // RemoveEmptyEntries drops the leading space that ToXml writes, so " 3 7" yields 3 and
            // 7, and an empty element yields nothing.
            var createElementSelections = settingsNode.Element("CreateElementSelections").Value;
            foreach (
                var selection in createElementSelections.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                CreateElementSelections.Add(selection);
            }

            var createCategorySelections = settingsNode.Element("CreateCategorySelections").Value;
            foreach (var selection in createCategorySelections.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                CreateCategorySelections.Add(int.Parse(selection));
            }

            // Each Element child needs both ID and DetailLevel children, and the level text must
            // be a DetailLevel name or Enum.Parse throws.
            foreach (var detailLevelElement in settingsNode.Element("SelectedElementDetails").Elements("Element"))
            {
                var elementId = detailLevelElement.Element("ID").Value;
                var detail = (DetailLevel)Enum.Parse(typeof(DetailLevel), detailLevelElement.Element("DetailLevel").Value);
                SelectedElementDetails.Add(new Tuple<string, DetailLevel>(elementId, detail));
            }

            var selLevels = settingsNode.Element("SelectedLevels").Value;
            foreach (
                var selection in selLevels.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                SelectedLevels.Add(int.Parse(selection));
            }

            var selectedRooms = settingsNode.Element("SelectedRooms").Value;
            foreach (
                var selection in selectedRooms.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                SelectedRooms.Add(selection);
            }

            var selCats = settingsNode.Element("SelectedCategories").Value;
            foreach (
                var selection in selCats.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                SelectedCategories.Add(int.Parse(selection));
            }

            var selElements = settingsNode.Element("SelectedElements").Value;
            foreach (
                var selection in selElements.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries))
            {
                SelectedElements.Add(selection);
            }

            // The mass settings are replaced outright rather than merged, so masses already on
            // this instance are dropped. If Masses is absent, the result has no masses and all
            // flags false.
            MassSynchronization = new MassSynchronizationImplementer();
            MassSynchronization.MassElements = new List<IMassElementForExport>();
            var massesNode = settingsNode.Element("Masses");
            if (massesNode != null)
            {
                // Each mass flag is optional and stays false when its element is absent.
                if (massesNode.Element("Synchronize") != null)
                    MassSynchronization.Synchronize = bool.Parse(massesNode.Element("Synchronize").Value);
                if (massesNode.Element("SynchronizeMassFloors") != null)
                    MassSynchronization.SynchronizeMassFloors =
                        bool.Parse(massesNode.Element("SynchronizeMassFloors").Value);
                if (massesNode.Element("CreateSelections") != null)
                    MassSynchronization.CreateSelections = bool.Parse(massesNode.Element("CreateSelections").Value);
                foreach (var massNode in massesNode.Elements("Mass"))
                {
                    // Each Mass child needs ElementId, UniqueId and CreateSelection children; the
                    // constructor parses them as int, string and bool.
                    MassSynchronization.MassElements.Add(new MassElementForExportImplementer(massNode.Element("ElementId").Value, massNode.Element("UniqueId").Value, massNode.Element("CreateSelection").Value));
                }
            }
        }

        /// <summary>
        /// Updates targeted construction element for synchronization based on selected rooms and/or elements.
        /// </summary>
        public void CompileElementsForSynchronization(ref IConfigurationSettingsElementsCompiler configurationSettingsElementsCompiler)
        {
            // Rooms are added only when both lists are non-null and non-empty; for example, two
            // rooms with no levels adds nothing.
            if (SelectedRooms != null && SelectedLevels != null && SelectedRooms.Count > 0 && SelectedLevels.Count > 0)
            {                
                configurationSettingsElementsCompiler.AddRooms(SelectedRooms, SelectedLevels);
            }

            // Elements need SynchronizeElements plus non-empty SelectedCategories and
            // SelectedElements. SelectedElementDetails and the two selection-target lists are
            // passed as they are, even when empty.
            if (SynchronizeElements && SelectedCategories != null && SelectedElements != null && SelectedCategories.Count > 0 &&
                SelectedElements.Count > 0)
            {
                configurationSettingsElementsCompiler.AddElements(SelectedElements, SelectedCategories, SelectedElementDetails, CreateElementSelections, CreateCategorySelections);                
            }
            // This is set on every call, whatever was added above, and by reference, so later
            // changes to this mass object are visible through the compiler.
            configurationSettingsElementsCompiler.MassSynchronization = this.MassSynchronization;
            // CompiledElements stays null until the first call reaches this line.
            CompiledElements = configurationSettingsElementsCompiler;
        }

        /// <summary>
        /// SynchronizeElements, InteriorWallsAsSurfaces, the two create-selection lists and
        /// MassSynchronization have public setters, as IConfigurationSettings requires. The rest
        /// are set only here, in CopySettings and in FromXml, though the returned lists can still
        /// be changed in place.
        /// </summary>
        public bool SynchronizeElements { get; set; }
        public bool SynchronizeRoomBoundingElements { get; private set; }
        public bool SynchronizeSurfaceRoomBoundingElements { get; private set; }
        public bool SynchronizeSurfaceOpenings { get; private set; }
        public bool SyncrhonizeRoomInteriorWalls { get; private set; }
        public bool InteriorWallsAsSurfaces { get; set; }
        public bool CreateBoundarySelections { get; private set; }
        public bool CreateElementsSelections { get; private set; }
        public List<string> SelectedElements { get; private set; }
        public List<int> SelectedCategories { get; private set; }
        public List<string> SelectedRooms { get; private set; }
        public List<int> SelectedLevels { get; private set; }
        public List<Tuple<string, DetailLevel>> SelectedElementDetails { get; private set; }
        public List<int> CreateCategorySelections { get; set; }
        public List<string> CreateElementSelections { get; set; }
        /// <summary>
        /// Null until CompileElementsForSynchronization runs, and CopySettings carries the same
        /// reference into copies.
        /// </summary>
        public IConfigurationSettingsElementsCompiler CompiledElements { get; private set; }


        public IMassSynchronization MassSynchronization { get => massSynchronization; set => massSynchronization = value; }

        /// <summary>
        /// Concrete mass settings used by CreateDefaultSettings, CopySettings and FromXml. It
        /// starts with an empty mass list and all flags false.
        /// </summary>
        public class MassSynchronizationImplementer : IMassSynchronization
        {
            public MassSynchronizationImplementer()
            {
                MassElements = new List<IMassElementForExport>();
            }
            public IList<IMassElementForExport> MassElements { get; set; }
            public bool Synchronize { get; set; }
            public bool CreateSelections { get; set; }
            public bool SynchronizeMassFloors { get; set; }
        }

        public class MassElementForExportImplementer : IMassElementForExport
        {
            /// <summary>
            /// Builds a mass entry from XML text. createSelection must parse as bool and elementId
            /// as int, or the constructor throws, and createSelection is checked first.
            /// </summary>
            public MassElementForExportImplementer(string elementId, string uniqueId, string createSelection)
            {
                CreateSelection = bool.Parse(createSelection);
                UniqueId = uniqueId;
                ElementId = int.Parse(elementId);
            }

            public int ElementId { get; set; }
            public string UniqueId { get; set; }
            public bool CreateSelection { get; set; }
        }


        /// <summary>
        /// Backing field for MassSynchronization. Its initializer runs before the constructor body,
        /// which then replaces it, and MemberwiseClone copies the reference.
        /// </summary>
        private IMassSynchronization massSynchronization = new MassSynchronizationImplementer();
    }
}
