/*
 * Holds an integer order with a getter and a void setter.
 */
namespace VelteLix
{
    public interface IntRuleFeature : ModelEntity, PrimitiveModelEntity, StudyContainer
    {
        int order();
        void order(int  gporder);
    }
}
