/*
 * Builds the parameter selections view from its markup and binds it to the given view model.
 */
using RENNETOR.LiveLink.Revit.WPF.ViewModels;

namespace RENNETOR.LiveLink.Revit.WPF
{
    public partial class ParameterSelectionsView
    {
        public ParameterSelectionsView(ParameterSelectionsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
