/*
 * Changes to a list box: all-items and select-all flags, the selection, removed and added indices,
 * and the added values and descriptions.
 */
using System.Linq;

namespace Rennetor.NData {

    public class NListBoxDelta {
        
        public bool AllItems { get; set; }
        public bool SelectAll { get; set; }

        public int[] Selection { get; set;  }

        public int[] Removed { get; set; }
        public int[] Added { get; set; }
        public string[] AddedValues { get; set; }
        public string[] AddedDescrs { get; set; }

        /// <summary>
        /// The added arrays start empty rather than null.
        /// </summary>
        public NListBoxDelta() {
            AddedValues = new string[0];
            AddedDescrs = new string[0];
        }

        /// <summary>
        /// Casts the object to string[][], then uses the first array as AddedValues and the second
        /// as AddedDescrs. Missing arrays leave the empty defaults, and a null input leaves both
        /// unchanged. An object of any other type makes the cast throw InvalidCastException.
        /// </summary>
        public void setSourceWidgetBinaryData(object sourceWidgetBinaryData) {
            string[][] items = (string[][]) sourceWidgetBinaryData;

            if(items!=null) {
                if( System.Linq.Enumerable.Count( items ) > 0 ) {
                    AddedValues = items[0];

                }

                if( System.Linq.Enumerable.Count( items ) > 1 ) {
                    AddedDescrs = items[1];
                }
            }
        }
    }
}
