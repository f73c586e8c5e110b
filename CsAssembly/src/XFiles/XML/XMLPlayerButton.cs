/*
 * Clicks a push button, named by the required non-empty 'tag' attribute, in the dialog that is
 * currently open.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    class XMLPlayerButton : XMLPlayerStatement
    {
        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute buttonTag = element.Attribute(GetXMLXName("tag"));
            if (buttonTag == null || buttonTag.Value.Length == 0)
            {
                throw new ArgumentException("Invalid 'Button' instruction: Required 'tag' attribute missing.");
            }

            // The button is looked up in context.XDlg, so a prior Dialog instruction must still be
            // open.
            if (context.XDlg == null)
            {
                throw new ArgumentException("Invalid 'Button' instruction: No dialog context.");
            }
            context.XDlg.clickPushButton(buttonTag.Value);
        }
    }
}
