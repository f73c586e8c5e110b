/*
 * Container that holds a list of NPaintable items plus a width and height; the list starts empty.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NPaintPanel : NContainer
    {
        public List<NPaintable> Paintables { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public NPaintPanel()
        {
            Paintables = new List<NPaintable>();
        }
    }
}
