/*
 * A blocking SAVEPREFERENCES command with no parameters.
 */
namespace Rennetor.Command
{
    public class SavePreferencesCommand : BridgeCommand {
        public SavePreferencesCommand() : base(CommandType.SAVEPREFERENCES){ 
        }       
    }
}
