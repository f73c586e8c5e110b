/*
 * List of MaterialModel entries created from a tag and a description string.
 */
using System.Collections;
namespace VelteLix
{
    public interface MaterialModelList : ModelEntityList<MaterialModel>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<MaterialModel>, System.Collections.IEnumerable
    {
        MaterialModel create(string tag, string descr);
    }
}
