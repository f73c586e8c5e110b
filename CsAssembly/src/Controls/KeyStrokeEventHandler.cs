/*
 * Turns key presses and releases on a widget into WidgetKeyCommand requests when the stroke is in
 * the configured list; a stroke is a key plus the current modifiers, encoded by KeyStroke. When
 * the source is a text box, its current text can be sent along with the command. For a fixed set
 * of store strokes, the box's stored old and unformatted values are also reset to that text. The
 * event is marked handled only for strokes that were sent and that also appear in the consumed
 * list.
 */
namespace IxteTia.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Rennetor.NData;

    using IxteTia.Bridge;

    public class KeyStrokeEventHandler
    {
        /// <summary>
        /// Wildcard: in either list it matches every stroke.
        /// </summary>
        public const int ANY_KEY = -1;

        private string widgetTag;

        private string viewTag;

        private MainWindow mainWindow;

        private List<int> keyStrokes = new List<int>();

        /// <summary>
        /// This list is checked only after a stroke has matched keyStrokes, so entries missing
        /// there never consume anything.
        /// </summary>
        private List<int> consumedKeyStrokes = new List<int>();

        public KeyStrokeEventHandler(int[] keys, int[] consumedKeys, string widgetTag, string viewTag, MainWindow mainWindow)
        {
            this.widgetTag = widgetTag;
            this.viewTag = viewTag;
            this.mainWindow = mainWindow;

            // keys must not be null, because List.AddRange throws on null; consumedKeys may be
            // null.
            this.keyStrokes.AddRange(keys);
            if (consumedKeys != null)
            {
                this.consumedKeyStrokes.AddRange(consumedKeys);
            }
        }

        public void HandleKeyDown(object sender, KeyEventArgs e)
        {
            this.HandleKey(e, true);
        }

        public void HandleKeyUp(object sender, KeyEventArgs e)
        {
            this.HandleKey(e, false);
        }

        private void HandleKey(KeyEventArgs e, bool down)
        {
            UIElement control = e.Source as UIElement;
            // Keys arriving at a control that is not hit-test visible are ignored completely.
            if (control.IsHitTestVisible)
            {
                NWidgetChange.WidgetType modifiedWidgetType = NWidgetChange.WidgetType.ANY;
                string widgetValue = null;

                // This returns NO unless the source is a text box, so text is only ever captured
                // from text boxes.
                KeyStrokeEventHandler.StoreValue store = this.IsKeyTriggerStoreValue(e);
                if (store != StoreValue.NO)
                {
                    TextBox textbox = control as TextBox;
                    if (textbox != null)
                    {
                        modifiedWidgetType = NWidgetChange.WidgetType.TEXTFIELD;
                        widgetValue = textbox.Text;
                    }
                }

                int keyStroke = new KeyStroke(e.Key, KeyStroke.GetCurrentPressedKeyboardModifiers()).KeyValue;
                if (IsKeyContained(this.keyStrokes.ToArray(), keyStroke))
                {
                    WidgetKeyCommand command = new WidgetKeyCommand(this.mainWindow, this.widgetTag, this.viewTag, keyStroke, down);
                    if (widgetValue != null)
                    {
                        command.AddUpdateWidgetValue(modifiedWidgetType, widgetValue);
                        if (store == StoreValue.STORETRIGGER)
                        {
                            // after store, the server payload must be updated with the updated text, but may be unchanged, so a change event will not be generated at all in the widget update
                            this.RealignClientWidgetData(control);
                        }
                    }

                    this.mainWindow.CommandManager.Run(command);
                    // Only strokes that were sent can be consumed; a key that was not sent always
                    // keeps routing.
                    if (IsKeyContained(this.consumedKeyStrokes.ToArray(), keyStroke))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the current text the box's old value, and also its unformatted value when one is
        /// already set, so the client's stored baseline matches the text the command carries.
        /// </summary>
        private void RealignClientWidgetData(UIElement control)
        {
            TextBox textbox = control as TextBox;
            if (textbox != null)
            {
                string newValue = textbox.Text;
                AttachedProperties.SetOldValue(textbox, newValue);
                if (AttachedProperties.GetUnformattedValue(textbox) != null)
                {
                    AttachedProperties.SetUnformattedValue(textbox, newValue);
                }
            }
        }

        /// <summary>
        /// Example: with keys {-1} every stroke matches; with {5, 7} only strokes 5 and 7 match.
        /// </summary>
        private static bool IsKeyContained(int[] keys, int stroke)
        {
            return keys.Contains(ANY_KEY) || keys.Contains(stroke);
        }

        /// <summary>
        /// If the list contains ANY_KEY, the result is STORE: the text is sent but the box is not
        /// realigned. STORETRIGGER needs the stroke to be in both the configured list and the fixed
        /// store set. Anything else gives NO, including every source that is not a text box.
        /// </summary>
        private KeyStrokeEventHandler.StoreValue IsKeyTriggerStoreValue(KeyEventArgs e)
        {
            if (e.Source != null && e.Source is TextBox)
            {
                if (this.keyStrokes.Contains(ANY_KEY))
                {
                    return StoreValue.STORE;
                }

                int keyStroke = new KeyStroke(e.Key, KeyStroke.GetCurrentPressedKeyboardModifiers()).KeyValue;
                // This array holds no ANY_KEY, so checking against it is plain membership.
                int[] STORE_KEY_STROKES = { 10, 162, 128, 129 };
                if (IsKeyContained(this.keyStrokes.ToArray(), keyStroke) && IsKeyContained(STORE_KEY_STROKES, keyStroke))
                {
                    return StoreValue.STORETRIGGER;
                }
            }

            return StoreValue.NO;
        }

        /// <summary>
        /// NO sends no text, STORE sends the text, and STORETRIGGER sends it and realigns the box's
        /// stored values.
        /// </summary>
        private enum StoreValue
        {
            NO,
            STORE,
            STORETRIGGER
        }
    }
}
