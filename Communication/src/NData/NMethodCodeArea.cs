using System.Collections.Generic;

namespace Rennetor.NData {
    /// <summary>
    /// Code area widget holding the method text state, errors, folding ranges and editor options.
    /// </summary>
    public class NMethodCodeArea : NWidget {

        public NMethodState MethodState { get; set; }
        public bool Editable { get; set; }

        // String[][] with three elements per error:
        // row and column of problem (both starting at 1), and error message.
        public List<string[]> Errors { get; set; }
        /// <summary>
        /// Number of columns per tab stop.
        /// </summary>
        public int TabWidth { get; set; }
        public bool BreakpointsEnabled { get; set; }
        public bool AutocompleteBrackets {
            get;
            set;
        }

        // There is a single code folding range for each row with a fold marker.
        // For each folding range, the fold markers are in rows "Start" and "End".

        // For example, the following "function ... end" block gets four fold
        // markers, three of which are in the first two rows of the block.
        // Thus there are three folding ranges:
        //   { Start = 1, End = 2, ... },
        //   { Start = 2, End = 5, ... },
        //   { Start = 3, End = 4, ... }.

        /// <summary>
        /// 1   ▼ a = function(x)
        /// 2   ▼   if (x == "string")
        /// 3   ▼     return "The string: " + x;
        /// 4       end 
        /// 5       return "Not a string";
        /// 6   end
        /// </summary>
        public List<NCodeFoldingRange> FoldingRanges {
            get;
            set;
        }

        public bool CodeFoldingEnabled {
            get;
            set;
        }

        public List<string> ApplicationMethods {
            get;
            set;
        }

        /// <summary>
        /// The lists start empty, so an area with no errors or folds has no null lists.
        /// </summary>
        public NMethodCodeArea() {
            Errors = new List<string[]>();
            FoldingRanges = new List<NCodeFoldingRange>();
            ApplicationMethods = new List<string>();
        }
    }
}
