/*
 * View model behind a list of configurations, holding the ObservableCollection, the display texts,
 * the progress state and a set of commands. The commands and the set-active hook forward to Action
 * properties that the host assigns, such as OnNewConfiguration or OnConfigurationSetActive. Each
 * configuration added through AddConfiguration or AttachSetActiveAction gets
 * ConfigurationSetActive as its callback, so activating one clears Active on the others before the
 * host is told. The static hooks GetSelectedRoomsCount and OnConfigurationNameChangedAction are
 * shared by every instance of the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using RENNETOR.LiveLink.Revit.Interfaces;


namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    public class ConfigurationsViewModel : ViewModelBase, INotifyPropertyChanged, IProgressPresenter
    {
        #region configurations
        /// <summary>
        /// Starts as an empty collection, so AddConfiguration's null branch only runs after
        /// Configurations has been set to null.
        /// </summary>
        private ObservableCollection<Configuration> configurations = new ObservableCollection<Configuration>();

        #endregion

        #region texts
        private string configurationLabel = "Configuration";

        // CheckBoxes
        private string saveSettingsCheckBoxText = "Save settings in project";

        // Labels
        private string configurationsLabelText = "Configurations";

        // Buttons
        // --Right (Main Page)
        private string clearAllButtonText = "Clear All";
        private string deleteButtonText = "Delete";
        private string newButtonText = "New";
        private string duplicateButtonText = "Duplicate";
        // --Bottom Row (Main Page)
        private string previewButtonText = "Preview";
        private string newFromViewButtonText = "New from View";
        private string editButtonText = "Edit";

        // DataGrid
        private string activeHeaderText = "Active";
        private string nameHeaderText = "Name";

        #endregion

        #region progressBar

        private string progressMessage;
        private Visibility progressVisibility;
        private double progressValue;

        #endregion

        #region labels and texts

        /// <summary>
        /// Getters append punctuation when read: configurationLabel "Configuration" is read as
        /// "Configuration:" and editButtonText "Edit" as "Edit...", so the stored and localized
        /// fields carry none of it.
        /// </summary>
        public string ConfigurationLabel
        {
            get => configurationLabel + ":";
        }

        public string EditButtonText
        {
            get => editButtonText + "...";
        }

        public string NewFromViewButtonText
        {
            get => newFromViewButtonText + "...";
        }

        public string PreviewButtonText
        {
            get => previewButtonText + "...";
        }

        public string DuplicateButtonText
        {
            get => duplicateButtonText;
        }

        public string NewButtonText
        {
            get => newButtonText;
        }

        public string DeleteButtonText
        {
            get => deleteButtonText;
        }

        public string ClearAllButtonText
        {
            get => clearAllButtonText;
        }

        public string ConfigurationsLabelText
        {
            get => configurationsLabelText + ":";
        }

        public string SaveSettingsCheckBoxText
        {
            get => saveSettingsCheckBoxText;
        }

        public string NameHeaderText
        {
            get { return nameHeaderText; }
            set { nameHeaderText = value; }
        }

        public string ActiveHeaderText
        {
            get { return activeHeaderText; }
            set { activeHeaderText = value; }
        }

        /// <summary>
        /// Takes each text from the localization by key. The fields are written directly, not
        /// through setters, so no PropertyChanged is raised, and texts a view has already read keep
        /// their old values.
        /// </summary>
        public void Localize(ILocalization localization)
        {
            CancelButtonText = localization.Localize("Cancel");
            OkButtonText = localization.Localize("Ok");
            HelpButtonText = localization.Localize("Help");

            configurationsLabelText = localization.Localize("Configurations");
            newButtonText = localization.Localize("New");
            deleteButtonText = localization.Localize("Delete");
            duplicateButtonText = localization.Localize("Duplicate");
            editButtonText = localization.Localize("Edit") ;
            previewButtonText = localization.Localize("Preview");
            saveSettingsCheckBoxText = localization.Localize("Save_settings_in_project");
            newFromViewButtonText = localization.Localize("New_from_View");
            clearAllButtonText = localization.Localize("Clear_All");
            nameHeaderText = localization.Localize("Name");
            activeHeaderText = localization.Localize("Active");
            // These two targets are static members of Configuration, so the localized error texts
            // apply to every Configuration, not only to this view model's list.
            Configuration.ActiveConfigurationEmptyText = localization.LocalizeError("The_active_configuration_contains_no_rooms");
            Configuration.NameEmptyErrorText = localization.LocalizeError("Empty_names_are_not_allowed");
        }
        #endregion

        #region canExecute

        // When something in the program is running, set to false, to avoid certain actions
        public bool CanExecute
        {
            get { return canExecute; }
            // Stores the flag, then calls RaiseCanExecuteChanged on each command that exists and
            // finally on this view model.
            set {
                canExecute = value;
                var commandsList = new List<ICommand>
                {
                    newCommand,
                    editCommand,
                    newFromViewCommand,
                    deleteCommand,
                    clearAllCommand,
                    duplicateCommand
                };
                // Each ICommand is cast to CommandHandler; a command not yet created is null,
                // casts to null and is skipped by the ?. call.
                foreach(CommandHandler command in commandsList)
                {
                    command?.RaiseCanExecuteChanged();
                }

                RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region commands
        
        private ICommand newCommand;
        private ICommand editCommand;
        private ICommand newFromViewCommand;
        private ICommand deleteCommand;
        private ICommand clearAllCommand;
        private ICommand duplicateCommand;
        
        public ICommand NewCommand
        {
            get
            {
                // Built once on first read and then cached. The lambda reads OnNewConfiguration
                // when it runs, not when it is built, so a handler assigned after the first read
                // is still used; with no handler assigned, executing does nothing.
                return newCommand ?? (newCommand = new CommandHandler(
                    () => { OnNewConfiguration?.Invoke(); },
                    canExecute, GetCanExecute));
            }

            // A command assigned here replaces the lazily built one; it has to be a CommandHandler
            // or null, because CanExecute casts every command to that type.
            set { newCommand = value; }
        }

        public ICommand DuplicateCommand
        {
            get
            {
                return duplicateCommand ?? (duplicateCommand = new CommandHandler(
                    parameter =>
                    {
                        // Only a Configuration parameter is forwarded; null or any other object
                        // makes the command do nothing. Delete and Edit follow the same pattern.
                        if (parameter is Configuration configuration)
                        {
                            OnDuplicateConfiguration?.Invoke(configuration);
                        }
                    },
                    canExecute, GetCanExecute));
            }

            set { duplicateCommand = value; }
        }

        public ICommand ClearAllCommand
        {
            get
            {
                return clearAllCommand ?? (clearAllCommand = new CommandHandler(
                    () => { OnClearAllCommand?.Invoke(); },
                    canExecute, GetCanExecute));
            }

            set { clearAllCommand = value; }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return deleteCommand ?? (deleteCommand = new CommandHandler(
                    parameter =>
                    {
                        if (parameter is Configuration configuration)
                        {
                            OnDeleteConfiguration?.Invoke(configuration);
                        }
                    },
                    canExecute, GetCanExecute));
            }

            set { deleteCommand = value; }
        }

        public ICommand NewFromViewCommand
        {
            get
            {
                return newFromViewCommand ?? (newFromViewCommand = new CommandHandler(
                    () => { OnNewConfigurationFromView?.Invoke(); },
                    canExecute, GetCanExecute));
            }

            set { newFromViewCommand = value; }
        }

        public ICommand EditCommand
        {
            get
            {
                return editCommand ?? (editCommand = new CommandHandler(
                    parameter => {
                        if (parameter is Configuration configuration)
                        {
                            OnEditConfiguration?.Invoke(configuration);
                        }
                    },
                    canExecute, GetCanExecute));
            }
            set { editCommand = value; }
        }

        #endregion

        #region progressBar

        public double ProgressValue
        {
            get => progressValue;
            set
            {
                // An identical value returns early, so neither PropertyChanged nor
                // OnProgressChange fires when the same progress is reported twice, e.g. 0.5
                // followed by 0.5.
                if (ProgressValue == value) return;

                progressValue = value;
                NotifyPropertyChanged(nameof(ProgressValue));
                OnProgressChange?.Invoke();
            }
        }

        public string ProgressMessage
        {
            get => progressMessage;
            set
            {
                if (progressMessage == value) return;
                progressMessage = value;
                NotifyPropertyChanged(nameof(ProgressMessage));
                OnProgressChange?.Invoke();
            }
        }
        /// <summary>
        /// Called after each real change to ProgressValue or ProgressMessage, once its
        /// PropertyChanged has been raised; when null it is skipped.
        /// </summary>
        public Action OnProgressChange { get; set; }

        public Visibility ProgressVisibility
        {
            get { return progressVisibility; }
            set
            {
                // Unlike the value and the message, visibility notifies on every set, even with an
                // unchanged value, and does not call OnProgressChange.
                progressVisibility = value;
                NotifyPropertyChanged(nameof(ProgressVisibility));
            }
        }

        #endregion

        // Binding the user choice to the save configuration data to settings checkbox in the view
        private bool saveSettings;

        public bool SaveSettings
        {
            get { return saveSettings; }
            set { saveSettings = value; NotifyPropertyChanged("SaveSettings");}
        }

        public ObservableCollection<Configuration> Configurations
        {
            get { return configurations; }
            set
            {
                // Replacing the collection raises a change for Configurations but does not attach
                // Configurations_CollectionChanged to the new collection; only the null branch of
                // AddConfiguration does that.
                configurations = value;
                NotifyPropertyChanged("Configurations");
            }
        }

        public ConfigurationsViewModel() : base()
        {
        }

        public void AttachSetActiveAction(Configuration configuration)
        {
            // A null configuration is ignored.
            if (configuration != null)
            {
                configuration.ConfigurationIsSetActiveAction = ConfigurationSetActive;
            }
        }

        public Configuration AddConfiguration(string name, string id, bool active)
        {
            // Only a null collection is replaced here, and the new one also gets the
            // CollectionChanged handler, so later adds and removals re-announce Configurations.
            if (Configurations == null)
            {
                Configurations = new ObservableCollection<Configuration>();
                Configurations.CollectionChanged += Configurations_CollectionChanged;
            }

            var configuration = new Configuration { Active = active, Name = name, Id = id };

            configurations.Add(configuration);

            configuration.ConfigurationIsSetActiveAction = ConfigurationSetActive;

            return configuration;
        }

        private void Configurations_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged(nameof(Configurations));
        }

        public void AddConfiguration(Configuration configuration, int? indexPosition = null)
        {
            // An index from 0 to Count inclusive inserts at that place, Count meaning the end;
            // null, negative or larger values append. With 3 items, index 1 inserts second, while
            // index 3 or 7 both put it last.
            if (indexPosition != null && indexPosition >= 0 && indexPosition <= configurations.Count)
            {
                configurations.Insert(indexPosition.Value, configuration);
            }
            else
            {
                configurations.Add(configuration);
            }

            // Attached on both paths, so every configuration added here takes part in the same
            // activation handling.
            configuration.ConfigurationIsSetActiveAction = ConfigurationSetActive;
        }

        /// <summary>
        /// Invoked after a configuration has been set to active and all the other configurations have been set to not active
        /// </summary>
        public Action<Configuration> OnConfigurationSetActive { get; set; }

        /// <summary>
        /// This function will be passed to the configuration object for it to do whenever it is clicked to be set to active
        /// </summary>
        /// <param name="activateConfiguration"></param>
        private void ConfigurationSetActive(Configuration activateConfiguration)
        {
            // Matching is by Id, not by reference: each configuration with a different Id is set
            // inactive, while any that share the activated one's Id, itself included, keep their
            // current Active value.
            foreach (var configuration in Configurations.Where(c => c.Id != activateConfiguration.Id))
            {
                configuration.Active = false;
            }

            // The host is told only after the others are cleared, so when it runs no configuration
            // with a different Id is still active.
            OnConfigurationSetActive?.Invoke(activateConfiguration);

            CheckIfConfigurationHasRoomsSelected(activateConfiguration);
        }

        #region onActions
        public Action OnClearAllCommand { get; set; }



        public Action<Configuration> OnEditConfiguration { get; set; }

        public Action<Configuration> OnDeleteConfiguration { get; set; }

        public Action<Configuration> OnDuplicateConfiguration { get; set; }

        public Action OnNewConfigurationFromView { get; set; }

        public Action OnNewConfiguration { get; set; }

        /// <summary>
        /// Static, so a single handler is shared across all instances.
        /// </summary>
        public static Action<Configuration> OnConfigurationNameChangedAction { get; set; }

        #endregion

        #region NotifyPropertychanged

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string info = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion


        /// <summary>
        /// Static hook shared by all instances that returns how many rooms a configuration has
        /// selected; while it is null, the check below treats every configuration as having rooms.
        /// </summary>
        public static Func<Configuration, int> GetSelectedRoomsCount { get; set; }

        internal static bool CheckIfConfigurationHasRoomsSelected(Configuration configuration)
        {
            // Returns false only when the hook is set and reports exactly 0: no hook gives true, a
            // count of 4 gives true, 0 gives false, and a negative count also gives true.
            if (GetSelectedRoomsCount == null || GetSelectedRoomsCount(configuration) != 0) return true;

            return false;
        }
    }
}
