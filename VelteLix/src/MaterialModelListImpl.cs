/*
 * List of MaterialModel entities, the type Material.propertyGroup() returns. Its create sends a
 * tag and then a description string.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class MaterialModelListImpl : ModelEntityListImpl<MaterialModel>, MaterialModelList
    {
        internal MaterialModelListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public MaterialModel create(string tag, string descr)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "create", 0, tag, 0, descr);
        }
    }
}
