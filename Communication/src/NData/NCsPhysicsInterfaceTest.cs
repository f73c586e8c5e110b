/*
 * Bundles one NModelNavigatorPhysics entry with four descriptive strings; NSuitePhysicsArea
 * collects these in a list.
 */
namespace Rennetor.NData
{
    public class NCsPhysicsInterfaceTest
    {
        public NModelNavigatorPhysics Physics { get; set; }
        public string Sdim { get; set; }
        public string Area { get; set; }
        public string Descr { get; set; }
        public string ApplID { get; set; }
    }
}
