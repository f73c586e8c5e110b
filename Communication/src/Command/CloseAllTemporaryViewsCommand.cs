/*
 * A blocking CLOSEALLTEMPORARYVIEWS command with no parameters.
 */
namespace Rennetor.Command
{
    public class CloseAllTemporaryViewsCommand : BridgeCommand {
        public CloseAllTemporaryViewsCommand() : base(CommandType.CLOSEALLTEMPORARYVIEWS) {
        }
    }
}
