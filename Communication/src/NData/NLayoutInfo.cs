/*
 * Holds a widget's grid placement: row, column, spans, margins, and one-letter codes for fill,
 * grow and alignment. The public methods turn those codes into enums through private switches. The
 * constructor's defaults let each of those methods succeed without setup.
 */
using System;

namespace Rennetor.NData {
    public class NLayoutInfo {

        public enum SizePolicy {
            NONE, HORIZONTAL, VERTICAL, BOTH,
            // The desktop's (014) size policies, which no fill code gives.
            MINIMUM, PREFERRED, EXPANDING, MINIMUM_EXPANDING, IGNORED
        }

        public enum HorizontalAlignment {
            Left, Center, Right, Fill
        }

        public enum VerticalAlignment {
            Top, Center, Bottom, Fill
        }

        /// <summary>
        /// These defaults decode as HORIZONTAL for fill and grow, and as Left and Top for
        /// alignment.
        /// </summary>
        private const string FILL_DEFAULT = "H";
        private const string GROW_DEFAULT = "H";
        private const string HORIZONTAL_DEFAULT = "L";
        private const string VERTICAL_DEFAULT = "T";
        private const int ROW_SPAN_DEFAULT = 1;
        private const int COLUMN_SPAN_DEFAULT = 1;

        public int Row { get; set; }
        public int Column { get; set; }
        public int RowSpan { get; set; }
        public int ColumnSpan { get; set; }
        public string Fill { get; set; }
        public string Grow { get; set; }
        public string HAlign { get; set; }
        public string VAlign { get; set; }
        public int HorizontalMargin { get; set; }
        public int VerticalMargin { get; set; }

        public NLayoutInfo() {
            Fill = FILL_DEFAULT;
            Grow = GROW_DEFAULT;
            HAlign = HORIZONTAL_DEFAULT;
            VAlign = VERTICAL_DEFAULT;
            RowSpan = ROW_SPAN_DEFAULT;
            ColumnSpan = COLUMN_SPAN_DEFAULT;
            // Margins start at -1 instead of 0, unlike the spans, which start at 1.
            HorizontalMargin = -1;
            VerticalMargin = -1;
        }

        public SizePolicy FillPolicy() {
            return getPolicy(Fill);
        }

        public SizePolicy GrowPolicy() {
            return getPolicy(Grow);
        }

        public HorizontalAlignment getHorizontalAlignment() {
            return getHAlignment(HAlign);
        }

        public VerticalAlignment getVerticalAlignment() {
            return getVAlignment(VAlign);
        }

        /// <summary>
        /// The match is case-sensitive and exact: "B" gives BOTH, but "b" or null falls to the
        /// default and throws. Only NONE, HORIZONTAL, VERTICAL and BOTH can come back from here.
        /// </summary>
        private SizePolicy getPolicy(String input) {
            switch (input) {
                case "H":
                    return SizePolicy.HORIZONTAL;
                case "V":
                    return SizePolicy.VERTICAL;
                case "B":
                    return SizePolicy.BOTH;
                case "N":
                    return SizePolicy.NONE;
                default:
                    throw new Exception("Unkown size policy");
            }
        }

        /// <summary>
        /// Only L, C, R and F decode; anything else, including null or lower case, throws.
        /// </summary>
        private HorizontalAlignment getHAlignment(String input) {
            switch (input) {
                case "L":
                    return HorizontalAlignment.Left;
                case "C":
                    return HorizontalAlignment.Center;
                case "R":
                    return HorizontalAlignment.Right;
                case "F":
                    return HorizontalAlignment.Fill;
                default:
                    throw new Exception("Unkown alignment");
            }
        }

        /// <summary>
        /// Here "B" means Bottom, while the same letter means BOTH in getPolicy; "C" and "F" mean
        /// Center and Fill, as in getHAlignment.
        /// </summary>
        private VerticalAlignment getVAlignment(String input) {
            switch (input) {
                case "T":
                    return VerticalAlignment.Top;
                case "C":
                    return VerticalAlignment.Center;
                case "B":
                    return VerticalAlignment.Bottom;
                case "F":
                    return VerticalAlignment.Fill;
                default:
                    throw new Exception("Unkown alignment");
            }
        }
    }
}
