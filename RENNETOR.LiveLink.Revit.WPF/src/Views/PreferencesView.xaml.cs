/*
 * Builds the preferences view from its markup and binds it to the given view model.
 */
using RENNETOR.LiveLink.Revit.WPF.ViewModels;

namespace RENNETOR.LiveLink.Revit.WPF
{
    public partial class PreferencesView
    {
        public PreferencesView(PreferencesViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
