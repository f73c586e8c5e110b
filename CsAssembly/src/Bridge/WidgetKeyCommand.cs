/*
 * Builds the WIDGETKEY request for a key press or release on a widget. The view tag is sent under
 * View, not ViewTag.
 */
using Rennetor.NData;

namespace IxteTia.Bridge {
    public class WidgetKeyCommand : MainWindowCommand {
        #region Constructors
        public WidgetKeyCommand(MainWindow mainWindow, string tag,
                                string viewTag, int key, bool pressed)
            : base(mainWindow, CommandType.WIDGETKEY) {
            AddParameter("Tag", tag);
            AddParameter("View", viewTag);
            AddParameter("Key", key);
            AddParameter("Pressed", pressed);
        }

        /// <summary>
        /// Called after construction to attach the widget type's enum name and its current value as
        /// text.
        /// </summary>
        public void AddUpdateWidgetValue(NWidgetChange.WidgetType widgetType, string value) {
            AddParameter("UpdateWidgetType", widgetType.ToString());
            AddParameter("UpdateWidgetValue", value);
        }
        #endregion
    }
}
