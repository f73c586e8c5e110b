/*
 * A non-blocking RESPONSE command with no parameters of its own.
 */
using Rennetor.NData;

namespace Rennetor.Command
{
    public class ResponseCommand : BridgeCommand {

        public ResponseCommand() : base(CommandType.RESPONSE) {
        }

        public override bool IsBlocking() {
            return false;
        }

    }
}
