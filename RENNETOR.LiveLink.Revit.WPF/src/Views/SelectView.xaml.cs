/*
 * Builds the select view from its markup and binds it to the given view model.
 */
using RENNETOR.LiveLink.Revit.WPF.ViewModels;

namespace RENNETOR.LiveLink.Revit.WPF
{
    public partial class SelectView
    {
        public SelectView(SelectViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
