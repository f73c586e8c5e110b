using System;
using System.Windows.Input;

// Stand-in for the native renderer's mouse events (cscontext3d): the event SolnoRen hands to the
// context, and the translation of WPF buttons and modifier keys into the renderer's numbers.
namespace cscontext3d
{
    public enum ManagedMouseEventType
    {
        MOUSE_MOVED, MOUSE_ENTER, MOUSE_LEAVE, MOUSE_WHEEL, KEY_SCROLL_CHANGED,
        BUTTON_DOWN, BUTTON_UP, BUTTON_CLICK, BUTTON_DOUBLE_CLICK,
        KEYBOARD_FOCUS_GAINED, KEYBOARD_FOCUS_LOST
    }

    public class ManagedMouseEvent : IDisposable
    {
        public ManagedMouseEventType Type { get; private set; }
        public int X { get; private set; }
        public int Y { get; private set; }
        public int Modifiers { get; private set; }
        public int Button { get; private set; }
        public int ScrollWheelDelta { get; private set; }

        public ManagedMouseEvent(ManagedMouseEventType type, int x, int y, int modifiers, int button, int scrollWheelDelta)
        {
            Type = type;
            X = x;
            Y = y;
            Modifiers = modifiers;
            Button = button;
            ScrollWheelDelta = scrollWheelDelta;
        }

        public void Dispose()
        {
        }
    }

    public static class MouseEventTranslator
    {
        /// <summary>
        /// Left 1, middle 2, right 3; other buttons 0, which the callers do not send.
        /// </summary>
        public static int getButton(MouseButton button)
        {
            switch (button)
            {
                case MouseButton.Left: return 1;
                case MouseButton.Middle: return 2;
                case MouseButton.Right: return 3;
                default: return 0;
            }
        }

        /// <summary>
        /// Shift 1, control 2, alt 4.
        /// </summary>
        public static int getKeyModifiers()
        {
            ModifierKeys keys = Keyboard.Modifiers;
            return ((keys & ModifierKeys.Shift) != 0 ? 1 : 0)
                | ((keys & ModifierKeys.Control) != 0 ? 2 : 0)
                | ((keys & ModifierKeys.Alt) != 0 ? 4 : 0);
        }
    }
}
