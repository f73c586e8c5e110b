using System.Windows.Controls.Ribbon;

namespace IxteTia
{
    /// <summary>
    /// A ribbon button that remembers the size the server asked for ("LARGE" shows the large
    /// image), as CsRibbonToggleButton does.
    /// </summary>
    public class CsRibbonButton : RibbonButton
    {
        public string ControlSize { get; set; }
    }
}
