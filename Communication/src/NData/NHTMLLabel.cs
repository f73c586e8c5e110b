/*
 * Label widget that holds plain Text, an icon, a size and a list of NHTMLTextFormat runs.
 */
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NHTMLLabel : NWidget
    {
        public string Text { get; set; }
        public string Icon { get; set; }
        public int Width { get; set; }
        public int Height {get; set;}

        public List<NHTMLTextFormat> HtmlTextFormats { get; set; }

        public NHTMLLabel()
        {
            // Size defaults to -1 rather than 0, as in NMainWindow and NFormEditorWidget.
            Width = -1;
            Height = -1;
            HtmlTextFormats = new List<NHTMLTextFormat>();
        }
    }
}
