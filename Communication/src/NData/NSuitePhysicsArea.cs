/*
 * Groups NCsPhysicsInterfaceTest entries under one description; the list starts empty, so callers
 * can add to it directly.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NSuitePhysicsArea
    {
        public List<NCsPhysicsInterfaceTest> PhysicsTests { get; set; }
        public string Description { get; set; }
        public NSuitePhysicsArea()
        {
            PhysicsTests = new List<NCsPhysicsInterfaceTest>();
        }
    }
}
