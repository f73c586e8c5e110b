/*
 * State of a method's code in an editor: display range, selection range, code text, recording
 * flag, breakpoints and display flags.
 */
namespace Rennetor.NData {
    public class NMethodState {
        public int DisplayStart { get; set; }
        public int DisplayEnd { get; set; }
        public int SelectionStart { get; set; }
        public int SelectionEnd { get; set; }
        public string Code { get; set; }
        public bool IsRecordingCode { get; set; }
        public int[] Breakpoints { get; set; }

        public bool ShowAllCode { get; set; }

        public bool IsUtilityClass { get; set; }

        public NMethodState() {
            // Breakpoints starts as an empty array, so it is not null before anything is assigned.
            Breakpoints = new int[0];
        }
    }
}
