/*
 * View model for a grouped grid of parameters that turns IParameterItem inputs into Parameter
 * rows, keeps them in an ObservableCollection and exposes a collection view grouped by GroupLabel.
 * Rows are added one by one with AddParameter or replaced as a whole with AddParameters.
 * InizializeParametersView has to run afterwards, because it captures the default view of
 * whichever collection Parameters holds at that moment. Texts and the SaveSettings flag are
 * bindable through setters that raise PropertyChanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    public class ParameterSelectionsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private string saveSettingsCheckBoxText = "Save settings in project.";
        /// <summary>
        /// Defaults to true, unlike ConfigurationsViewModel's flag, which starts false.
        /// </summary>
        private bool saveSettings = true;

        private string enabledHeaderText = "Add to RENNETOR model";
        private string valueHeaderText = "Value";
        private string formulaHeaderText = "Formula";
        private string unitHeaderText = "Unit";
        private string nameHeaderText = "Name";

        private string parametersLabel = "Mass parameters";

        public void Localize(ILocalization localization)
        {
            // The three button texts use their current value as the key, so a second call looks up
            // text that is already localized; the other texts use fixed keys and go through
            // setters, so bound views update at once.
            CancelButtonText = localization.Localize(CancelButtonText);
            OkButtonText = localization.Localize(OkButtonText);
            HelpButtonText = localization.Localize(HelpButtonText);
            
            SaveSettingsCheckBoxText = localization.Localize("Save_settings_in_project");
            ParametersLabel = localization.Localize("Mass_parameters");
            NameHeaderText = localization.Localize("Name");
            FormulaHeaderText = localization.Localize("Formula[revit]");
            UnitHeaderText = localization.LocalizeAndCapitalize("Unit");
            EnabledHeaderText = localization.LocalizeAndCapitalize("Add_to_RENNETOR");
            ValueHeaderText = localization.LocalizeAndCapitalize("Value");
        }

        public string ParametersLabel
        {
            get => parametersLabel;
            set { parametersLabel = value; NotifyPropertyChanged("ParametersLabel"); }
        }

        public bool SaveSettings
        {
            get { return saveSettings; }
            set
            {
                saveSettings = value;
                NotifyPropertyChanged("SaveSettings");
            }
        }

        public string SaveSettingsCheckBoxText
        {
            get { return saveSettingsCheckBoxText; }
            set { saveSettingsCheckBoxText = value; NotifyPropertyChanged("SaveSettingsCheckBoxText"); }
        }

        public string NameHeaderText
        {
            get => nameHeaderText;
            set
            {
                nameHeaderText = value;
                NotifyPropertyChanged("NameHeaderText");
            }
        }
        
        public string UnitHeaderText
        {
            get => unitHeaderText;
            set
            {
                unitHeaderText = value;
                NotifyPropertyChanged("UnitHeaderText");
            }
        }
        
        public string FormulaHeaderText
        {
            get => formulaHeaderText;
            set
            {
                formulaHeaderText = value;
                NotifyPropertyChanged("FormulaHeaderText");
            }
        }

        public string ValueHeaderText
        {
            get => valueHeaderText;
            set
            {
                valueHeaderText = value;
                NotifyPropertyChanged("ValueHeaderText");
            }
        }

        public string EnabledHeaderText
        {
            get => enabledHeaderText;
            set
            {
                enabledHeaderText = value;
                NotifyPropertyChanged("EnabledHeaderText");
            }
        }

        public void AddParameter(IParameterItem pi, bool enabled)
        {
                // Creates the collection on first use, raising a Parameters change; later adds go
                // into the same collection.
                if (Parameters == null)
                {
                    Parameters = new ObservableCollection<Parameter>();
                }

                // Copies the item's values; TransferName becomes the row's Name and
                // ParameterGroupLabel its GroupLabel.
                Parameters.Add(new Parameter{
                    Name = pi.TransferName,
                    Id = pi.Id,
                    Enabled = enabled,
                    Formula = pi.Formula,
                    Unit = pi.Unit,
                    Value = pi.Value,
                    GroupLabel = pi.ParameterGroupLabel
            });
        }

        public void AddParameters(IEnumerable<IParameterItem> parameterItems, Dictionary<IParameterItem, bool> enableValues)
        {
            // Replaces the whole collection rather than appending. Each item must be a key in
            // enableValues, or the indexer throws KeyNotFoundException; a view captured earlier by
            // InizializeParametersView keeps pointing at the old collection until it is called
            // again.
            Parameters = new ObservableCollection<Parameter>(parameterItems.Select(pi =>
                new Parameter
                {
                    Name = pi.TransferName,
                    Id = pi.Id,
                    Enabled = enableValues[pi],
                    Formula = pi.Formula,
                    Unit = pi.Unit,
                    Value = pi.Value,
                    GroupLabel = pi.ParameterGroupLabel
                }));
        }

        public void InizializeParametersView()
        {
            // GetDefaultView returns the same view each time for the same collection, so calling
            // this twice on one collection adds a second grouping by GroupLabel. The field is
            // written directly, so no ParametersView change is raised.
            parametersView = CollectionViewSource.GetDefaultView(Parameters);
            // The name must match Parameter.GroupLabel exactly; rows with the same label end up in
            // one group, e.g. two rows labelled Dimensions under a single header.
            parametersView.GroupDescriptions.Add(new PropertyGroupDescription { PropertyName = "GroupLabel" });
        }

        private ICollectionView parametersView;

        /// <summary>
        /// A view assigned here replaces the grouped default view and notifies.
        /// </summary>
        public ICollectionView ParametersView
        {
            get { return parametersView; }
            set
            {
                parametersView = value;
                NotifyPropertyChanged("ParametersView");
            }
        }

        // Parameters that are shown in the datagrid as rows
        private ObservableCollection<Parameter> parameters;

        public ObservableCollection<Parameter> Parameters
        {
            get { return parameters; }
            set
            {
                parameters = value;
                NotifyPropertyChanged("Parameters");
            }
        }

        public ParameterSelectionsViewModel() : base()
        {
        }

        #region NotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string info = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
        #endregion
    }
}
