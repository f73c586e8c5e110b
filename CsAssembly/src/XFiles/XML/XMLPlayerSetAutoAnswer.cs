using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Implements user action instruction stored in XML X-files.
    /// </summary>
    /// <remarks>
    /// Remember to update XML X-file grammar when adding new instructions or
    /// change some instructions.
    /// </remarks>
    class XMLPlayerSetAutoAnswer : XMLPlayerStatement
    {
        /// <summary>Runs the XML X-file player statement</summary>
        /// <param name="element">the XML element to process</param>
        /// <param name="context">the player context</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // Validate XMl Attribute "value"
            XAttribute expAttrib = element.Attribute(GetXMLXName("value"));
            // An empty value is rejected just like a missing one, so the auto-answer always gets
            // non-empty text.
            if (expAttrib == null || expAttrib.Value.Length == 0)
                throw new ArgumentException(@"Invalid 'AutoAnswer' instruction: Missing required 'value' attribute.");

            x.setAutoAnswer(expAttrib.Value);
        }
    }
}
