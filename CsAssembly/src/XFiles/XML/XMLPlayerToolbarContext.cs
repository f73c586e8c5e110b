using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// X-file command selecting a toolbar context
    /// </summary>
    class XMLPlayerToolbarContext : XMLPlayerStatement
    {
        /// <summary>
        /// Overriding the 'run' method in XMLPlayerStatement to select a toolbar context for the application
        /// by the value of the 'tag' attribute. (Not to be mixed up with context menus.)
        /// </summary>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // The tag is required; a missing or empty value aborts the statement with
            // ArgumentException.
            XAttribute tag = element.Attribute(GetXMLXName("tag"));
            if (tag == null || tag.Value.Length == 0)
            {
                throw new ArgumentException("Invalid 'ToolbarContext' instruction: Missing required 'tag' attribute.");
            }

            x.setToolbarContext(tag.Value);
        }
    }
}
