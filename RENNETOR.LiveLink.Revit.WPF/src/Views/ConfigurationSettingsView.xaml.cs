/*
 * Binds the settings dialog to its view-model and lets callers drop an unfinished edit in the
 * element grid.
 */
using RENNETOR.LiveLink.Revit.WPF.ViewModels;

namespace RENNETOR.LiveLink.Revit.WPF
{
    public partial class ConfigurationSettingsView
    {
        public ConfigurationSettingsView(ConfigurationSettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}

namespace RENNETOR.LiveLink.Revit.WPF
{
    public partial class ConfigurationSettingsView
    {
        /// <summary>
        /// Drops an edit still open in the elements grid.
        /// </summary>
        public void CancelEdit()
        {
            // DataGrid.CancelEdit reverts the pending cell or row edit instead of committing it.
            elementsGrid.CancelEdit();
        }
    }
}
