/*
 * Declares a one-method callback that receives a ModelChangeInfo object.
 */
namespace VelteLix.Util
{
    public interface ModelChangedHandler
    {
        void HandleModelChangeOnServer(ModelChangeInfo modelChangeInfo);
    }
}
