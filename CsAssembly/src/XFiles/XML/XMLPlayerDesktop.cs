/*
 * Makes the desktop named by the required non-empty 'tag' attribute the active one through
 * x.setActiveDesktop.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    class XMLPlayerDesktop : XMLPlayerStatement
    {
        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute activeDesktopName = element.Attribute(GetXMLXName("tag"));
            if (activeDesktopName == null || activeDesktopName.Value.Length == 0)
            {
                throw new ArgumentException("Invalid 'Desktop' instruction: Required 'tag' attribute missing.");
            }
            x.setActiveDesktop(activeDesktopName.Value);
        }
    }
}
