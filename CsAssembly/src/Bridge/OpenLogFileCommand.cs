/*
 * Asks the server to open the log file, giving it a client temporary file path obtained for html.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;
    using RallaVik;

    public class OpenLogFileCommand : BridgeCommand
    {
        public OpenLogFileCommand() : base(CommandType.OPENLOGFILE)
        {
            AddParameter("ClientPath", SystemUtil.GetTempFilePath("html"));
        }
    }
}
