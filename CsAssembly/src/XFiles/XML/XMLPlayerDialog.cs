/*
 * Opens the dialog named by 'tag' and stores it in context.XDlg while the element is open. Nested
 * button, option, state and choice statements rely on it.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    public class XMLPlayerDialog : XMLPlayerStatement
    {
        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute dialogTag = element.Attribute(GetXMLXName("tag"));
            if (dialogTag == null)
            {
                throw new ArgumentException("Invalid 'Dialog' instruction: Missing 'tag' attribute.");
            }
            context.XDlg = x.dialog(dialogTag.Value);
        }

        public override void onClose(XElement element, XMLPlayerContext context)
        {
            // Clearing the dialog here makes later statements outside this element fail with "No
            // dialog context".
            context.XDlg = null;
            base.onClose(element, context);
        }
    }
}
