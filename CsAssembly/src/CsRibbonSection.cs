/*
 * A ribbon group whose BlockWithGUI flag starts out true when constructed.
 */
using System.Windows.Controls.Ribbon;

namespace IxteTia
{
    public class CsRibbonSection : RibbonGroup
    {
        public bool BlockWithGUI { get; set; }

        public CsRibbonSection()
        {
            BlockWithGUI = true;
        }
    }
}
