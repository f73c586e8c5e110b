/*
 * Answers a UI layer's questions about one Revit document: what a given view shows, which
 * configurations, views and rooms exist, and which windows, stairs and curtain openings belong to
 * chosen rooms. The geometry and collection work is delegated to the SpatialElementUtils and
 * ViewUtils helpers. Configuration data is not held here but read and written through the static
 * AssocHandler, so every call acts on whatever AssocHandler.CurrentAssocHandlerId selects. Preview
 * views made by GetPreviewContent are remembered in previewControls until DeletePreview removes
 * them from the document. The instance owns the document it was built with, and Dispose disposes
 * that document.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>A implementer of the <see cref="IModelDataProvider"/> interface.</summary>
    public class IModelDataProviderImplementer : IModelDataProvider, IDisposable
    {
        /// <summary>The document that this class is using.</summary>
        private readonly Document document = null;

        /// <summary>Get the view contents for the passed in view.</summary>
        /// <param name="viewId">The view for which get its contents.</param>
        /// <returns>The view contents for the passed in <paramref name="viewId"/>.</returns>
        public IViewContents GetViewSettings(string viewId)
        {
            // A fresh ViewContents starts with empty lists, so callers get an empty but usable
            // result for an unknown id, an unsupported view type or a failure.
            IViewContents viewContents = new ViewContents();
            try
            {
                // The string overload of GetElement looks the element up by unique id; an id that
                // is missing or names a non-view element leaves view null, and the empty contents
                // are returned.
                View view = document.GetElement(viewId) as View;
                if (view != null)
                {
                    // Set explicitly here; only the category check at the end can turn it back on.
                    viewContents.MassIsVisible = false;
                    if (view.ViewType == ViewType.ThreeD)
                    {
                        View3D view3D = view as View3D;
                        List<SpatialElement> rooms;
                        // Without a usable eye position there is no point to locate rooms by, so
                        // the 3D branch goes on with an empty room list and still collects visible
                        // elements.
                        if(view3D.GetOrientation() != null && view3D.GetOrientation().EyePosition != null)
                        {
                            rooms = LiveLinkForRevitUtils.SpatialElementUtils.GetSpatialElementsByXYZ(view3D, view3D.GetOrientation().EyePosition, true);
                        }
                        else
                        {
                            rooms = new List<SpatialElement>();
                        }

                        // One entry per room, not per level: three rooms on the same level add
                        // that level id three times.
                        List<int> levelsIds = rooms.Select(se => se.LevelId.IntegerValue).ToList<int>();
                        List<string> roomIds = new List<string>(rooms.Select(se => se.UniqueId));
                        viewContents.Rooms.AddRange(roomIds);

                        // The dictionary maps each category id to the unique ids of that
                        // category's visible elements; the values are flattened into
                        // VisibleElements and the keys become CategoryIdsVisible.
                        Dictionary<int, List<string>> visibleElementsInView = LiveLinkForRevitUtils.ViewUtils.GetVisibleElementsInView(view, rooms);
                        viewContents.VisibleElements.AddRange(visibleElementsInView.SelectMany(veiv => veiv.Value));
                        viewContents.CategoryIdsVisible.AddRange(visibleElementsInView.Select(veiv => veiv.Key));

                        viewContents.Levels.AddRange(levelsIds);
                    }
                    // Not an else-if, but a view has one type, so at most one of the two branches
                    // runs; views of any other type only get the mass check below.
                    if (view.ViewType == ViewType.FloorPlan)
                    {
                        // GenLevel is null for a plan with no generating level, and then rooms,
                        // elements and levels all stay empty.
                        Level level = view.GenLevel;
                        if(level != null)
                        {
                            List<SpatialElement> rooms = LiveLinkForRevitUtils.SpatialElementUtils.GetSpatialElementsByLevel(view.Document, level, true);
                            List<string> roomIds = new List<string>(rooms.Select(se => se.UniqueId));
                            LiveLinkForRevitUtils.ViewUtils.GetVisibleElementsInView(view, rooms);

                            viewContents.Rooms.AddRange(roomIds);

                            // Same merge as the 3D branch, but the rooms come from the plan's
                            // level rather than from the eye position, and exactly one level id is
                            // added.
                            Dictionary<int, List<string>> visibleElementsInView = LiveLinkForRevitUtils.ViewUtils.GetVisibleElementsInView(view, rooms);
                            viewContents.VisibleElements.AddRange(visibleElementsInView.SelectMany(veiv => veiv.Value));
                            viewContents.CategoryIdsVisible.AddRange(visibleElementsInView.Select(veiv => veiv.Key));

                            // Add the level id
                            viewContents.Levels.Add(level.Id.IntegerValue);
                        }
                    }

                    // Check if the Mass category is visible.
                    Category category = view.Document.Settings.Categories.get_Item(BuiltInCategory.OST_Mass);
                    // Mass counts as visible if the view shows the Mass category, or if the
                    // document's temporary mass display override shows mass forms and floors even
                    // though the category is hidden in the view.
                    if (view.GetVisibility(category) ||
                        view.Document.MassDisplayTemporaryOverride == MassDisplayTemporaryOverrideType.ShowMassFormAndFloors)
                    {
                        viewContents.MassIsVisible = true;
                    }
                }
            }
            catch (System.Exception)
            {

            }

            // Any exception inside the try is discarded, so the result may hold whatever lists
            // were filled before the failure.
            return viewContents;
        }

        /// <summary>Get the configuration nodes connected to the matching document.</summary>
        /// <returns>the configuration nodes connected to the matching document.</returns>
        public System.Xml.Linq.XElement GetConfigurationNodes()
        {
            // With no XML yet for the current document, the default configuration is requested
            // before the XML is built; AssocHandler.CreateXmlAssocInformation logs exceptions
            // instead of throwing them.
            if (LiveLinkForRevitUtils.AssocHandling.AssocHandler.XMLAssocInformation == null)
            {
                GetDefaultConfigurationNode();
                LiveLinkForRevitUtils.AssocHandling.AssocHandler.CreateXmlAssocInformation();
            }
            // Returns null when the XML has no Configurations element.
            return LiveLinkForRevitUtils.AssocHandling.AssocHandler.XMLAssocInformation.Descendants("Configurations").FirstOrDefault();
        }

        /// <summary>Gets the current configurations.</summary>
        /// <returns>the current configurations.</returns>
        public Dictionary<string, IConfiguration> GetConfigurations()
        {
            Dictionary<string, IConfiguration> configurations = new Dictionary<string, IConfiguration>();
            System.Xml.Linq.XElement xmlConfigurationNodes = GetConfigurationNodes();
            // Needs a non-null Configurations element from GetConfigurationNodes; every
            // Configuration element below it is parsed, and Dictionary.Add throws if two share an
            // Id.
            foreach (System.Xml.Linq.XElement xe in xmlConfigurationNodes.Descendants(LiveLinkForRevitUtils.AssocHandling.Configuration.StringForConfiguration))
            {
                LiveLinkForRevitUtils.AssocHandling.Configuration tempConfiguration = new LiveLinkForRevitUtils.AssocHandling.Configuration(xe);
                configurations.Add(tempConfiguration.Id, tempConfiguration as IConfiguration);
            }
            return configurations;
        }

        /// <summary>Get the level views in the matching document.</summary>
        /// <returns>the selected level view.</returns>
        public List<Tuple<string, string>> GetLevelViews()
        {
            List<Tuple<string, string>> levelViews = new List<Tuple<string, string>>();
            // Each tuple is (unique id, view name), so the caller can show names and refer back to
            // views by id.
            List<View> views = LiveLinkForRevitUtils.ViewUtils.GetViews(document, ViewType.FloorPlan);
            foreach (View view in views)
            {
                levelViews.Add(new Tuple<string, string>(view.UniqueId, view.Name));
            }

            return levelViews;
        }

        /// <summary>Get the three dimensional views in the matching document.</summary>
        /// <returns>the three dimensional views.</returns>
        public List<Tuple<string, string>> GetThreeDimensionalViews()
        {
            List<Tuple<string, string>> threeDViews = new List<Tuple<string, string>>();
            List<View> views = LiveLinkForRevitUtils.ViewUtils.GetViews(document, ViewType.ThreeD);
            foreach (View view in views)
            {
                // 3D views that can't be printed are left out of the list.
                if (view.CanBePrinted)
                {
                    threeDViews.Add(new Tuple<string, string>(view.UniqueId, view.Name));
                }
            }

            return threeDViews;
        }

        /// <summary>The preview controls that are visible in the window.</summary>
        private readonly List<PreviewControl> previewControls = new List<PreviewControl>();

        /// <summary>Constructor that matches the <see cref="IModelDataProviderImplementer"/> interface to the document.</summary>
        /// <param name="document">The document that this <see cref="IModelDataProviderImplementer"/> should correspond to.</param>
        public IModelDataProviderImplementer(Document document)
        {
            // The document is kept for the life of this instance and disposed by Dispose.
            this.document = document;
        }
        
        /// <summary>Add the preview control from the document.</summary>
        /// <returns>The preview control.</returns>
        System.Windows.UIElement IModelDataProvider.GetPreviewContent(IConfigurationSettings configurationSettings)
        {
            // GetRandomFileName returns a random short name, so each preview asks for a view under
            // a name unlikely to clash with existing ones.
            string viewName = System.IO.Path.GetRandomFileName();

            View view = LiveLinkForRevitUtils.ViewUtils.GetView(viewName, document, ViewDetailLevel.Medium);

            IConfigurationSettingsElementsCompiler compiler = new LiveLinkForRevitUtils.AssocHandling.ConfigurationSettingsElementsCompiler(document);
            // The compiler is passed by ref, so the configuration settings may replace it while
            // gathering the elements to synchronize against this document.
            configurationSettings.CompileElementsForSynchronization(ref compiler);
            // The view is prepared from the configuration settings before a control is built on
            // it.
            LiveLinkForRevitUtils.ViewUtils.CreateViewForPreview(document, view, configurationSettings);

            // When no view was obtained the caller gets null and nothing is tracked.
            if (view != null)
            {
                PreviewControl previewControl = new PreviewControl(document, view.Id);
                previewControls.Add(previewControl);
                return previewControl;
            }

            return null;
        }

        /// <summary>Deletes the previews control (&amp; corresponding views from document) that are visible in the window.</summary>
        public void DeletePreview()
        {
            foreach (PreviewControl previewControl in previewControls)
            {
                // Each view is deleted from the document before its control is disposed;
                // Document.Delete needs an open Revit transaction on the document when this runs.
                document.Delete(previewControl.ViewId);
                previewControl.Dispose();
            }
            // Clearing keeps a second call from trying to delete the same views again.
            previewControls.Clear();
        }

        /// <summary>
        /// Set the configuration nodes in the document
        /// </summary>
        /// <param name="tempConfigurations"></param>
        public void SetConfigurationNodes(System.Xml.Linq.XDocument tempConfigurations)
        {
            // Requires the current AssocHandler XML to exist and to contain a Configurations
            // element; everything below that element is replaced.
            System.Xml.Linq.XElement xmlConfigurationNodes = LiveLinkForRevitUtils.AssocHandling.AssocHandler.XMLAssocInformation.Descendants(LiveLinkForRevitUtils.AssocHandling.Configuration.StringForConfigurations).FirstOrDefault();

            // The removal of the nodes is the safest way to ensure that all configurations get replaced.
            xmlConfigurationNodes.RemoveNodes();
            // This query is lazy and is enumerated twice below, once to copy the elements into the
            // stored XML and once to rebuild the dictionary.
            System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> configNodes = tempConfigurations.Descendants(LiveLinkForRevitUtils.AssocHandling.Configuration.StringForConfiguration);
            // LINQ to XML copies an element that already has a parent, so the stored XML gets its
            // own copies and tempConfigurations is left unchanged.
            xmlConfigurationNodes.Add(configNodes);

            // The in-memory dictionary is rebuilt from the same Configuration elements so it
            // matches the XML just written; a duplicate Id makes Add throw after the XML has
            // already been replaced.
            LiveLinkForRevitUtils.AssocHandling.AssocHandler.Configurations.Clear();
            foreach (System.Xml.Linq.XElement xe in configNodes)
            {
                LiveLinkForRevitUtils.AssocHandling.Configuration tempConfiguration = new LiveLinkForRevitUtils.AssocHandling.Configuration(xe);
                LiveLinkForRevitUtils.AssocHandling.AssocHandler.Configurations.Add(tempConfiguration.Id, tempConfiguration);
            }
        }

        /// <summary>
        /// Disposing the provider also disposes the document it was constructed with, so it must
        /// not be disposed while that document is still in use.
        /// </summary>
        public void Dispose()
        {
            if(document != null)
                document.Dispose();
        }

        /// <summary>
        /// Returns the default configuration element of the settings AssocHandler currently
        /// selects.
        /// </summary>
        public System.Xml.Linq.XElement GetDefaultConfigurationNode()
        {
            System.Xml.Linq.XElement defaultConfig = null;
            defaultConfig = LiveLinkForRevitUtils.AssocHandling.AssocHandler.GetDefaultConfiguration();
            return defaultConfig;
        }

        public string GetDefaultConfigurationId()
        {
            // The default id comes from Configuration and does not depend on the document or its
            // settings.
            return LiveLinkForRevitUtils.AssocHandling.Configuration.DefaultConfigurationId;
        }

        public List<ISpatialElementItem> GetRooms()
        {
            List<ISpatialElementItem> roomList = new List<ISpatialElementItem>();

            FilteredElementCollector roomCollector = new FilteredElementCollector(document);
            // OfClass(SpatialElement) gathers every spatial element in the document, not only
            // rooms.
            roomCollector.OfClass(typeof(SpatialElement));

            Dictionary<string, Level> levels = new Dictionary<string, Autodesk.Revit.DB.Level>();
            foreach(Element room in roomCollector)
            {
                // An element whose level lookup gives no Level keeps empty level name and id
                // strings rather than being skipped.
                Level level = document.GetElement(room.LevelId) as Level;
                string levelName = string.Empty;
                string levelId = string.Empty;
                if(level != null)
                {
                    levelName = level.Name;
                    levelId = level.UniqueId;
                    if(!levels.ContainsKey(level.Name))
                    {
                        levels.Add(level.Name, level);
                    }
                }

                // Both the integer id and the unique id are passed, for the element and for its
                // level.
                SpatialElementItem spatialElementItem = new SpatialElementItem(room.Name, room.UniqueId, room.Id.IntegerValue, room.LevelId.IntegerValue,
                    levelName, levelId);
                roomList.Add(spatialElementItem);
            }

            return roomList;
        }

        /// <summary>
        /// Get all the elements that are related to the spatial elements.
        /// E.g. Openings(windows, doors etc) for rooms.
        /// </summary>
        /// <param name="roomIds"></param>
        /// <returns></returns>
        public Dictionary<string, List<IElementInfo>> GetElements(List<string> roomIds, IProgressPresenter progressPresenter, ILocalization localization)
        {
            List<SpatialElement> spatialElements = LiveLinkForRevitUtils.SpatialElementUtils.GetSpatialElementsByUniqueIds(document, roomIds, true);

            // Cast throws InvalidCastException if any of the found spatial elements is not a Room,
            // so roomIds must name rooms only.
            List<Room> rooms = spatialElements.Cast<Room>().ToList();

            List<ElementId> categories = new List<ElementId>();
            // Only the Windows category is searched for family instances contained in the rooms.
            categories.Add(document.Settings.Categories.get_Item(BuiltInCategory.OST_Windows).Id);

            Dictionary<string, List<IElementInfo>> returnInfo = LiveLinkForRevitUtils.SpatialElementUtils.GetFamilyInstancesContainedInRooms(document, rooms, categories,
                progressPresenter, localization);

            // Windows hosted in walls around the rooms come in a separate dictionary and are
            // appended under the same keys; nothing is deduplicated across the sources.
            Dictionary<string, List<IElementInfo>> wallWindowsInRooms = LiveLinkForRevitUtils.SpatialElementUtils.GetWindowsForRooms(document, rooms);
            foreach (KeyValuePair<string, List<IElementInfo>> windowKeyValuePair in wallWindowsInRooms)
            {
                foreach (IElementInfo windowId in windowKeyValuePair.Value)
                {
                    // A key is created only when a value is appended, so a source entry with an
                    // empty list adds no key to the result.
                    if(!returnInfo.ContainsKey(windowKeyValuePair.Key))
                    {
                        returnInfo.Add(windowKeyValuePair.Key, new List<IElementInfo>());
                    }
                    returnInfo[windowKeyValuePair.Key].Add(windowId);
                }
            }

            // Collect adjacent stairs.
            // Stairways includes stairs, floors and possibly walls.
            {
                // Adjacent stairways, which can include floors and walls as well as stairs, are
                // merged the same way.
                Dictionary<string, List<IElementInfo>> stairway = LiveLinkForRevitUtils.SpatialElementUtils.GetAdjacentStairs(document, rooms);
                foreach(KeyValuePair<string, List<IElementInfo>> keyValuePair in stairway)
                {
                    foreach(IElementInfo stairElement in keyValuePair.Value)
                    {
                        if (!returnInfo.ContainsKey(keyValuePair.Key))
                        {
                            returnInfo.Add(keyValuePair.Key, new List<IElementInfo>());
                        }
                        returnInfo[keyValuePair.Key].Add(stairElement);
                    }
                }
            }

            // Collect openings in the form of window curtains which are sub-curtains of normal curtains.
            {
                // Curtain results use the full spatial element list rather than the Room casts,
                // with the three flags set to true, false, false.
                Dictionary<string, List<IElementInfo>> curtainWindows = LiveLinkForRevitUtils.SpatialElementUtils.GetAdjacentCurtains(document, spatialElements,
                    true, false, false);

                foreach (KeyValuePair<string, List<IElementInfo>> windowKeyValuePair in curtainWindows)
                {
                    foreach (IElementInfo windowInfo in windowKeyValuePair.Value)
                    {
                        if (!returnInfo.ContainsKey(windowKeyValuePair.Key))
                        {
                            returnInfo.Add(windowKeyValuePair.Key, new List<IElementInfo>());
                        }
                        returnInfo[windowKeyValuePair.Key].Add(windowInfo);
                    }
                }
            }

            // The result holds only keys that got at least one element; an element reported by
            // more than one source appears once per source.
            return returnInfo;
        }

        /// <summary>
        /// Each read builds a new MassUtils on this document.
        /// </summary>
        public IMassUtils MassUtils { get { return new Utils.MassUtils(document); } }

        /// <summary>Contains the model data in a View.</summary>
        public class ViewContents : IViewContents
        {
            /// <summary>Get and set if the mass is visible.</summary>
            public bool MassIsVisible { get; set; }

            /// <summary>Get the CategoryIds of the id's.</summary>
            public List<int> CategoryIdsVisible { get { return categoryIdsVisible; } set { categoryIdsVisible = value; } }
            /// <summary>Contains the category ids.</summary>
            private List<int> categoryIdsVisible = new List<int>();

            /// <summary>Get the ids of the levels.</summary>
            public List<int> Levels { get { return levels; } set { levels = value; } }
            /// <summary>Contains the ids of the levels</summary>
            private List<int> levels = new List<int>();

            /// <summary>Contains the unique element id's.</summary>
            public List<string> VisibleElements { get { return visibleElements; } set { visibleElements = value; } }
            /// <summary>Contains the visible elements ids.</summary>
            private List<string> visibleElements = new List<string>();

            /// <summary>Contains the unique room id's.</summary>
            public List<string> Rooms { get { return rooms; } set { rooms = value; } }
            /// <summary>Contains the rooms ids.</summary>
            private List<string> rooms = new List<string>();
        }
    }
}
