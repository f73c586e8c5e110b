/*
 * Sends a mouse event on a widget, together with a button value and a modifiers value.
 */
namespace IxteTia.Bridge
{
    using Rennetor.Command;

    public class WidgetMouseCommand : MainWindowCommand
    {
        public WidgetMouseCommand(MainWindow mainWindow, string tag, string viewTag, string mouseEvent, int button, int modifiers) : base(mainWindow, BridgeCommand.CommandType.WIDGETMOUSE)
        {
            AddParameter("Tag", tag);
            AddParameter("View", viewTag);
            AddParameter("Event", mouseEvent);

            // For wheel events the button argument carries the wheel delta, and it is sent under
            // Delta instead of Button.
            if (mouseEvent == "WHEELMOVED") {
                AddParameter("Delta", button);
            } else {
                AddParameter("Button", button);
            }

            AddParameter("Modifiers", modifiers);
        }
    }
}
