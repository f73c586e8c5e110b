using System.Windows.Controls;

namespace IxteTia.Controls
{
    /// <summary>
    /// The desktop's tool bars (the main tool bar and the forms' tool bars).
    /// </summary>
    public class SimpleToolBar : ToolBar
    {
    }
}
