using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Implements file save action instructions stored in XML X-files.
    /// </summary>
    /// <remarks>
    /// Remember to update XML X-file grammar when adding new instructions or
    /// change some instructions.
    /// </remarks>
    class XMLPlayerSaveModelFile : XMLPlayerStatement
    {
        /// <summary>Runs the XML X-file player statement</summary>
        /// <param name="element">the XML element to process</param>
        /// <param name="context">the player context</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // Validate file name or path
            XAttribute pathAttrib = element.Attribute(GetXMLXName("filepath"));
            // Without a path, or with an empty one, the model is saved to its current file;
            // otherwise to the given path.
            if (pathAttrib == null || pathAttrib.Value.Length == 0)
                x.saveModelFile();
            else
                x.saveModelFile(pathAttrib.Value);
        }
    }
}
