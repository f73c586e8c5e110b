/*
 * A PREFSERRORCHECK command, bound to no main window, adding no parameters.
 */
using Rennetor.Command;
using RallaVik;

namespace IxteTia.Bridge {
    class PrefsErrorCheckCommand : BridgeCommand {
        public PrefsErrorCheckCommand() : base(CommandType.PREFSERRORCHECK) {
        }
    }
}
