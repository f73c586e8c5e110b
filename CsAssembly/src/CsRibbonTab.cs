/*
 * Ribbon tab whose sections can be gathered for blocking; BlockWithGUI defaults to true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace IxteTia
{
    public class CsRibbonTab : System.Windows.Controls.Ribbon.RibbonTab
    {
        public bool IsContextualTab { get; internal set; }

        public bool BlockWithGUI { get; set; }

        public CsRibbonTab()
        {
            BlockWithGUI = true;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, adding each CsRibbonSection item whose
        /// own BlockWithGUI is set; other item types are skipped.
        /// </summary>
        internal void GetBlockingRibbonElements(List<FrameworkElement> elements)
        {
            foreach (var control in Items.OfType<CsRibbonSection>())
            {
                if (control.BlockWithGUI)
                {
                    elements.Add(control);
                }
            }
        }
    }
}
