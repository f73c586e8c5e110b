/*
 * Ribbon data: tabs given as NMenu objects, with flags for the help button, the standard menus and
 * forcing a new ribbon.
 */
using System.Collections.Generic;
namespace Rennetor.NData {
    public class NRibbon
    {
        public List<NMenu> Tabs { get; set; }

        public bool ShowHelpButton { get; set; }

        public bool ShowStandardMenus { get; set; }

        public bool ForceNewRibbon { get; set; }

        public NRibbon()
        {
            Tabs = new List<NMenu>();
        }
    }
}
