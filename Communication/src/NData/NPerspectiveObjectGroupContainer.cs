/*
 * Perspective group that nests further groups under one orientation, so layouts form a tree of
 * NAbstractPerspectiveObjectGroup nodes.
 */
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NPerspectiveObjectGroupContainer : NAbstractPerspectiveObjectGroup {
        public string Orientation { get; set; }
        public List<NAbstractPerspectiveObjectGroup> Children { get; set; }

        public NPerspectiveObjectGroupContainer()
        {
            Children = new List<NAbstractPerspectiveObjectGroup>();
        }
    }
}
