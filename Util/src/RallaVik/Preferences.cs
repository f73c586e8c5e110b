/*
 * Holds preference values in memory and notifies listeners registered per preference name. Values
 * enter through HandleChange, which stores a batch of name/value pairs and then calls the
 * listeners for the changed names. Get, GetBoolean and GetStringArray read values back and throw
 * CsException when a name is absent or cannot be converted. String arrays are stored as one
 * comma-separated string.
 */
using System.Text;
using Rennetor.Logging;

using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaVik
{
    public class Preferences
    {

        /// <summary>
        /// Created on the first GetInstance call and shared by every later caller.
        /// </summary>
        private static Preferences instance = null;
        private readonly IDictionary<string, string> nameToValue = new Dictionary<string, string>();
        private readonly IDictionary<string, HashSet<IPreferenceListener>> prefsListeners = new Dictionary<string, HashSet<IPreferenceListener>>();

        private Preferences() { }

        public static Preferences GetInstance()
        {
            if (instance == null)
                instance = new Preferences();
            return instance;
        }

        /// <summary>
        /// Listeners are kept in a HashSet, so adding the same listener twice for one name still
        /// notifies it once.
        /// </summary>
        public void AddPreferenceListener(string prefs, IPreferenceListener listener)
        {
            if (!prefsListeners.ContainsKey(prefs))
            {
                prefsListeners.Add(prefs, new HashSet<IPreferenceListener>());
            }
            prefsListeners[prefs].Add(listener);
        }

        public void RemovePreferenceListener(string prefs, IPreferenceListener listener)
        {
            if (prefsListeners.ContainsKey(prefs))
            {
                prefsListeners[prefs].Remove(listener);
            }
        }

        public String Get(String name)
        {
            String value;
            if (nameToValue.TryGetValue(name, out value))
                return value;

            // The message is written as a key followed by '#' and the name, the parameter form
            // that FlLocale.lookupString splits.
            throw new CsException("No_preference_with_the_name_X_was_found#" + name);  //$NON-NLS-1$
        }

        public Boolean GetBoolean(String name)
        {
            String value = Get(name);

            // Only the exact strings "on" and "off" convert; "true", "On" or an empty value
            // throws.
            if (value == "on") //$NON-NLS-1$
            { return true; }
            if (value == "off") //$NON-NLS-1$
            { return false; }

            throw new CsException("Property_X_cannot_be_converted_to_boolean#" + name); //$NON-NLS-1$ 
        }

        public String[] GetStringArray(String prefName)
        {
            String[] val = null;

            if (nameToValue.ContainsKey(prefName))
            {
                val = DecodeToStringArray(nameToValue[prefName]);
            }

            // DecodeToStringArray returns null only for a null stored value, so a stored null
            // throws just like a missing name.
            if (val != null) return val;

            throw new CsException("No_preference_with_the_name_X_was_found#" + prefName); //$NON-NLS-1$
        }

        /// <summary>
        /// Example: "a,b" and "c" encode to "a$cb,c". An empty array encodes to an empty string,
        /// which decodes back to an empty array.
        /// </summary>
        public static String EncodeStringArray(String[] contents)
        {
            StringBuilder buf = new StringBuilder();
            for (int i = 0; i < contents.Length; i++)
                buf.Append(i > 0 ? "," : "").Append(contents[i].Replace(",", "$c")); //$NON-NLS-1$ //$NON-NLS-2$
            // Commas inside items are written as "$c", which DecodeToStringArray turns
            // back into ','.
            return buf.ToString();
        }

        public static String[] DecodeToStringArray(String str)
        {

            if (str == null)
                return null;

            if (str.Length == 0)
                return new string[0];

            String[] split = str.Split(',');

            for (int i = 0; i < split.Length; i++)
                split[i] = split[i].Replace("$c", ","); //$NON-NLS-1$ //$NON-NLS-2$

            return split;
        }

        /// <summary>
        /// Values are stored in a first pass and listeners are called in a second, so a listener
        /// that reads another preference from the same batch already sees its new value. values
        /// must be at least as long as props.
        /// </summary>
        public void HandleChange(string[] props, string[] values)
        {
            for (int i = 0; i < props.Length; ++i)
            {
                if (nameToValue.ContainsKey(props[i]))
                {
                    nameToValue.Remove(props[i]);
                }
                nameToValue.Add(props[i], values[i]);
            }
            for (int i = 0; i < props.Length; ++i)
            {
                if (prefsListeners.ContainsKey(props[i]))
                {
                    foreach (IPreferenceListener listener in prefsListeners[props[i]])
                    {
                        listener.PreferenceChange(props[i], values[i]);
                    }
                }
            }
        }
    }
}
