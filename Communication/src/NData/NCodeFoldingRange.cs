namespace Rennetor.NData {

    public class NCodeFoldingRange {
        /// <summary>
        /// Start and End are row numbers of the fold markers, as in the NMethodCodeArea example.
        /// </summary>
        public int Start {
            get;
            set;
        }

        public int End {
            get;
            set;
        }

        /// <summary>
        /// Is either "Comment", "Function", "Loop" or "Other". Same as in server.
        /// </summary>
        public string Type {
            get;
            set;
        }

        public bool DefaultFolded {
            get;
            set;
        }
    }
}
