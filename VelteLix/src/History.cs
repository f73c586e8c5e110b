/*
 * History contract with enable and disable calls and a completion flag, set with complete and read
 * with isComplete.
 */
namespace VelteLix
{
    public interface History : ModelEntity, PrimitiveModelEntity
    {
        //
        // VelteLix.History methods
        //

        void enable();
        void disable();

        void complete(bool isComplete);
        bool isComplete();
    }
}
