/*
 * Sets the form editor's horizontal or vertical margin, chosen by element name, from a required
 * integer margin attribute. A missing or non-integer value throws ArgumentException, and any other
 * element name only validates the attribute.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
	class XMLPlayerFormEditorMargin : XMLPlayerStatement
	{
		public override void run(XElement element, XMLPlayerContext context) {
			string elementName = element.Name.LocalName;

			XAttribute attr = element.Attribute(XMLPlayerStatement.GetXMLXName("margin"));
			if (null == attr) {
				throw new ArgumentException("Invalid '" + elementName + "' instruction: Missing 'margin' attribute.");
			}
			int margin = -1;
			// No range check here: zero and negatives pass through.
			if (!Int32.TryParse(attr.Value, out margin)) {
				throw new ArgumentException("Malformed '" + elementName + "' instruction: Invalid 'margin' attribute '" + attr.Value + "'.");
			}

			switch (elementName) {
				case "FormEditorHorizontalMargin":
					context.XDlg.formEditorHorizontalMargin(margin);
					break;
				case "FormEditorVerticalMargin":
					context.XDlg.formEditorVerticalMargin(margin);
					break;
			}
		}
	}
}
