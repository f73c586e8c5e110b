/*
 * List of Field entries created from a tag and a field name.
 */
namespace VelteLix
{
    public interface FieldList : ModelEntityList<Field>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Field>, System.Collections.IEnumerable
    {
        Field create(System.String  tag, System.String  fieldname);
    }
}
