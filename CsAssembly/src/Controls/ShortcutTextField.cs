/*
 * A text box that records a key combination instead of text. Every key is handled in preview, so
 * no character is ever typed, and the text shows the string form of the captured stroke. Delete or
 * Backspace clears it, Escape and one modifier state are ignored, and keys pressed without any
 * modifier change nothing.
 */
namespace IxteTia.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class ShortcutTextField : TextBox
    {
        public ShortcutTextField()
        {
            // use Preview to gain key events from the window
            this.PreviewKeyDown += this.handleKeyDown;
            // Implicit styles match only the exact type, so the TextBox style is referenced
            // explicitly.
            this.SetResourceReference(StyleProperty, typeof(TextBox));
        }

        private void handleKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            int modifiers = KeyStroke.GetCurrentPressedKeyboardModifiers();
            Key key = e.Key;
            if (key == Key.System)
            {
                // While Alt is held, WPF reports Key.System and puts the real key in SystemKey.
                key = e.SystemKey;
            }

            if (key == Key.Escape || modifiers == 256)
            {
                return;
            }
            else if (key == Key.Delete || key == Key.Back)
            {
                this.Text = string.Empty;
            }
            else if (modifiers != 0)
            {
                int keyValue = KeyStroke.getKeyValue(key, modifiers);
                if (keyValue != 0)
                {
                    KeyStroke newStroke = new KeyStroke(keyValue);
                    // A stroke whose value or key comes out as zero is rejected, leaving the text
                    // unchanged.
                    if (newStroke.Key != 0)
                    {
                        this.Text = newStroke.GetStringRepres();
                        this.CaretIndex = this.Text.Length;
                    }
                }
            }
        }
    }
}
