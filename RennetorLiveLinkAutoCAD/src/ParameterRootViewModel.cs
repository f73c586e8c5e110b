using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Rennetor.LiveLink.AutoCAD.Core;
using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD
{
    /// <summary>
    /// View model behind ParameterSelector. Everything is loaded once in the constructor; nothing
    /// refreshes later except through ObservableParameters.
    /// </summary>
    public class ParameterRootViewModel : IParameterRootViewModel, INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// Host abstraction implementation
        /// </summary>
        private readonly ITransactionManager _TransactionManager;

        /// <summary>
        /// Converted parameters to UI-WPF graphical model
        /// </summary>
        private ObservableCollection<ConstraintParameter> _ObservableParameters;

        #endregion

        #region properties

        /// <summary>
        /// Save entire selection (valid only for active document)
        /// </summary>
        public ICommand SaveSelectionCommand { get; private set; }

        /// <summary>
        /// Open paramters help
        /// </summary>
        public ICommand ParamHelpCommand { get; private set;  }

        /// <summary>
        /// Dark theme
        /// </summary>
        public Boolean IsDarkTheme { get; private set; }

        /// <summary>
        /// Constraint parameters classified from uninspected external, for UI, parameter entities
        /// </summary>
        public Collection<ConstraintParameter> ConstraintParametersList { get; private set; }

        /// <summary>
        /// Converted parameters into observable collection for data biding in graphical user interface using WPF
        /// </summary>
        public ObservableCollection<ConstraintParameter> ObservableParameters
        {
            get { return _ObservableParameters; }
            private set
            {
                _ObservableParameters = value;
                // Only this property raises change notification. IsDarkTheme and Parameters are
                // fixed at construction as far as bindings can tell.
                OnPropertyChanged("ObservableParameters");
            }
        }

        /// <summary>
        /// Grouping of parameters by category
        /// </summary>
        public ICollectionView Parameters { get; set; }

        /// <summary>
        /// Determines whether current document is read only
        /// </summary>
        public bool IsReadOnlyDocument
        {
            // Read live from the transaction manager on every access, not cached.
            get { return _TransactionManager.IsActiveDocumentReadOnly; }
        }

        /// <summary>
        /// Append collected paramters to DWG file (set save state of selected parameters to modelspace)
        /// </summary>
        public bool AppendToDwgFile { get; set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="transactionManager">Host application PDM implementation</param>
        public ParameterRootViewModel(ITransactionManager transactionManager)
        {
            if (transactionManager == null)
                throw new ArgumentNullException("transactionManager");

            _TransactionManager = transactionManager;

            // If GetParameters returns null, GetData leaves ConstraintParametersList,
            // ObservableParameters and Parameters null and AppendToDwgFile false. Bindings must
            // tolerate that.
            GetData();
            SetTheme();

            // Init commands
            SaveSelectionCommand = new SaveSelectionCommand(_TransactionManager, this);
            ParamHelpCommand = new ParamHelpCommand();
        }

        /// <summary>
        /// Determine theme.
        /// </summary>
        private void SetTheme()
        {
            IsDarkTheme = false;
            IsDarkTheme = _TransactionManager.IsDarkTheme;
        }

        /// <summary>
        /// Get data from TransactionManager, transform and bind data into structures and views for GUI representation.
        /// </summary>
        private void GetData()
        {
            // Get parameters from AutoCAD
            var parameters = _TransactionManager.GetParameters();

            // There is no parameters
            if (parameters != null)
            {
                // Merge selected parameters in current selection (select flag)
                // from history (confirmed selection)
                parameters = _TransactionManager.MergeConfirmedSelection(parameters);

                var converter = new ParameterConverter();

                // Convert model to grouped and virtual dimension sections
                var converted = converter.ToConstraintParameterList(parameters);

                // Parameter list is READ-ONLY
                ConstraintParametersList = new Collection<ConstraintParameter>(converted);

                // A separate observable copy, so the UI can change membership without touching
                // ConstraintParametersList.
                var collection = new ObservableCollection<ConstraintParameter>();
                ConstraintParametersList.ToList().ForEach(
                    delegate(ConstraintParameter x)
                    {
                        collection.Add(x);
                    }
                );

                ObservableParameters = collection;
                // The default view belongs to this new collection instance, so grouping added here
                // does not pile up across dialog openings.
                Parameters = CollectionViewSource.GetDefaultView(collection);
                // "ParameterType" must match a ConstraintParameter property name, or grouping
                // silently has no effect. Afterwards, AppendToDwgFile starts true when any merged
                // parameter carries a synchronization tag.
                Parameters.GroupDescriptions.Add(new PropertyGroupDescription("ParameterType"));

                // There is at least one tagged selection, check for saved state
                AppendToDwgFile = parameters.Any(x => x.HasSynchronizationTag);
            }
        }

        #endregion

        #region methods

        #region INotifyPropertyChanged

        /// <summary>
        /// Implement contract for INotifyProperty change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #endregion
    }
}
