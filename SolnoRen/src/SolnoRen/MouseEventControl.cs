/*
 * Abstract WPF control that turns mouse, wheel, focus and arrow-key input into
 * ManagedMouseEventType events for the subclass's HandleMouseEvent. It keeps the press point to
 * tell clicks from drags, records whether the latest press was a double click, collects wheel
 * deltas into whole notches, holds mouse capture while any button is down, and maps cursor ids to
 * WPF cursors for subclasses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RallaVik;
using cscontext3d;
using Rennetor.Logging;

using Logger = Rennetor.Logging.Logger;

namespace SolnoRen
{    
    public abstract class MouseEventControl : Control
    {
        /// <summary>
        /// The array index is the cursor id taken by DoSetCursor, so the order matters: 0 is
        /// ScrollAll and 9 is the hide cursor. Reading HIDE_CURSOR here loads that cursor when the
        /// first instance is built.
        /// </summary>
        private Cursor[] cursorTypes = new Cursor[]{
                Cursors.ScrollAll, 
                Cursors.Arrow,
                Cursors.Hand,
                Cursors.Cross, 
                Cursors.SizeNS, 
                Cursors.SizeWE,
                Cursors.SizeAll,
                Cursors.SizeNESW, 
                Cursors.SizeNWSE,
                CustomCursors.HIDE_CURSOR
        };

        /// <summary>
        /// Measured in GetPosition units along each axis separately: with a press at (10,10), a
        /// move to (13,13) still counts as a click, but (14,10) cancels it.
        /// </summary>
        private const int CLICK_RADIUS = 3;

        private const int NO_CLICK = 0;
        private const int CLICK = 1;
        private const int DOUBLE_CLICK = 2;
        /// <summary>
        /// Set to CLICK on press and DOUBLE_CLICK by OnMouseDoubleClick, and back to NO_CLICK after
        /// a drag or a release.
        /// </summary>
        private int m_clickType;

        private Point m_mouseDown;
        private Point m_mousePosition;
        /// <summary>
        /// Wheel delta left over below one 120-unit notch.
        /// </summary>
        int m_mouseWheelAccum;

        protected abstract void HandleMouseEvent(ManagedMouseEventType type_, Point point_, int button_, int scrollWheelDelta_);

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.m_mousePosition = e.GetPosition(this);

            // Checked on every move, even with no button down, against the last press point.
            if ((Math.Abs(this.m_mousePosition.X - m_mouseDown.X) > CLICK_RADIUS) ||
                (Math.Abs(this.m_mousePosition.Y - m_mouseDown.Y) > CLICK_RADIUS))
            {
                m_clickType = NO_CLICK;
                m_mouseWheelAccum = 0;
            }

            HandleMouseEvent(ManagedMouseEventType.MOUSE_MOVED, m_mousePosition, 0, 0);

            e.Handled = true;
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            m_mouseWheelAccum = 0;

            this.m_mousePosition = e.GetPosition(this);
            m_clickType = CLICK;
            m_mouseDown = this.m_mousePosition;

            int button_ = MouseEventTranslator.getButton(e.ChangedButton);
            // Only buttons that getButton maps to a positive number are forwarded, captured and
            // focused; other buttons are left unhandled.
            if (button_ > 0)
            {
                HandleMouseEvent(ManagedMouseEventType.BUTTON_DOWN, m_mouseDown, button_, 0);
                if (!this.IsMouseCaptured)
                {
                    this.CaptureMouse();
                }

                this.Focus();

                e.Handled = true;

            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {

            m_mouseWheelAccum = 0;

            this.m_mousePosition = e.GetPosition(this);

            if (IsMouseCaptured)
            {
                // Capture is kept while any of the three buttons is still down, so releasing one
                // of two held buttons does not release capture.
                if (!(Mouse.RightButton == MouseButtonState.Pressed
                    || Mouse.LeftButton == MouseButtonState.Pressed
                    || Mouse.MiddleButton == MouseButtonState.Pressed)
                    )
                {
                    this.ReleaseMouseCapture();
                }
            }

            int button_ = MouseEventTranslator.getButton(e.ChangedButton);
            if (button_ > 0)
            {
                // BUTTON_UP is always sent first; at most one of BUTTON_CLICK or
                // BUTTON_DOUBLE_CLICK follows, depending on m_clickType.
                HandleMouseEvent(ManagedMouseEventType.BUTTON_UP, m_mousePosition, button_, 0);

                // Maybe click or double click
                if (m_clickType == CLICK)
                    HandleMouseEvent(ManagedMouseEventType.BUTTON_CLICK, m_mousePosition, button_, 0);
                if (m_clickType == DOUBLE_CLICK)
                    HandleMouseEvent(ManagedMouseEventType.BUTTON_DOUBLE_CLICK, m_mousePosition, button_, 0);

                m_clickType = NO_CLICK;

                e.Handled = true;
            }
            base.OnMouseUp(e);
        }
        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            m_mouseWheelAccum = 0;

            // This only records the state; BUTTON_DOUBLE_CLICK is sent at the next button-up,
            // unless a drag cancels it first.
            m_clickType = DOUBLE_CLICK;
            e.Handled = true;

            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            m_mouseWheelAccum = 0;

            this.m_mousePosition = e.GetPosition(this);
            HandleMouseEvent(ManagedMouseEventType.MOUSE_ENTER, m_mousePosition, 0, 0);

            e.Handled = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            m_mouseWheelAccum = 0;

            this.m_mousePosition = e.GetPosition(this);
            HandleMouseEvent(ManagedMouseEventType.MOUSE_LEAVE, m_mousePosition, 0, 0);

            e.Handled = true;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            this.m_mousePosition = e.GetPosition(this);

            // Accumulate until complete clicks of 120
            m_mouseWheelAccum += e.Delta;
            // Deltas of 60 then 60 send 0 and then 1, with the remainder back at 0. A delta of
            // -200 sends -1 and keeps -80, because C# division truncates toward zero. An event is
            // sent even when the count is 0.
            int scrollWheelDelta_ = m_mouseWheelAccum / 120;
            m_mouseWheelAccum %= 120;

            HandleMouseEvent(ManagedMouseEventType.MOUSE_WHEEL, m_mousePosition, 0, scrollWheelDelta_);


            e.Handled = true;
            base.OnMouseWheel(e);
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Focus events carry the last known mouse position.
            HandleMouseEvent(ManagedMouseEventType.KEYBOARD_FOCUS_GAINED, m_mousePosition, 0, 0);
            base.OnGotKeyboardFocus(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            HandleMouseEvent(ManagedMouseEventType.KEYBOARD_FOCUS_LOST, m_mousePosition, 0, 0);
            base.OnLostKeyboardFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Up sends +1 and Down sends -1 and clears any pending wheel remainder; other keys go
            // on unhandled.
            if ((e.Key == Key.Up) || (e.Key == Key.Down))
            {
                m_mouseWheelAccum = 0;

                HandleMouseEvent(ManagedMouseEventType.KEY_SCROLL_CHANGED, m_mousePosition, 0, e.Key == Key.Up ? 1 : -1);
                e.Handled = true;
            }
 
            base.OnKeyDown(e);
        }

        protected void DoSetCursor(int cursorId)
        {
            // There are ten entries, so valid ids are 0 to 9; any other id is ignored and the
            // current cursor stays.
            if ((cursorId < 0) || (cursorId >= cursorTypes.GetLength(0)))
            {
                return;
            }

            this.Cursor = cursorTypes[cursorId];
        }

        protected void DoSetKeyboardFocus()
        {
            this.Focus();
        }
    }
}
