/*
 * Builds a DISPOSE command with a ResetModel flag, true by default. While being constructed, it
 * writes the model info map file if LibraryManager says it needs refreshing, then clears that
 * flag.
 */
using Rennetor.CommunicationUtil;
using RallaVik;

namespace Rennetor.Command
{
    public class DisposeCommand : BridgeCommand {

        public DisposeCommand() : this(true) {
        }

        public DisposeCommand(bool resetModelOnServer) : base(CommandType.DISPOSE) {
            AddParameter("ResetModel", resetModelOnServer);
            UpdateModelInfoFile();
        }

        private static void UpdateModelInfoFile() {
            if (LibraryManager.GetRefreshModelInfoMapFile()) {
                LibraryManager.WriteModelInfoMapFile();
                LibraryManager.ResetRefreshModelInfoMapFile();
            }
        }
    }
}
