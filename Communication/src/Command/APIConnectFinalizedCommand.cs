namespace Rennetor.Command
{
    /// <summary>
    /// Command to send after the API connection is setup (ClientRoot set). Used as a hook 
    /// by the grpahics server.
    /// </summary>
    public class APIConnectFinalizedCommand : BridgeCommand {
        /// <summary>
        /// Carries no parameters; the command type alone is the signal.
        /// </summary>
        public APIConnectFinalizedCommand() : base(CommandType.CONNECTFINALIZED) {

        }
    }
}
