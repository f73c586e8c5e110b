/*
 * Builds the graphics initialization command for a given step.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;

    internal class InitializeGraphicsCommand : BridgeCommand
    {
        public InitializeGraphicsCommand(int step, string[] systemFonts, string objectToSelect = null, string desktopTag = null, bool makeNewModel = false) :
            base(CommandType.INITIALIZE_GRAPHICS)
        {
            AddParameter("Step", step);
            // Each optional argument is sent only when it is non-null, and NewModel only when
            // true. A call with just a step and null fonts sends the Step parameter alone.
            if (systemFonts != null)
            {
                AddParameter("SystemFonts", systemFonts);
            }
            if (objectToSelect != null)
            {
                AddParameter("ObjectToSelect", objectToSelect);
            }
            if (desktopTag != null)
            {
                AddParameter("DesktopTag", desktopTag);
            }
            if (makeNewModel)
            {
                AddParameter("NewModel", true);
            }
        }
    }
}
