/*
 * Root of a perspective layout: an ID, an orientation and flags, with child groups such as editor
 * areas, group containers or view containers.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NPerspective
    {
        public string PerspectiveID { get; set; }
        public string Orientation { get; set; }
        public bool Fixed { get; set; }
        public bool IsCurrent { get; set; }
        public List<NAbstractPerspectiveObjectGroup> Children { get; set; }

        public NPerspective()
        {
            Children = new List<NAbstractPerspectiveObjectGroup>();
        }
    }
}
