/*
 * List of Event entries created from a tag and a type.
 */
namespace VelteLix
{
    public interface EventList : ModelEntityList<Event>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Event>, System.Collections.IEnumerable
    {
        Event create(System.String  tag, System.String  type);
    }
}
