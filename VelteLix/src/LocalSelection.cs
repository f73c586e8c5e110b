/*
 * Selection that can be bound to a named selection tag, which can also be read back.
 */
namespace VelteLix
{
    public interface LocalSelection : Selection, AbstractSelection, ModelEntity, PrimitiveModelEntity
    {
        LocalSelection named(string selTag);
        string named();
    }
}
