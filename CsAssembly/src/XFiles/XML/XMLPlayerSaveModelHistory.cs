/*
 * Handles a SaveModelHistory element: a non-empty filepath attribute is passed to
 * saveModelHistory, otherwise saveModelJavaHistory is called.
 */
using System;
using System.Xml.Linq;


namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// 
    /// <SaveModelHistory />
    /// </summary>
    class XMLPlayerSaveModelHistory : XMLPlayerStatement
    {
        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute attribute = element.Attribute(GetXMLXName("filepath"));
            // An empty filepath counts as absent, so filepath="" also takes the
            // saveModelJavaHistory branch.
            if (attribute == null || attribute.Value.Length == 0)
            {
            	x.saveModelJavaHistory();
            	return;
            }
            x.saveModelHistory(attribute.Value);
        }

    }
}
