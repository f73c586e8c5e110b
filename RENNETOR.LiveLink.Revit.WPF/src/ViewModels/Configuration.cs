/*
 * Holds a configuration row's name, active flag, empty state and warning text, raising
 * PropertyChanged on each change for binding. Setting a name always invokes the static
 * name-changed action of ConfigurationsViewModel. Setting Active to true invokes this row's own
 * set-active action, while setting it false only notifies bindings.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    /// <summary>
    /// One row of the configurations list. Setting Active to true tells the list, which then clears
    /// the others; a new name is reported to the list's name-changed action.
    /// </summary>
    public class Configuration : INotifyPropertyChanged
    {
        private string name;
        private bool active;
        private bool isEmpty;
        private string warningText;

        /// <summary>
        /// These texts are static and shared by all rows, so replacing them changes them for every
        /// configuration.
        /// </summary>
        public static string ActiveConfigurationEmptyText { get; set; } = "The active configuration contains no rooms";
        public static string NameEmptyErrorText { get; set; } = "Empty names are not allowed";

        public string Id { get; set; }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyPropertyChanged();
                // The static action fires on every set, even for an unchanged or empty name, and
                // only after bindings have been notified.
                ConfigurationsViewModel.OnConfigurationNameChangedAction?.Invoke(this);
            }
        }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                NotifyPropertyChanged();
                if (active)
                {
                    // The callback runs after the field is set and bindings are notified, so it
                    // sees this row as already active. Setting true again calls it again.
                    ConfigurationIsSetActiveAction?.Invoke(this);
                }
            }
        }

        public bool IsEmpty
        {
            get { return isEmpty; }
            set { isEmpty = value; NotifyPropertyChanged(); }
        }

        public string WarningText
        {
            get { return warningText; }
            set { warningText = value; NotifyPropertyChanged(); }
        }

        public ConfigurationSettings ConfigurationSettings { get; set; }

        public Action<Configuration> ConfigurationIsSetActiveAction { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([CallerMemberName] string info = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}
