using System.Windows.Controls.Ribbon;

namespace IxteTia
{
    /// <summary>
    /// A ribbon button that keeps the size the server asked for (for example "LARGE").
    /// </summary>
    public class CsRibbonButton : RibbonButton
    {
        public string ControlSize { get; set; }
    }
}
