/*
 * Describes a table: its columns, content, scroll and sizing options, sorting and key lists. The
 * constructor creates an empty Columns list and sets MinSize to true. Content, EditKeys and
 * ConsumedEditKeys stay null until set.
 */
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NTable : NWidget {
        public List<NTableColumn> Columns { get; set; }
        public NTableContent Content { get; set; }
        public bool VerticalScroll { get; set; }
        public bool HorizontalScroll { get; set; }
        public bool ProhibitResizer { get; set; }
        public int Height { get; set; }
        public bool PopUpWindow { get; set; }
        public int ColumnSorting { get; set; }
        public bool NoDlgBoxHack { get; set; }
        public bool MinSize { get; set; }
        public int[] EditKeys { get; set; }
        public int[] ConsumedEditKeys { get; set; }

        public NTable() {
            Columns = new List<NTableColumn>();
            MinSize = true;
        }
    }
}
