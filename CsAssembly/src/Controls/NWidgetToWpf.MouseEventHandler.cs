/*
 * Turns WPF mouse events on one widget into WidgetMouseCommands run through the window's command
 * manager. Each command carries the widget and view tags given at construction. Each public
 * handler has a WPF event-handler signature and passes a fixed event name and a number to Send.
 * That number is the mapped button for press, release, click and double click, the wheel delta for
 * wheel moves, and 0 for move, enter and exit.
 */
using System.Windows;
using System.Windows.Input;
using IxteTia.Bridge;

namespace IxteTia.Controls
{
    public partial class NWidgetToWpf
    {
        /// <summary>
        /// Sends the mouse events a widget listens to as widget mouse commands: the event name, the
        /// button (1 left, 2 middle, 3 right; the delta for the wheel) and the modifier keys.
        /// </summary>
        public class MouseEventHandler
        {
            private readonly string widgetTag;
            private readonly string viewTag;
            private readonly MainWindow mainWindow;

            public MouseEventHandler(string widgetTag, string viewTag, MainWindow mainWindow)
            {
                this.widgetTag = widgetTag;
                this.viewTag = viewTag;
                this.mainWindow = mainWindow;
            }

            private void Send(string mouseEvent, int button)
            {
                // Modifiers are read from Keyboard at send time and passed as raw WPF ModifierKeys
                // flags (Alt 1, Control 2, Shift 4, Windows 8), not as KeyStroke's bits.
                mainWindow.CommandManager.Run(new WidgetMouseCommand(mainWindow, widgetTag, viewTag, mouseEvent, button, (int)Keyboard.Modifiers));
            }

            private static int Button(MouseButtonEventArgs e)
            {
                switch (e.ChangedButton)
                {
                    case MouseButton.Left: return 1;
                    case MouseButton.Middle: return 2;
                    case MouseButton.Right: return 3;
                    // XButton1 and XButton2 give 0, the same number that move, enter and exit
                    // events send.
                    default: return 0;
                }
            }

            public void HandleMouseDown(object sender, MouseButtonEventArgs e) => Send("PRESSED", Button(e));

            public void HandleMouseUp(object sender, MouseButtonEventArgs e) => Send("RELEASED", Button(e));

            public void HandleMouseClick(object sender, MouseButtonEventArgs e) => Send("CLICKED", Button(e));

            /// <summary>
            /// A double click raised with plain RoutedEventArgs carries no button, so it is
            /// reported as the left button, 1.
            /// </summary>
            public void HandleMouseDoubleClick(object sender, RoutedEventArgs e) => Send("DOUBLECLICKED", e is MouseButtonEventArgs ? Button((MouseButtonEventArgs)e) : 1);

            public void HandleMouseMove(object sender, MouseEventArgs e) => Send("MOVED", 0);

            /// <summary>
            /// The delta is signed: one standard notch rolled away from the user arrives as 120,
            /// and one rolled toward the user arrives as -120.
            /// </summary>
            public void HandleMouseWheel(object sender, MouseWheelEventArgs e) => Send("WHEELMOVED", e.Delta);

            public void HandleMouseEnter(object sender, MouseEventArgs e) => Send("ENTER", 0);

            public void HandleMouseExit(object sender, MouseEventArgs e) => Send("EXIT", 0);
        }
    }
}
