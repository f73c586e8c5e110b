using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Implements model opening instructions stored in XML X-files.
    /// </summary>
    /// <remarks>
    /// Remember to update XML X-file grammar when adding new instructions or
    /// change some instructions.
    /// </remarks>
    class XMLPlayerOpenModel : XMLPlayerStatement
    {
        /// <summary>Runs the XML X-file player statement</summary>
        /// <param name="element">the XML element to process</param>
        /// <param name="context">the player context</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // Get model path
            XAttribute pathAttrib = element.Attribute(GetXMLXName("filepath"));
            XAttribute userActionAttrib = element.Attribute(GetXMLXName("useraction"));
            // A model path is required, with no default; an empty attribute counts as missing.
            if (pathAttrib == null || pathAttrib.Value.Length == 0)
                throw new ArgumentException(@"Invalid 'OpenModel' instruction: Missing required 'filepath' attribute.");

            // The user action stays on unless the attribute reads "false" in any case.
            bool useraction = true;
            if (userActionAttrib != null)
                useraction = !userActionAttrib.Value.ToLowerInvariant().Equals("false");

            x.openModel(pathAttrib.Value, useraction);
        }
    }
}
