/*
 * Typed list of Information entities that adds nothing beyond its constructor.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class InformationListImpl : GenericModelEntityListImpl<Information>, InformationList
    {
        internal InformationListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
    }
}
