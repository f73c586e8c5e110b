/*
 * Group contract with a paramName getter and chainable setter and a read-only type string.
 */
namespace VelteLix
{
    public interface Group : ModelEntity, PrimitiveModelEntity
    {
        System.String  paramName();
        Group paramName(System.String  name);
        System.String  type();
    }
}
