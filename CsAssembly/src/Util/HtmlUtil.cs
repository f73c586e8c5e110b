/*
 * Converts a list of NHTMLTextFormat segments into WPF inline elements plus a single centring
 * flag, returned together as HTMLTextBlockData. Each segment may add a line break and then, if it
 * has text, one styled run. Sup, Sub, Symb, Bold, Italic and colour settings are applied to that
 * run. The whole block is centred if any text-bearing segment sets Center.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rennetor.NData;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Media;
using IxteTia.Controls;

namespace IxteTia.Util
{
    public class HTMLTextBlockData
    {
        List<Inline> inlines;
        bool isCentered;

        /// <summary>
        /// The setters are protected, so outside code can read the inline list and centring flag
        /// but not replace them.
        /// </summary>
        public List<Inline> InLines
        {
            get;
            protected set;
        }

        public bool IsCenter
        {
            get;
            protected set;
        }

        public HTMLTextBlockData(List<Inline> inlines, bool isCenter)
        {
            InLines = inlines;
            IsCenter = isCenter;
        }
    }

    public class HtmlUtil
    {

        public static HTMLTextBlockData HTMLTextFormatToWPFInlineElements(MainWindow mainWindow, List<NHTMLTextFormat> textFormats)
        {
            List<Inline> result = new List<Inline>();
            bool isCenter = false;
            foreach (NHTMLTextFormat textFormat in textFormats)
            {
                // The break is added before the segment's text, so a single segment can both start
                // a new line and carry text.
                if (textFormat.Br == true)
                {
                    result.Add(new LineBreak());
                }
                if (textFormat.Text != null && textFormat.Text.Length > 0)
                {
                    Inline r = new Run(textFormat.Text);

                    if (textFormat.Sup == true)
                    {
                        r.BaselineAlignment = BaselineAlignment.Superscript;
                        // Superscript and subscript shrink the font to 80%, floored, with a
                        // minimum of 2: size 12 becomes 9. A segment with both flags is shrunk
                        // twice (12 → 9 → 7) and ends up as subscript.
                        r.FontSize = Math.Max(2, Math.Floor(r.FontSize * 0.8));
                    }
                    if (textFormat.Sub == true)
                    {
                        r.BaselineAlignment = BaselineAlignment.Subscript;
                        r.FontSize = Math.Max(2, Math.Floor(r.FontSize * 0.8));
                    }
                    if (textFormat.Symb == true)
                    {
                        r.FontFamily = new FontFamily("Symbol");
                    }


                    

                    // Bold and Italic wrap the run instead of changing it, so r becomes the
                    // outermost wrapper. Italic wraps Bold when both are set, and the colours
                    // below apply to that outer element.
                    if (textFormat.Bold == true)
                    {
                        r = new Bold(r);
                    }
                    if (textFormat.Italic == true)
                    {
                        r = new Italic(r);
                    }
                    if (textFormat.Center == true)
                    {
                        isCenter = true;
                    }
                    // Colours are converted through NWidgetToWpf using the main window; a null
                    // colour leaves the brush inherited.
                    if (null != textFormat.BgColor)
                    {
                        r.Background = NWidgetToWpf.GetColorBrush(mainWindow,textFormat.BgColor);
                    }
                    if (null != textFormat.Color)
                    {
                        r.Foreground = NWidgetToWpf.GetColorBrush(mainWindow, textFormat.Color);
                    }

                    result.Add(r);
                }
            }

            return new HTMLTextBlockData(result, isCenter);

        }

    }
}
