using System.Windows.Controls;

namespace IxteTia.Controls
{
    /// <summary>
    /// Interaction logic for VerticalDivider.xaml
    /// </summary>
    public partial class VerticalDivider : UserControl
    {
        /// <summary>
        /// Adds nothing beyond the markup loaded by InitializeComponent.
        /// </summary>
        public VerticalDivider()
        {
            this.InitializeComponent();
        }
    }
}
