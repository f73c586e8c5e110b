/*
 * Fills the settings dialog from the model data and a configuration. LoadData copies the
 * configuration's settings and marks rooms, categories and elements from that copy. GetSettings
 * rebuilds a fresh copy from the checked items, and ApplyChanges stores it on the configuration.
 * LoadData must run first. The collections are only appended to, so loading twice adds the items
 * again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    /// <summary>
    /// The settings dialog of one configuration: the levels with their rooms, the categories and the
    /// elements, edited on a copy of the configuration's settings until ApplyChanges.
    /// </summary>
    public class ConfigurationSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Set by LoadData; ApplyChanges writes the result back to it.
        /// </summary>
        private Configuration configuration;
        /// <summary>
        /// A working copy, so the configuration's own settings stay untouched before ApplyChanges.
        /// </summary>
        private ConfigurationSettings settings;

        public string RoomsLabelText { get; private set; } = "Rooms";
        public string CategoriesLabelText { get; private set; } = "Categories";
        public string PreviewButtonText { get; private set; } = "Preview";

        public ObservableCollection<LevelInfo> Levels { get; } = new ObservableCollection<LevelInfo>();
        public ObservableCollection<CategoryInfo> Categories { get; } = new ObservableCollection<CategoryInfo>();
        public ObservableCollection<ElementsDisplayRow> Elements { get; } = new ObservableCollection<ElementsDisplayRow>();

        public Action CancelEditAction { get; set; }

        public void Localize(ILocalization localization)
        {
            CancelButtonText = localization.Localize("Cancel");
            OkButtonText = localization.Localize("Ok");
            HelpButtonText = localization.Localize("Help");
            RoomsLabelText = localization.Localize("Rooms");
            CategoriesLabelText = localization.Localize("Categories");
            PreviewButtonText = localization.Localize("Preview");
        }

        /// <summary>
        /// Shows the model's levels, rooms, categories and elements, checked as the configuration
        /// selects them.
        /// </summary>
        public void LoadData(IModelData modelData, Configuration configuration)
        {
            this.configuration = configuration;
            settings = ConfigurationSettings.CopySettings(configuration.ConfigurationSettings);

            foreach (var level in modelData.Levels)
            {
                foreach (var room in level.Rooms)
                {
                    room.Enabled = true;
                    // A room is checked if its own id is listed or if its level is listed. For
                    // example, with level 5 in SelectedLevels, every room on level 5 starts
                    // checked even if none of their ids is in SelectedRooms.
                    room.Selected = settings.SelectedRooms.Contains(room.UniqueId) || settings.SelectedLevels.Contains(level.LevelId);
                }
                // The model's own level and room objects are added, so the flags set above change
                // them in place.
                Levels.Add(level);
            }

            foreach (var category in modelData.Categories.Values)
            {
                category.Enabled = settings.SelectedCategories.Contains(category.CategoryId);
                category.CreateSelections = settings.CreateCategorySelections.Contains(category.CategoryId);
                Categories.Add(category);
            }

            // Elements under all keys of ElementInfos are flattened into one list.
            foreach (var element in modelData.ElementInfos.SelectMany(e => e.Value))
            {
                // The first stored detail for the element's id is used; without one the row shows
                // DetailLevel.Original.
                var detail = settings.SelectedElementDetails.FirstOrDefault(d => d.Item1 == element.UniqueId);
                Elements.Add(new ElementsDisplayRow
                {
                    UniqueId = element.UniqueId,
                    DisplayText = element.Name,
                    CategoryId = element.CategoryId,
                    FromRoom = element.FromRoom,
                    ToRoom = element.ToRoom,
                    Enabled = settings.SelectedElements.Contains(element.UniqueId),
                    CreateSelection = settings.CreateElementSelections.Contains(element.UniqueId),
                    DetailLevel = detail != null ? detail.Item2 : DetailLevel.Original
                });
            }
        }

        /// <summary>
        /// The edited settings: the checked rooms, categories and elements.
        /// </summary>
        public ConfigurationSettings GetSettings()
        {
            // Starts from a copy of the working settings, so anything not rebuilt below keeps its
            // working value.
            var edited = ConfigurationSettings.CopySettings(settings);
            edited.SelectedLevels.Clear();
            edited.SelectedRooms.Clear();
            edited.SelectedRooms.AddRange(Levels.SelectMany(l => l.Rooms).Where(r => r.Selected).Select(r => r.UniqueId));
            // Levels are rebuilt from rooms: a level counts only when at least one of its rooms is
            // checked. A level without rooms is therefore dropped even if it was selected before.
            edited.SelectedLevels.AddRange(Levels.Where(l => l.Rooms.Any(r => r.Selected)).Select(l => l.LevelId));
            edited.SelectedCategories.Clear();
            edited.SelectedCategories.AddRange(Categories.Where(c => c.Enabled).Select(c => c.CategoryId));
            edited.CreateCategorySelections.Clear();
            edited.CreateCategorySelections.AddRange(Categories.Where(c => c.CreateSelections).Select(c => c.CategoryId));
            edited.SelectedElements.Clear();
            edited.SelectedElements.AddRange(Elements.Where(e => e.Enabled).Select(e => e.UniqueId));
            edited.CreateElementSelections.Clear();
            edited.CreateElementSelections.AddRange(Elements.Where(e => e.CreateSelection).Select(e => e.UniqueId));
            edited.SelectedElementDetails.Clear();
            // Details are kept only for enabled elements, so unchecking an element forgets its
            // detail level.
            edited.SelectedElementDetails.AddRange(Elements.Where(e => e.Enabled).Select(e => new Tuple<string, DetailLevel>(e.UniqueId, e.DetailLevel)));
            return edited;
        }

        public void ApplyChanges()
        {
            configuration.ConfigurationSettings = GetSettings();
        }

        public void DiscardChanges()
        {
            // Only raises the cancel action; the working copy and the configuration are left as
            // they are.
            CancelEditAction?.Invoke();
        }
    }
}
