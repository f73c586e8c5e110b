using System.Windows;
using System.Windows.Controls;

namespace IxteTia.Controls
{
    /// <summary>
    /// Interaction logic for FormToolBar.xaml
    /// </summary>
    public partial class FormToolBar : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the title and toolbar are reached through the named elements.
        /// </summary>
        public FormToolBar()
        {
            InitializeComponent();
        }
    }
}
