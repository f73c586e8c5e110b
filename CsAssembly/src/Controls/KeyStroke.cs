using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace IxteTia.Controls
{
    /// <summary>
    /// A key with its modifiers, as one int value (the key in the low byte, the modifier bits
    /// above it) that the server's accelerators and key listeners name, or as text such as
    /// "ctrl shift Z".
    /// </summary>
    public class KeyStroke
    {
        public const int NONE = 0;
        public const int SHIFT = 64;
        public const int CTRL = 128;
        public const int META = 256;
        public const int ALT = 512;

        private static readonly Dictionary<string, int> modifierNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "shift", SHIFT }, { "ctrl", CTRL }, { "control", CTRL }, { "meta", META }, { "alt", ALT }
        };

        public KeyStroke(Key key, int modifiers)
        {
            Key = key;
            Modifiers = modifiers;
        }

        public KeyStroke(int keyValue) : this((Key)(keyValue & 0xFF), keyValue >> 8) { }

        /// <summary>
        /// Parses "ctrl shift Z" or "Ctrl+Shift+Z": every word but the last is a modifier, the last
        /// is the key. An unknown key gives Key.None.
        /// </summary>
        public KeyStroke(string text)
        {
            string[] words = text.Split(new[] { ' ', '+' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string word in words.Take(words.Length - 1))
            {
                int modifier;
                if (modifierNames.TryGetValue(word, out modifier))
                {
                    Modifiers |= modifier;
                }
            }
            Key key;
            string keyName = words.Length > 0 ? words[words.Length - 1] : "";
            if (keyName.Length == 1 && char.IsDigit(keyName[0]))
            {
                keyName = "D" + keyName;
            }
            Key = Enum.TryParse(keyName, true, out key) ? key : Key.None;
        }

        public Key Key { get; private set; }

        public int Modifiers { get; private set; }

        public int KeyValue => getKeyValue(Key, Modifiers);

        public static int getKeyValue(Key key, int modifiers) => (modifiers << 8) | (int)key;

        public static int GetCurrentPressedKeyboardModifiers()
        {
            ModifierKeys keys = Keyboard.Modifiers;
            int modifiers = NONE;
            if ((keys & ModifierKeys.Shift) != 0) modifiers |= SHIFT;
            if ((keys & ModifierKeys.Control) != 0) modifiers |= CTRL;
            if ((keys & ModifierKeys.Windows) != 0) modifiers |= META;
            if ((keys & ModifierKeys.Alt) != 0) modifiers |= ALT;
            return modifiers;
        }

        /// <summary>
        /// The text a shortcut field shows, e.g. "Ctrl+Shift+Z".
        /// </summary>
        public string GetStringRepres()
        {
            List<string> parts = new List<string>();
            if ((Modifiers & CTRL) != 0) parts.Add("Ctrl");
            if ((Modifiers & ALT) != 0) parts.Add("Alt");
            if ((Modifiers & SHIFT) != 0) parts.Add("Shift");
            if ((Modifiers & META) != 0) parts.Add("Meta");
            parts.Add(Key >= Key.D0 && Key <= Key.D9 ? ((int)(Key - Key.D0)).ToString() : Key.ToString());
            return string.Join("+", parts);
        }
    }
}
