/*
 * Builds the configurations window and binds it to the given view-model.
 */
using RENNETOR.LiveLink.Revit.WPF.ViewModels;

namespace RENNETOR.LiveLink.Revit.WPF
{
    public partial class ConfigurationsView
    {
        public ConfigurationsView(ConfigurationsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
