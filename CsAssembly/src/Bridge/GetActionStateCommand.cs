/*
 * Asks the server for the state of a named action. Beyond the action name, the three constructors
 * add nothing, a view tag, or a view tag and a widget tag.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;

    public class GetActionStateCommand : MainWindowCommand
    {
        public GetActionStateCommand(MainWindow mainWindow, string actionName) : base(mainWindow, BridgeCommand.CommandType.GETACTIONSTATE)
        {
            AddParameter("ActionName", actionName);
        }

        public GetActionStateCommand(MainWindow mainWindow, string viewTag, string actionName) : base(mainWindow, BridgeCommand.CommandType.GETACTIONSTATE)
        {
            AddParameter("ActionName", actionName);
            AddParameter("ViewTag", viewTag);
        }

        /// <summary>
        /// Takes the view tag before the widget tag; passing them swapped would send each one under
        /// the other's name.
        /// </summary>
        public GetActionStateCommand(MainWindow mainWindow, string viewTag, string widgetTag, string actionName) : base(mainWindow, BridgeCommand.CommandType.GETACTIONSTATE)
        {
            AddParameter("ActionName", actionName);
            AddParameter("WidgetTag", widgetTag);
            AddParameter("ViewTag", viewTag);
        }
    }
}
