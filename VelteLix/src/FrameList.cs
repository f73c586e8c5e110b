/*
 * List of Frame entries created from a tag and a geometry string.
 */
namespace VelteLix
{
    public interface FrameList : ModelEntityList<Frame>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Frame>, System.Collections.IEnumerable
    {
        Frame create(System.String  tag, System.String  geom);
    }
}
