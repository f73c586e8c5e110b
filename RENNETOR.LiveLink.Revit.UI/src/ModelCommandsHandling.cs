/*
 * Runs the synchronization-configurations dialog inside Revit and keeps a working copy of the
 * configuration XML while the user edits. DisplayConfigurations reads the configuration nodes from
 * the model data provider into an XDocument, fills the list view model from it, wires every list
 * command to a method here and shows the window modally over Revit. The first render loads rooms,
 * levels and categories with a progress bar, then fills in the default configuration and flags
 * empty configurations. Each command changes both the view-model list and the matching XML node,
 * found by Id. Only the OK command writes the XML back to the provider, so cancelling drops every
 * edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Interop;
using RENNETOR.LiveLink.Revit.Interfaces;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit.WPF.ViewModels;
using System.Windows.Threading;
using RENNETOR.LiveLink.Revit.WPF;
using System.Text.RegularExpressions;
using RENNETOR.LiveLink.Revit.Utils;
using Configuration = RENNETOR.LiveLink.Revit.WPF.ViewModels.Configuration;
using AssocConfiguration = LiveLinkForRevitUtils.AssocHandling.Configuration;

namespace RENNETOR.LiveLink.Revit.UI
{
    /// <summary>
    /// Holds the state of one dialog session: the windows, the view models, the loaded model data
    /// and the working XML copy.
    /// </summary>
    internal class ModelCommandsHandling
    {
        /// <summary>
        /// Native handle of the Revit main window, read once in the constructor and used as the
        /// owner of the configurations dialog.
        /// </summary>
        public nint RevitWindowHandle { get; private set; }

        /// <summary>
        /// Localization keys, not final text: they go through LocalizeAndCapitalizeAll before use
        /// as window titles.
        /// </summary>
        private const string configurationsWindowTitle = "Synchronization_Settings";
        private const string newFromViewWindowTitle = "Select_View";

        private Window configurationsWindow;
        private Window configurationSettingsWindow;
        public ILocalization Localization { get; private set; }
        private readonly ILogger logger;
        private Window newFromViewWindow;

        private ConfigurationsView configurationsView;
        private ConfigurationsViewModel configurationsViewModel;
        private ConfigurationSettingsViewModel configurationSettingsViewModel;
        
        /// <summary>
        /// Result of ShowDialog. It is true only when ApplyConfigurations sets DialogResult;
        /// closing the window any other way does not make it true.
        /// </summary>
        internal bool? configurationsDialogResult;
        /// <summary>
        /// Set once the model data has loaded. Together with the handler removing itself, it keeps
        /// the slow load from running on later ContentRendered events.
        /// </summary>
        private bool dataIsLoaded = false;
        /// <summary>
        /// Working copy of the configuration XML. Every command edits it, and it reaches the
        /// provider only through ApplyConfigurations.
        /// </summary>
        private XDocument tempConfigurations;
        public IViewUtils ViewUtils { get; set; }

        readonly IModelDataProvider modelDataProvider;
        /// <summary>
        /// Rooms, levels, categories and views built by LoadData. Creating and editing
        /// configurations read it, so it must load before those commands are usable.
        /// </summary>
        private ModelData modelData;

        public ModelCommandsHandling(IModelDataProvider modelDataProvider,
            ILocalization localization,
            IViewUtils viewUtils)
        {
            ViewUtils = viewUtils;
            Localization = localization;
            logger = localization.Logger;
            this.modelDataProvider = modelDataProvider;
            RevitWindowHandle = ViewUtils.GetRevitWindowHandle();
        }

        /// <summary>
        /// Reads the view model's checkbox value, so it needs DisplayConfigurations to have created
        /// the view model first.
        /// </summary>
        public bool SaveSettings
        {
            get
            {
                return configurationsViewModel.SaveSettings;
            }
        }

        /// <summary>
        /// Gathers rooms, groups them by level and builds the category table from the elements
        /// reported for those rooms. progressPresenter receives progress while the provider
        /// collects elements.
        /// </summary>
        public void LoadData(IProgressPresenter progressPresenter)
        {
            // Rooms are cast to SpatialElementItem because the grouping and naming below need its
            // Level, LevelName and LevelUniqueId members.
            List<SpatialElementItem> allRoomsElements = modelDataProvider.GetRooms().Cast<SpatialElementItem>().ToList();
            
            List<LevelInfo> levels = new List<LevelInfo>();
            // Each group holds at least one room, so reading Rooms[0] further down never meets an
            // empty list.
            foreach (var levelGroup in allRoomsElements
                .GroupBy(r => r.Level))
            {
                LevelInfo levelInfo = new LevelInfo();
                int itemKey = levelGroup.Key;
                levelInfo.LevelId = itemKey;

                levelInfo.Rooms = new(levelGroup.Select(r =>
                {
                    // Assigned inside the projection for each room, so the level keeps the
                    // LevelUniqueId of the last room projected. The new(...) collection forces the
                    // projection to run before Rooms[0] is read.
                    levelInfo.UniqueId = r.LevelUniqueId;
                    // The room number is the last space-separated token of the name. "Office 12"
                    // gives 12. "Lobby" fails TryParse, which sets num to 0. A blank name leaves
                    // no tokens, so num stays 1.
                    var roomNameParts = r.Name.Split(new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);
                    int num = 1;
                    if (roomNameParts.Length > 0)
                    {
                        int.TryParse(roomNameParts[roomNameParts.Length - 1], out num);
                    }
                    return new RoomInfo
                    {
                        Name = r.Name,
                        LevelId = itemKey,
                        LevelName = r.LevelName,
                        UniqueId = r.UniqueId,
                        RoomNumber = num
                    };
                }));
                levelInfo.Name = levelInfo.Rooms[0].LevelName;
                levels.Add(levelInfo);
            }
                

            Dictionary<int, CategoryInfo> categories = new Dictionary<int, CategoryInfo>();
            // Element lists are fetched for the unique ids of all rooms at once. The result is
            // keyed by string, and only the flattened values are used here.
            Dictionary<string, List<IElementInfo>> categoryElements = modelDataProvider.GetElements(allRoomsElements
                .Select(r => r.UniqueId)
                .ToList(), progressPresenter, Localization);
            // Builds one CategoryInfo per distinct CategoryId. If elements from the same category
            // carry different names, the name of the first element seen is kept.
            foreach (IElementInfo category in categoryElements.SelectMany(e => e.Value))
            {
                CategoryInfo category0 = null;
                if (categories.ContainsKey(category.CategoryId))
                {
                    category0 = categories[category.CategoryId];
                }
                else
                {
                    // New categories start unchecked, with no selections created. Default and new
                    // configurations select categories through their own settings instead.
                    category0 = new CategoryInfo
                    {
                        Name = category.CategoryName,
                        CategoryId = category.CategoryId,
                        Enabled = false,
                        CreateSelections = false
                    };
                    categories.Add(category0.CategoryId, category0);
                }
            }
            modelData = new ModelData(allRoomsElements, levels, categoryElements, categories);
            // The mass utilities and the 3D and level view lists are copied across so that the
            // settings and select-view dialogs can read everything from modelData.
            modelData.MassUtils = modelDataProvider.MassUtils;
            modelData.ThreeDimensionalViews = modelDataProvider.GetThreeDimensionalViews();
            modelData.LevelViews = modelDataProvider.GetLevelViews();
        }

        /// <summary>
        /// Builds and shows the modal configurations list. It returns only after the window closes,
        /// and leaves the outcome in configurationsDialogResult.
        /// </summary>
        public void DisplayConfigurations(bool saveSettingsValue)
        {
            XNode save = modelDataProvider.GetConfigurationNodes();
            // The provider's nodes are wrapped in a fresh document, so edits made in the dialog
            // stay out of the provider until OK.
            tempConfigurations = new XDocument(save);

            configurationsWindow = WindowsUtils.CreateRennetorGuiWindow(this.Localization.LocalizeAndCapitalizeAll(configurationsWindowTitle));
            configurationsWindow.ContentRendered += configurationsWindow_ContentRendered;
            configurationsViewModel = new ConfigurationsViewModel();
            configurationsViewModel.Localize(Localization);

            configurationsViewModel.SaveSettings = saveSettingsValue;


            XElement configurationsNode = tempConfigurations.Element(AssocConfiguration.StringForConfigurations);
            // Each configuration node needs Name, Id and Selected children. A Selected value other
            // than True or False (case-insensitive) makes bool.Parse throw.
            foreach (var configurationNode in configurationsNode.Elements(AssocConfiguration.StringForConfiguration))
            {
                configurationsViewModel.AddConfiguration(
                    configurationNode.Elements(AssocConfiguration.StringForName).FirstOrDefault().Value,
                    configurationNode.Elements(AssocConfiguration.StringForId).FirstOrDefault().Value,
                    bool.Parse(configurationNode.Elements(AssocConfiguration.StringForSelected).FirstOrDefault().Value));
            }


            // Commands stay disabled until the first render has loaded the model data, because
            // creating and editing configurations read modelData.
            configurationsViewModel.CanExecute = false;
            configurationsViewModel.OnEditConfiguration = EditConfiguration;
            configurationsViewModel.OnHelp = () => { HelpContents.OpenHelpDesk("livelinkrevit_synchronization_settings"); };
            configurationsViewModel.OnCancel = () => {configurationsWindow.Close();};
            configurationsViewModel.OnOk = ApplyConfigurations;
            configurationsViewModel.OnNewConfiguration = NewConfiguration;
            configurationsViewModel.OnNewConfigurationFromView = NewConfigurationFromView;
            configurationsViewModel.OnPreviewConfiguration = PreviewConfiguration;
            configurationsViewModel.OnDeleteConfiguration = DeleteConfiguration;
            configurationsViewModel.OnClearAllCommand = ClearAllConfigurations;
            configurationsViewModel.OnDuplicateConfiguration = DuplicateConfiguration;
            // Assigned on the type, not the instance, so the most recently opened dialog's handler
            // is the one called for name changes.
            ConfigurationsViewModel.OnConfigurationNameChangedAction = ConfigurationNameChanged;
            configurationsViewModel.OnConfigurationSetActive = ConfigurationSetActive;

            configurationsView = new ConfigurationsView(configurationsViewModel);
            configurationsWindow.Content = configurationsView;
            configurationsWindow.SizeToContent = SizeToContent.WidthAndHeight;
            // Shows dialog from existing Win32 window handle.
            WindowInteropHelper helper = new(configurationsWindow)
            {
                Owner = RevitWindowHandle
            };
            this.configurationsDialogResult = configurationsWindow.ShowDialog();
        }

        /// <summary>
        /// Gives the provider's default configuration sensible selections when its stored settings
        /// are empty. It runs after the data load because it reads modelData.
        /// </summary>
        public void UpdateDefaultConfiguration()
        {
            // Comparing against a missing or blank id simply finds no configuration, and then
            // nothing changes.
            string defaultConfigurationId = modelDataProvider.GetDefaultConfigurationId();
            // default configurations is empty the first time or when configurations are all deleted.

            var defaultConfiguration = configurationsViewModel.Configurations.Where(c => c.Id == defaultConfigurationId)
                .FirstOrDefault();
            if (defaultConfiguration != null)
            {
                // Settings are loaded from the XML only if the configuration has none yet. If the
                // XML has no settings node, defaults are used.
                UpdateConfigurationSettingsFromXml(defaultConfiguration);
                if (defaultConfiguration.ConfigurationSettings == null)
                {
                    defaultConfiguration.ConfigurationSettings = ConfigurationSettings.CreateDefaultSettings();
                }
                // No rooms and no levels means nothing spatial is chosen, so every loaded level is
                // selected. Example: levels with ids 5 and 9 and empty lists end up with
                // SelectedLevels [5, 9].
                if (defaultConfiguration.ConfigurationSettings.SelectedRooms != null &&
                     defaultConfiguration.ConfigurationSettings.SelectedRooms.ToArray().Count() == 0 &&
                    defaultConfiguration.ConfigurationSettings.SelectedLevels != null &&
                     defaultConfiguration.ConfigurationSettings.SelectedLevels.Count == 0)
                {
                    defaultConfiguration.ConfigurationSettings.SelectedLevels.AddRange(
                        modelData.Levels.Select(l => l.LevelId));
                }
                // With no individual elements chosen, every loaded category is selected and gets a
                // selection created for it.
                if (defaultConfiguration.ConfigurationSettings.SelectedElements != null &&
                     defaultConfiguration.ConfigurationSettings.SelectedElements.ToArray().Count() == 0)
                {
                    IEnumerable<int> selectedElements =modelData.Categories.Select(c => c.Key);
                    defaultConfiguration.ConfigurationSettings.SelectedCategories.AddRange(selectedElements);
                    defaultConfiguration.ConfigurationSettings.CreateCategorySelections.AddRange(selectedElements);
                }
            }

        }

        /// <summary>
        /// Recomputes the empty warning for every listed configuration; it runs once after the
        /// first data load.
        /// </summary>
        private void ValidateConfigurations()
        {
            foreach (Configuration conf in configurationsViewModel.Configurations)
            {
                ValidateConfiguration(conf);
            }
        }

        /// <summary>
        /// Marks a configuration as empty when its XML lists no selected rooms and mass
        /// synchronization is off. Both checks read tempConfigurations, so the XML must be updated
        /// before this runs.
        /// </summary>
        private void ValidateConfiguration(Configuration configuration)
        {
            if (configuration == null)
            {
                return;
            }
            // Either rooms or a mass is enough to make a configuration non-empty. Example: zero
            // rooms with Synchronize True gives no warning.
            if (GetSelectedRoomsCount(configuration) == 0 && !IsSynchronizingMassSelected(configuration))
            {
                configuration.IsEmpty = true;
                configuration.WarningText = $"{Localization.Localize("Warning")}: {Localization.Localize("Empty")}";
            }
            else
            {
                configuration.IsEmpty = false;
                configuration.WarningText = string.Empty;
            }
        }

        /// <summary>
        /// Loading waits until the window has rendered so the progress bar is on screen while the
        /// synchronous load runs.
        /// </summary>
        private void configurationsWindow_ContentRendered(object sender, System.EventArgs e)
        {
            if (!dataIsLoaded)
            {
                LaunchDataLoad();
                // The handler unsubscribes after the first load so later renders do nothing.
                configurationsWindow.ContentRendered -= configurationsWindow_ContentRendered;
                UpdateDefaultConfiguration();
                // The static room-count callback is set only now, after the XML and data are
                // ready.
                ConfigurationsViewModel.GetSelectedRoomsCount = GetSelectedRoomsCount;
                ValidateConfigurations();
                configurationsViewModel.CanExecute = true;
            }
        }
        /// <summary>
        /// Loads the model data on the UI thread and shows progress in the configurations view
        /// model, which acts as the progress presenter.
        /// </summary>
        private void LaunchDataLoad()
        {

            // Each progress update pumps the dispatcher so the bar repaints during the blocking
            // load.
            configurationsViewModel.OnProgressChange = () => { DoEvents(); };
            configurationsViewModel.ProgressVisibility = Visibility.Visible;
            configurationsViewModel.ProgressValue = 0;
            // Forces layout so the newly visible progress bar is measured before loading starts.
            configurationsWindow.UpdateLayout();
            LoadData(configurationsViewModel);
            dataIsLoaded = true;
            configurationsViewModel.ProgressValue = 1;
            configurationsViewModel.ProgressVisibility = Visibility.Hidden;

        }

        /// <summary>
        /// Lets WPF process its queued work, rendering included, from inside a long synchronous
        /// call. A nested dispatcher frame runs until the Render-priority callback queued here
        /// stops it.
        /// </summary>
        public void DoEvents()
        {
            configurationsView.UpdateLayout();
            DispatcherFrame frame = new ();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(ExitFrame), frame);
            // Blocks here, handling dispatcher messages, until ExitFrame clears Continue.
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Dispatcher callback that ends the nested frame pushed by DoEvents. It returns null
        /// because the callback type requires a return value.
        /// </summary>
        public object ExitFrame(object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }

        /// <summary>
        /// Creates a configuration with a fresh GUID id and the next free numbered name, and
        /// appends its XML node to the working document. The caller still has to add it to the
        /// view-model list.
        /// </summary>
        private Configuration CreateNewConfiguration(string namePrefix = null, ConfigurationSettings configurationSettings = null)
        {
            Configuration conf = new()
            {
                Id = Guid.NewGuid().ToString()
            };


            string suggestedNamePrefix = namePrefix ?? ("Configuration");
            // Matches names made of the prefix, a single whitespace character and digits.
            // Regex.Escape stops characters such as parentheses in a view name from acting as
            // regex syntax.
            string regexMatch = "^" + Regex.Escape(suggestedNamePrefix) + "\\s\\d*$";
            var namefits = configurationsViewModel.Configurations
                .Where(c => Regex.IsMatch(c.Name, regexMatch));
            int i = 1;
            if (namefits.Count() > 0)
            {
                // The new number is one more than the highest existing one, so gaps are not
                // reused. Example: "Configuration 1" and "Configuration 3" give "Configuration 4";
                // no matches give "Configuration 1".
                i = namefits.Select(c => int.Parse(c.Name.Replace(suggestedNamePrefix + " ", ""))).Max() + 1;
            }
            conf.Name = string.Format("{0} {1}", suggestedNamePrefix, i);

            // Without given settings, the new configuration starts with every loaded level and
            // category selected, and a selection is created for each category.
            if (configurationSettings == null)
            {
                configurationSettings = ConfigurationSettings.CreateDefaultSettings();
                List<int> categoryIds = modelData.Categories.Keys.ToList();
                configurationSettings.CreateCategorySelections.AddRange(categoryIds);
                configurationSettings.SelectedLevels.AddRange(modelData.Levels.Select(li => li.LevelId));
                configurationSettings.SelectedCategories.AddRange(categoryIds);
            }

            // The node starts unselected and gets default synchronization options. It is appended
            // under the root configurations element.
            var configurationNode = new XElement(
                AssocConfiguration.StringForConfiguration,
                new XElement(AssocConfiguration.StringForName, conf.Name),
                new XElement(AssocConfiguration.StringForId, conf.Id),
                new XElement(AssocConfiguration.StringForSelected, bool.FalseString),
                configurationSettings.ToXml(),
                SynchronizationOptions.GetDefaultSynchronizationOptions());
            tempConfigurations.Elements(AssocConfiguration.StringForConfigurations).FirstOrDefault().Add(configurationNode);

            conf.ConfigurationSettings = configurationSettings;
            return conf;
        }

        /// <summary>
        /// Adds a default configuration. If it is the only one in the list, it is made active.
        /// </summary>
        private void NewConfiguration()
        {
            Configuration configuration = CreateNewConfiguration();

            configurationsViewModel.AddConfiguration(configuration);
            if (configurationsViewModel.Configurations.Count == 1)
            {
                configurationsViewModel.Configurations[0].Active = true;
            }
            ValidateConfiguration(configuration);
        }

        /// <summary>
        /// Opens a modal view picker over the configurations dialog, listing the 3D and level views
        /// collected by LoadData.
        /// </summary>
        private void NewConfigurationFromView()
        {
            newFromViewWindow = WindowsUtils.CreateRennetorGuiWindow(this.Localization.LocalizeAndCapitalizeAll(newFromViewWindowTitle));
            newFromViewWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            SelectViewModel viewModel = new ();
            viewModel.Localize(Localization);
            // OK does nothing while no view is selected, and the picker stays open.
            viewModel.OnOk = () => { if (viewModel.SelectedView != null) CreateConfigurationFromView(viewModel.SelectedView.UniqueId, viewModel.SelectedView.Name); };
            viewModel.OnCancel = CancelConfigurationFromView;
            viewModel.AddViews(modelData.ThreeDimensionalViews, modelData.LevelViews);
            SelectView selectViewInstance = new (viewModel);
            newFromViewWindow.Content = selectViewInstance;
            newFromViewWindow.Owner = configurationsWindow;
            newFromViewWindow.ShowDialog();
        }

        /// <summary>
        /// Builds a configuration from what the chosen view shows: its levels, rooms, visible
        /// elements, visible categories and whether a mass is visible.
        /// </summary>
        private void CreateConfigurationFromView(string viewId, string viewName)
        {
            // The picker is closed first; the configuration is then built with the configurations
            // dialog back in front.
            newFromViewWindow.Close();
            IViewContents viewSettings = modelDataProvider.GetViewSettings(viewId);
            ConfigurationSettings configurationSettings = ConfigurationSettings.CreateDefaultSettings();
            configurationSettings.SelectedLevels.AddRange(viewSettings.Levels);
            configurationSettings.SelectedRooms.AddRange(viewSettings.Rooms);
            configurationSettings.SelectedElements.AddRange(viewSettings.VisibleElements);
            configurationSettings.SelectedCategories.AddRange(viewSettings.CategoryIdsVisible);
            configurationSettings.CreateCategorySelections.AddRange(viewSettings.CategoryIdsVisible);
            configurationSettings.MassSynchronization.Synchronize = viewSettings.MassIsVisible;
            // Naming follows CreateNewConfiguration. Example: a view "Level 1" gives "Level 1
            // Configuration 1", or the next number if that name exists.
            Configuration configuration = CreateNewConfiguration(viewName + " Configuration", configurationSettings);

            configurationsViewModel.AddConfiguration(configuration);
            if (configurationsViewModel.Configurations.Count == 1)
            {
                configurationsViewModel.Configurations[0].Active = true;
            }
            ValidateConfiguration(configuration);
        }

        private void CancelConfigurationFromView()
        {
            newFromViewWindow.Close();
        }

        /// <summary>
        /// Copies an edited name from the view model into the matching XML node so the name is kept
        /// on OK. A node or Name element that cannot be found is skipped.
        /// </summary>
        private void ConfigurationNameChanged(Configuration configuration)
        {
            var configurationNode = tempConfigurations.Descendants("Configuration").Where(
                c => c.Descendants("Id").FirstOrDefault().Value == configuration.Id).FirstOrDefault();
            if (configurationNode != null)
            {
                var nameNode = configurationNode.Elements(AssocConfiguration.StringForName)
                    .FirstOrDefault();
                if (nameNode != null)
                {
                    nameNode.Value = configuration.Name;
                }
            }
        }

        /// <summary>
        /// Sets Selected to True on the node whose Id matches and False on all the others. If no Id
        /// matches, every node ends up False.
        /// </summary>
        private void ConfigurationSetActive(Configuration activatedConfiguration)
        {
            foreach (XElement configurationNode in tempConfigurations.Descendants("Configuration"))
            {
                if (configurationNode.Element("Id").Value == activatedConfiguration.Id)
                {
                    configurationNode.Element("Selected").Value = bool.TrueString;
                }
                else
                {
                    configurationNode.Element("Selected").Value = bool.FalseString;
                }
            }
        }

        /// <summary>
        /// Reads the room count from the XML, where SelectedRooms is space-separated text. Example:
        /// "12 15 20" gives 3. A missing node gives 0, and a missing element throws, is logged and
        /// also gives 0.
        /// </summary>
        private int GetSelectedRoomsCount(Configuration configuration)
        {
            try
            {
                var configurationNode = tempConfigurations.Descendants("Configuration").Where(
                                   c => c.Element("Id").Value == configuration.Id).FirstOrDefault();
                if (configurationNode != null)
                {
                    return configurationNode.Element("ConfigurationSettings").Descendants("SelectedRooms").FirstOrDefault().Value
                        .Split(new[] { " " }, System.StringSplitOptions.RemoveEmptyEntries).Count();
                }
            }
            catch (System.Exception e)
            {
                if (logger != null)
                {
                    logger.LogException(e);
                }
            }
            return 0;
        }

        /// <summary>
        /// Reports whether the XML sets Masses/Synchronize to true. A missing node or Masses
        /// element gives false, and a malformed value is logged and treated as false.
        /// </summary>
        private bool IsSynchronizingMassSelected(Configuration configuration)
        {
            try
            {
                var configurationNode = tempConfigurations.Descendants("Configuration").Where(
                                   cn => cn.Element("Id").Value == configuration.Id).FirstOrDefault();
                if (configurationNode != null)
                {
                    var masses = configurationNode.Descendants("Masses").FirstOrDefault();
                    if (masses != null)
                    {
                        return bool.Parse(masses.Descendants("Synchronize").FirstOrDefault().Value);
                    }
                }

            }
            catch (System.Exception e)
            {
                if (logger != null)
                {
                    logger.LogException(e);
                }
            }
            return false;
        }

        /// <summary>
        /// Copies a configuration under a new id and a free name, and inserts it just after the
        /// original in both the XML and the list.
        /// </summary>
        private void DuplicateConfiguration(Configuration configuration)
        {
            // Loads the settings from the XML first so the copy has settings to copy and to
            // serialize.
            UpdateConfigurationSettingsFromXml(configuration);

            Configuration duplicate = new ()
            {
                Id = Guid.NewGuid().ToString()
            };
            int i = 1;
            string suggestedNamePrefix = configuration.Name + " Copy";
            // Names take the form "<name> Copy<n>", with no space before n, using the first n not
            // yet taken. Example: when "Config 1 Copy1" exists, the copy is "Config 1 Copy2".
            while (configurationsViewModel.Configurations.Where(c => c.Name == suggestedNamePrefix + i).Count()
                    > 0)
            {
                i++;
            }
            duplicate.Name = suggestedNamePrefix + i;
            if (configuration.ConfigurationSettings != null)
            {
                duplicate.ConfigurationSettings = ConfigurationSettings.CopySettings(configuration.ConfigurationSettings, false);
            }

            var configurationNode = tempConfigurations
                .Descendants("Configuration")
                .Where(c => c.Descendants("Id").FirstOrDefault().Value == configuration.Id)
                .FirstOrDefault();

            // The copy keeps the original's synchronization options and starts unselected. Placing
            // it right after the original keeps the XML order in step with the list order.
            configurationNode.AddAfterSelf(
                new XElement(
                    "Configuration",
                    new XElement("Name", duplicate.Name),
                    new XElement("Id", duplicate.Id),
                    new XElement("Selected", bool.FalseString),
                    duplicate.ConfigurationSettings.ToXml(),
                    configurationNode.Descendants("SynchronizationOptions").FirstOrDefault()));

            configurationsViewModel.AddConfiguration(duplicate, configurationsViewModel.Configurations.IndexOf(configuration) + 1);

            ValidateConfiguration(duplicate);
        }

        /// <summary>
        /// Empties the list and the XML root together so the two stay in step. The root element
        /// itself remains for later additions.
        /// </summary>
        private void ClearAllConfigurations()
        {
            configurationsViewModel.Configurations.Clear();
            tempConfigurations.Element(AssocConfiguration.StringForConfigurations).RemoveNodes();
        }

        /// <summary>
        /// Removes the configuration from the list and its node from the XML, matching on Id.
        /// </summary>
        private void DeleteConfiguration(Configuration configuration)
        {
            configurationsViewModel.Configurations.Remove(configuration);

            tempConfigurations
                .Descendants("Configuration")
                .Where(c => c.Descendants("Id").FirstOrDefault().Value == configuration.Id)
                .FirstOrDefault()
                .Remove();
        }

        /// <summary>
        /// Loads the settings from the XML if needed, then shows a preview of the saved settings
        /// over the configurations dialog.
        /// </summary>
        private void PreviewConfiguration(Configuration configuration)
        {
            UpdateConfigurationSettingsFromXml(configuration);
            PreviewConfigurationSettings(
                configuration.ConfigurationSettings,
                owner: configurationsWindow);
        }

        /// <summary>
        /// Shows the provider's preview of the given settings in a modal, resizable window. When
        /// the window closes, the provider is told to delete the preview.
        /// </summary>
        private void PreviewConfigurationSettings(ConfigurationSettings configurationSettings, Window owner)
        {
            Window previewWindow = WindowsUtils.CreateRennetorGuiWindow("Preview");
            previewWindow.Width = 500;
            previewWindow.Height = 500;
            previewWindow.ResizeMode = ResizeMode.CanResizeWithGrip;
            previewWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            previewWindow.Content = modelDataProvider.GetPreviewContent(configurationSettings);
            previewWindow.Closed += previewWindow_Closed;
            previewWindow.Owner = owner;
            previewWindow.ShowDialog();
        }

        private void previewWindow_Closed(object sender, System.EventArgs e)
        {
            modelDataProvider.DeletePreview();
        }

        /// <summary>
        /// Commits the session: the working XML goes to the provider, and the save-settings choice
        /// is stored in the user settings. Setting DialogResult to true is what makes
        /// configurationsDialogResult true.
        /// </summary>
        private void ApplyConfigurations()
        {
            modelDataProvider.SetConfigurationNodes(tempConfigurations);
            Properties.Settings.Default.SaveSynchronizationSettings = configurationsViewModel.SaveSettings;
            Properties.Settings.Default.Save();
            configurationsWindow.DialogResult = true;
            configurationsWindow.Close();
        }

        /// <summary>
        /// Fills in a configuration's settings from its XML node, starting from defaults, but only
        /// when the settings are still null. Settings already in memory are never reloaded, so they
        /// take precedence after the first load.
        /// </summary>
        private void UpdateConfigurationSettingsFromXml(Configuration configuration)
        {
            var configurationNode = tempConfigurations.Descendants("Configuration").Where(c => c.Descendants("Id").FirstOrDefault().Value == configuration.Id).FirstOrDefault();
            if (configuration.ConfigurationSettings == null)
            {
                ConfigurationSettings settings = ConfigurationSettings.CreateDefaultSettings();
                var settingsNode = configurationNode.Element("ConfigurationSettings");
                if (settingsNode != null)
                {
                    settings.FromXml(settingsNode);

                }
                configuration.ConfigurationSettings = settings;
            }
        }

        /// <summary>
        /// Opens the modal settings editor for one configuration. OK writes the edits into the
        /// working XML, and Cancel discards them.
        /// </summary>
        public void EditConfiguration(Configuration configuration)
        {
            UpdateConfigurationSettingsFromXml(configuration);

            configurationSettingsWindow =
                WindowsUtils.CreateRennetorGuiWindow(Localization.Localize("Settings") + ": " + configuration.Name);
            configurationSettingsViewModel = new ConfigurationSettingsViewModel();
            configurationSettingsViewModel.Localize(Localization);
            configurationSettingsViewModel.LoadData(modelData, configuration);

            configurationSettingsViewModel.OnOk = () => { ApplyConfigurationSettings(configuration); };
            configurationSettingsViewModel.OnCancel = CancelConfigurationSettings;
            configurationSettingsViewModel.OnHelp = () => { HelpContents.OpenHelpDesk("livelinkrevit_configuration_settings"); };
            // This preview uses the editor's current, uncommitted settings and is owned by the
            // settings window, unlike the list's preview, which reads the stored settings.
            configurationSettingsViewModel.OnPreviewConfiguration = (Configuration c) => { PreviewConfigurationSettings(configurationSettingsViewModel.GetSettings(), configurationSettingsWindow); };

            ConfigurationSettingsView instance = new (configurationSettingsViewModel);
            configurationSettingsWindow.Content = instance;
            configurationSettingsViewModel.CancelEditAction = instance.CancelEdit;
            configurationSettingsWindow.Owner = configurationsWindow;
            configurationSettingsWindow.ShowDialog();
        }

        /// <summary>
        /// Commits the editor's changes, serializes the configuration's settings into its XML node,
        /// closes the editor, then revalidates.
        /// </summary>
        private void ApplyConfigurationSettings(Configuration configuration)
        {
            // Runs before serialization so the XML written below reflects the committed edits.
            configurationSettingsViewModel.ApplyChanges();

            var configurationNode = tempConfigurations.Descendants("Configuration").Where(c => c.Descendants("Id").FirstOrDefault().Value == configuration.Id).FirstOrDefault();
            var settingsNode = configurationNode.Element("ConfigurationSettings");
            // An existing settings element has only its children replaced, so the element and its
            // place in the node stay. Without one, a new element is appended.
            if (settingsNode != null)
            {
                var newSettingsNode = configuration.ConfigurationSettings.ToXml();
                settingsNode.ReplaceNodes(newSettingsNode.Nodes());
            }
            else
            {
                var newSettingsNode = configuration.ConfigurationSettings.ToXml();
                configurationNode.Add(newSettingsNode);
            }

            configurationSettingsWindow.Close();
            configurationSettingsViewModel = null;

            // Validation reads the XML, so it has to come after the node is rewritten.
            ValidateConfiguration(configuration);
        }

        /// <summary>
        /// Throws away the editor's changes and closes the editor. The working XML is left
        /// untouched.
        /// </summary>
        private void CancelConfigurationSettings()
        {
            configurationSettingsViewModel.DiscardChanges();
            configurationSettingsWindow.Close();
            configurationSettingsViewModel = null;

        }

    }
}
