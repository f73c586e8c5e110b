using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Rennetor.LiveLink.AutoCAD.Core;

namespace Rennetor.LiveLink.AutoCAD
{
    /// <summary>
    /// Root UI abstraction
    /// </summary>
    public interface IParameterRootViewModel
    {
        #region properties

        /// <summary>
        /// Save entire selection (valid only for active document)
        /// </summary>
        ICommand SaveSelectionCommand { get; }

        // Is theme dark
        // No setter, don't call it from UI layer. 
        // Use this method from VM to set this property
        bool IsDarkTheme { get; }

        /// <summary>
        /// Constraint parameters read-only list with classification
        /// </summary>
        Collection<ConstraintParameter> ConstraintParametersList { get; }

        /// <summary>
        /// Observable collection of parameters with classification (wraps already defined list)
        /// </summary>
        ObservableCollection<ConstraintParameter> ObservableParameters { get; }

        /// <summary>
        /// Get/set grouping of parameters by category
        /// </summary>
        ICollectionView Parameters { get; set;  }

        /// <summary>
        /// Determines whether current document is read only
        /// </summary>
        bool IsReadOnlyDocument { get; }

        /// <summary>
        /// Append collected paramters to DWG file (set save state of selected parameters to modelspace)
        /// </summary>
        bool AppendToDwgFile { get; set; }

        #endregion
    }
}
