/*
 * Callback that receives a CommandAnswer, the type RunAndWait passes to a responder.
 */
using Rennetor.NData;

namespace Rennetor.Communication {
    public interface IRunAndWaitResponder
    {
        void ResponseAction(CommandAnswer answer);
    }
}
