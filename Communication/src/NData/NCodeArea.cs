using System.Collections.Generic;

namespace Rennetor.NData {
    public class NCodeArea : NWidget
    {
        public string Text { get; set; }
        public int Height { get; set; }
        public bool Editable { get; set; }

        /// <summary>
        /// String array containing compilation errors.
        /// </summary>
        public List<string[]> Errors { get; set; }

        /// <summary>
        /// The width used for tab characters in the code.
        /// </summary>
        public int TabWidth { get; set; }

        /// <summary>
        /// Errors starts empty, not null; each entry is one string array describing a single
        /// compilation error.
        /// </summary>
        public NCodeArea()
        {
            Errors = new List<string[]>();
        }
    }
}
