/*
 * List of Coeff entries whose create takes the tag with either an array of field names or a single
 * field name.
 */
namespace VelteLix
{
    public interface CoeffList : ModelEntityList<Coeff>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Coeff>, System.Collections.IEnumerable
    {
        Coeff create(System.String  tag, System.String [] fields);
        Coeff create(System.String  tag,  System.String  field);
    }
}
