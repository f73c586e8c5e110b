/*
 * Pairs a tag with a flag that marks a multiphysics container.
 */
namespace Rennetor.NData
{
    public class NModelNavigatorPhysics
    {
        public string Tag { get; set; }
        public bool IsMultiphysicsContainer { get; set; }
    }
}
