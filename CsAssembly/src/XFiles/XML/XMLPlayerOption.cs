/*
 * Selects the radio option named by the required non-empty 'value' attribute in the dialog that is
 * currently open.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    class XMLPlayerOption : XMLPlayerStatement
    {
        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute itemTag = element.Attribute(GetXMLXName("value"));
            if (itemTag == null || itemTag.Value.Length == 0)
            {
                throw new ArgumentException("Invalid 'Option' instruction: Required 'value' attribute missing.");
            }

            if (context.XDlg == null)
            {
                throw new ArgumentException("Invalid 'Option' instruction: No dialog context.");
            }
            context.XDlg.setRadio(itemTag.Value);
        }
    }
}
