/*
 * Writes the element's text into the XDlg code area named 'code', after checking that a dialog
 * context exists.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
	class XMLPlayerEditor : XMLPlayerStatement
	{
		public override void run(XElement element, XMLPlayerContext context) {
			if (null == context.XDlg) {
				throw new ArgumentException("Invalid 'Editor' instruction: No dialog context.");
			}
			context.XDlg.setCodeArea("code", element.Value.ToString());
		}
	}
}
