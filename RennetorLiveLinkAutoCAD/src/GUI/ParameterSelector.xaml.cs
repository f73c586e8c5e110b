namespace Rennetor.LiveLink.AutoCAD.GUI
{
    using System.Windows;

    /// <summary>
    /// The parameter dialog: the drawing's parameters grouped by type, to pick those that are
    /// sent to the solver, and Save to keep the pick.
    /// </summary>
    public partial class ParameterSelector : Window
    {
        public ParameterSelector(IParameterRootViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
