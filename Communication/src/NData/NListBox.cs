/*
 * Describes a list box whose rows come either from ListData or from the separate Values and
 * Descriptions arrays. These are written from outside but read only through getListData or the
 * SourceWidgetBinaryData override. It also decodes the selection mode string.
 */
using System;

namespace Rennetor.NData {
    public class NListBox : NWidget {

        public enum ListSelectionMode {
            Single,
            Extended
        }

        public int[] Selected { get; set; }
        public String[][] ListData { protected get; set; }
        /** Can be used instead of ListData to get the list data*/
        public String[] Values { protected get; set; }
        public String[] Descriptions { protected get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int MinHeight { get; set; }
        // Takes Values (Single/Extended)
        public String SelectionMode { get; set; }
        public bool HorizontallyScrollable { get; set; }
        public bool VerticallyScrollable { get; set; }

        public NListBox() {
            // ListData starts as two null rows, so an untouched list box returns a two-element
            // array of null rows from getListData.
            ListData = new String[2][];
            Width = -1;
            Height = -1;
            MinHeight = -1;
            VerticallyScrollable = true;
        }

        /// <summary>
        /// Exposes ListData untyped; the setter casts, so a value that is not a String[][] throws
        /// InvalidCastException.
        /// </summary>
        public override Object SourceWidgetBinaryData {
            get { return ListData; }
            set { ListData = (String[][])value; }
        }

        public String[][] getListData() {
            // Values takes precedence: when set, it becomes row 0 and Descriptions, possibly null,
            // becomes row 1 of a new array, and ListData is ignored.
            if (Values != null) {
                return new[] { Values, Descriptions };
            }
            return ListData;
        }

        /// <summary>
        /// Accepts "single" or "multiple" in any letter case and maps MULTIPLE to Extended. The
        /// constructor never sets SelectionMode, so calling this before it is set throws
        /// NullReferenceException.
        /// </summary>
        public ListSelectionMode getSelectionMode() {
            if ("SINGLE" == SelectionMode.ToUpper()) {
                return ListSelectionMode.Single;
            }
            if ("MULTIPLE" == SelectionMode.ToUpper()) {
                return ListSelectionMode.Extended;
            }
            throw new Exception("Unkown selection mode");
        }
    }
}
