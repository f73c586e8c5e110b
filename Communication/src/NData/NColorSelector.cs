using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NColorSelector : NWidget
    {
        /// <summary>
        /// The color chosen in the color selector.
        /// </summary>
        public NColor Selected { get; set; }

        /// <summary>
        /// The color palette as a string array.
        /// </summary>
        public List<NColor> Colors { get; set; }

        public string Title { get; set; }
        public string ColorText { get; set; }

        /// <summary>
        /// Only the palette is created; Selected stays null.
        /// </summary>
        public NColorSelector()
        {
            Colors = new List<NColor>();
        }
    }
}
