using System.Collections.Generic;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// The XML of each dynamic menu of the ribbon (dynamicmenu_geom, _mesh, _study, _plotgroups),
    /// keyed by the menu's control id; a menu that nothing was built for is empty.
    /// </summary>
    public class DynamicMenuContent
    {
        private readonly Dictionary<string, string> _Content = new Dictionary<string, string>();

        public string this[string controlId]
        {
            get
            {
                string content;
                return _Content.TryGetValue(controlId, out content) ? content : string.Empty;
            }

            set
            {
                _Content[controlId] = value;
            }
        }
    }
}
