/*
 * Reports a change to a widget's value to the server, sending the widget tag, the view tag, the
 * widget type name and the value. Most constructors chain to the full one, which can also take a
 * control. When that control sits in a dialog view window, the command stops being sendable once
 * that window is closed. The command is also marked to be ignored after dispose.
 */
namespace IxteTia.Bridge
{
    using IxteTia.Controls;
    using System;
    using System.Windows;
    using Rennetor.Command;

    public class WidgetChangeCommand : MainWindowCommand
    {
        /// <summary>
        /// Each member is sent under its name through ToString.
        /// </summary>
        public enum ChangeWidgetType
        {
            BROWSER,
            CHECKBORDERPANEL,
            CHECKBOX,
            CHECKBOX_SELECTOR,
            CODEAREA,
            COLOR,
            COMBOBOX,
            LISTBOX,
            PUSHBUTTON,
            RADIO,
            SECTION,
            SLIDER,
            TABBEDPANE,
            TABLE,
            TEXTAREA,
            TEXTFIELD,
            TOGGLEBUTTON,
            TREE
        }

        /// <summary>
        /// Stays null unless a control was passed and its parent window is a dialog view window.
        /// </summary>
        private DialogViewWindow parent;

        /// <summary>
        /// With no value given, an empty string array is sent as the value.
        /// </summary>
        public WidgetChangeCommand(MainWindow mainWindow, string tag, string viewTag, ChangeWidgetType type) 
            : this(mainWindow, tag, viewTag, type, new string[] {})
        {
        }
        
        /// <summary>
        /// Wraps the single value in a one-item array; no control is given, so no dialog window is
        /// tracked.
        /// </summary>
        public WidgetChangeCommand(MainWindow mainWindow, string tag, string viewTag, ChangeWidgetType type, string value) 
            : this(mainWindow, null as System.Windows.FrameworkElement, tag, viewTag, type, CommandType.WIDGETCHANGE, new string[] { value }) 
        {
        }

        public WidgetChangeCommand(MainWindow mainWindow, System.Windows.FrameworkElement control, string tag, string viewTag, ChangeWidgetType type, string value)
            : this(mainWindow, control, tag, viewTag, type, CommandType.WIDGETCHANGE, new string[] { value })
        {
        }

        public WidgetChangeCommand(MainWindow mainWindow, string tag, string viewTag, ChangeWidgetType type, string[] value) : this(mainWindow, null as FrameworkElement, tag, viewTag, type, CommandType.WIDGETCHANGE, value)
        {
        }

        /// <summary>
        /// Sends an int array as the value and never sets parent, so the dialog window check never
        /// applies to it.
        /// </summary>
        public WidgetChangeCommand(MainWindow mainWindow, string tag, string viewTag, ChangeWidgetType type, int[] value) : base(mainWindow, CommandType.WIDGETCHANGE)
        {
            AddParameter("Tag", tag);
            AddParameter("View", viewTag);
            AddParameter("Type", type.ToString());
            AddParameter("Value", value);
        }

        public WidgetChangeCommand(MainWindow mainWindow, FrameworkElement control, string tag, string viewTag, ChangeWidgetType type, CommandType commandType, string[] value) : base(mainWindow, commandType)
        {
            AddParameter("Tag", tag);
            AddParameter("View", viewTag);
            AddParameter("Type", type.ToString());
            AddParameter("Value", value);
            if (control != null)
            {
                // The as cast leaves parent null when the parent window is of another type, and
                // then no closed check is made.
                this.parent = WidgetUtil.GetParentWindow(control) as DialogViewWindow;
            }
        }

        public override bool IgnoreAfterDispose()
        {
            return true;
        }

        public override bool CommandIsSendable(bool disposeCommandSent, DateTime lastErrorTime)
        {
            if (!base.CommandIsSendable(disposeCommandSent, lastErrorTime))
            {
                return false;
            }
            // The base check must pass first. After that the command is sendable when no dialog
            // window is tracked, or when the tracked window is still open.
            return (this.parent == null || !this.parent.IsClosed);
        }
    }
}
