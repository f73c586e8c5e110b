/*
 * Bindable row for one parameter: each setter stores its value and raises PropertyChanged with the
 * property name, even when the value is unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    
    public class Parameter : INotifyPropertyChanged
    {
        /// <summary>
        /// Grouping key: ParameterSelectionsViewModel groups its view by the GroupLabel property,
        /// so rows with equal labels share a group.
        /// </summary>
        private string groupLabel;

        private string parameterValue;

        private string id;

        private bool enabled;

        private string formula;

        private string unit;

        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public string Unit
        {
            get { return unit; }
            set
            {
                unit = value;
                NotifyPropertyChanged("Unit");
            }
        }

        public string Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
                NotifyPropertyChanged("Formula");
            }
        }

        /// <summary>
        /// The string is stored as given; nothing here parses it or checks it against Unit or
        /// Formula.
        /// </summary>
        public string Value
        {
            get { return parameterValue; }
            set { parameterValue = value;
                NotifyPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Filled from the enabled flag or the enableValues entry when ParameterSelectionsViewModel
        /// builds rows.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value;
                NotifyPropertyChanged("Enabled");
            }
        }

        public string Id
        {
            get { return id;}
            set { id = value;
                NotifyPropertyChanged("Id");
            }
        }

        public string GroupLabel { get => groupLabel; set {groupLabel = value;
            NotifyPropertyChanged("GroupLabel"); }}

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass explicit names that override CallerMemberName, so the argument matches
        /// the public property, e.g. "Value" for the parameterValue field.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string info = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

    }
}
