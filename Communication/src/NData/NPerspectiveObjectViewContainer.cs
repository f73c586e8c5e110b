/*
 * Perspective group holding a flat list of views, unlike NPerspectiveObjectGroupContainer, whose
 * children are groups.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NPerspectiveObjectViewContainer : NAbstractPerspectiveObjectGroup
    {
        public bool IsStandalone { get; set; }
        public List<NPerspectiveObjectView> Children { get; set; }
        
        public NPerspectiveObjectViewContainer()
        {
            Children = new List<NPerspectiveObjectView>();
        }
    }
}
