/*
 * A command with no parameters, whose type the caller chooses.
 */
namespace Rennetor.Command
{
    public class BasicPostInitializeCommand : BridgeCommand {

        public BasicPostInitializeCommand(CommandType commandType) : base(commandType) {
        }

    }
}
