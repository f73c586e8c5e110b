/*
 * Stores a named property value as a string and reads it back as a string, an integer or an
 * integer list. When no value is set, each property type supplies its own default. SetDefaultValue
 * fixes the name, the type and the default, so it must run before GetString or GetInt can fall
 * back. SetValue overrides that default for all readers.
 */
using System;

using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    public class PropEntry : IPropEntry
    {
        #region Fields - Non-Public

        private PropTypes type;
        private String defaultvalue;
        #endregion

        #region Implementation of IPropEntry

        public String Name { get; private set; }
        public String PropValue { get; private set; }

        public void SetDefaultValue (String name, String t)
        {
            Name = name;
            // The type name is matched case-insensitively. An unlisted name leaves type and
            // default unchanged, and a null t throws NullReferenceException.
            switch (t.ToLowerInvariant ())
            {
                case "propstring":
                    type = PropTypes.PropString;
                    defaultvalue = "";
                    break;
                case "propint":
                    type = PropTypes.PropInt;
                    defaultvalue = "1";
                    break;
                case "propintarray":
                    type = PropTypes.PropIntArray;
                    defaultvalue = "1";
                    break;
            }
        }

        public void SetValue (String value)
        {
            PropValue = value;
        }

        public String GetString ()
        {
            if (PropValue == null)
            {
                return defaultvalue;
            }
            return PropValue;
        }

        public Int32 GetInt ()
        {
            if (PropValue == null)
            {
                // With no value, the type default is parsed: "1" gives 1, while the PropString
                // default "" makes Int32.Parse throw FormatException.
                return Int32.Parse (defaultvalue);
            }
            return Int32.Parse (PropValue);
        }

        public Int32[] GetIntArray ()
        {
            return GetIntArray (0);
        }

        /// <summary>
        /// Splits a comma list and adds offset to each item, so "1,3" with offset -1 gives [0,2].
        /// Int32.Parse accepts surrounding spaces, so "1, 3" also works, but an empty item throws
        /// FormatException.
        /// </summary>
        public Int32[] GetIntArray (Int32 offset)
        {
            if (PropValue == null)
            {
                // With no value this returns an empty array, not the "1" default that GetInt would
                // use.
                return new Int32[0];
            }
            String[] parts = PropValue.Split (',');
            Int32[] values = new Int32[parts.Length];
            for (Int32 i = 0; i < parts.Length; i++)
            {
                values[i] = Int32.Parse (parts[i]) + offset;
            }
            return values;
        }
        #endregion
    }
}
