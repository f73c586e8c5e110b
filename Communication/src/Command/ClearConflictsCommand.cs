/*
 * Sends a CLEARCONFLICTS command whose only parameter is the given ModelID.
 */
namespace Rennetor.Command
{
    public class ClearConflictsCommand : BridgeCommand {
        public ClearConflictsCommand(int modelID) : base(CommandType.CLEARCONFLICTS) {
            AddParameter("ModelID", modelID);
        }
    }
}
