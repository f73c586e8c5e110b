/*
 * A CADOPERATIONREPLY command with no parameters that overrides IsBlocking to return false.
 */
namespace Rennetor.Command
{
    public class CadOpReplyCommand : BridgeCommand {
        public CadOpReplyCommand() : base(CommandType.CADOPERATIONREPLY) { 
        }
        public override bool IsBlocking() {
            return false;
        }
    }
}
