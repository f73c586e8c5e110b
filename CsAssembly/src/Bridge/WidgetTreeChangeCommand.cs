/*
 * Builds WIDGETTREECHANGE requests for a tree widget. It sends the change type by enum name, the
 * node values, and a flag saying whether the user made the change.
 */
using IxteTia.Controls;
using System.Windows;
namespace IxteTia.Bridge {
    public class WidgetTreeChangeCommand : WidgetChangeCommand {
        #region Enums
        public enum ChangeType {
            EXPAND,
            EXPANDALL,
            COLLAPSE,
            SELECT,
            DELETE_NODE
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Shorthand for a single value: wraps it in an array and marks the change as user-made by
        /// setting UserCommand to true.
        /// </summary>
        public WidgetTreeChangeCommand(MainWindow mainWindow, string tag, string viewTag,
                                       ChangeType changeType, string value)
            : this(mainWindow, tag, viewTag, changeType, new string[]{value}, true) {
        }

        public WidgetTreeChangeCommand(MainWindow mainWindow, string tag, string viewTag,
                                       ChangeType changeType, string[] value, bool userCommand)
            : base(mainWindow, null, tag, viewTag, ChangeWidgetType.TREE, CommandType.WIDGETTREECHANGE, value) {
            AddParameter("ChangeType", changeType.ToString());
            AddParameter("UserCommand", userCommand);
        }
        #endregion
    }
}
