/*
 * Holds one named property as a string and reads it back as text, an integer or a comma-separated
 * integer list. GetString and GetInt fall back to a type-dependent default when no value has been
 * set.
 */
using System;
namespace ExcelAddIn1 {
    public class PropEntry : IPropEntry {
        private PropTypes type;  // type of entry
        private string defaultvalue;  // default of Property
        public  string Name { get; private set; }  // name of property
        public string PropValue { get; private set; } // value of Property
        /// <summary>
        /// Type names are matched case-insensitively, so "PropInt" and "propint" both give a
        /// default of "1". An unrecognised name sets only Name, and a null t throws.
        /// </summary>
        public void SetDefaultValue(string name, string t) {
            Name = name;
            switch (t.ToLowerInvariant()) {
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
        public void SetValue(string value) {
            PropValue = value;
        }
        public string GetString() {
            return PropValue ?? defaultvalue;
        }
        public int GetInt() {
            // Throws FormatException for text that is not an integer, such as "1.5", and throws
            // when both the value and the default are null.
            return int.Parse(PropValue ?? defaultvalue);
        }
        public int[] GetIntArray() {
            return GetIntArray(0);
        }
        /// <summary>
        /// Does not fall back to the default: an unset value gives an empty array. Each part is
        /// parsed and shifted by offset, so "1,3" with offset -1 gives {0, 2}; an empty string
        /// fails to parse.
        /// </summary>
        public int[] GetIntArray(int offset) {
            if (PropValue == null) {
                return new int[0];
            }
            string[] parts = PropValue.Split(',');
            int[] values = new int[parts.Length];
            for (int index = 0; index < parts.Length; index++) {
                values[index] = int.Parse(parts[index]) + offset;
            }
            return values;
        }
    }
}
