/*
 * Moves the form-editor widget named by the required entitypath attribute, either to a left/top
 * position (FormEditorMoveWidget) or to a grid row/column (FormEditorMoveToCell). The element name
 * picks the two integer attribute names, each required and parsed with Int32.TryParse, and then
 * the XDlg method to call.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
	class XMLPlayerFormEditorMoveWidget : XMLPlayerStatement
	{
		public override void run(XElement element, XMLPlayerContext context) {
			string elementName = element.Name.LocalName;
			string id1 = null, id2 = null;
			switch (elementName) {
				case "FormEditorMoveWidget":
					id1 = "left";
					id2 = "top";
					break;
				case "FormEditorMoveToCell":
					id1 = "row";
					id2 = "column";
					break;
			}

			// entitypath is checked before the coordinates, so an element missing several
			// attributes reports entitypath first.
			XAttribute entityPathAttr = element.Attribute(XMLPlayerStatement.GetXMLXName("entitypath"));
			if (null == entityPathAttr) {
				throw new ArgumentException("Invalid '" + elementName + "' instruction: Missing 'entitypath' attribute.");
			}

			XAttribute id1Attr = element.Attribute(XMLPlayerStatement.GetXMLXName(id1));
			if (null == id1Attr) {
				throw new ArgumentException("Invalid '" + elementName + "' instruction: Missing '" + id1 + "' attribute.");
			}
			int id1Val = 0;
			if (!Int32.TryParse(id1Attr.Value, out id1Val)) {
				throw new ArgumentException("Malformed '" + elementName + "' instruction: Invalid '" + id1 + "' attribute '" + id1Attr.Value + "'.");
			}

			XAttribute id2Attr = element.Attribute(XMLPlayerStatement.GetXMLXName(id2));
			if (null == id2Attr) {
				throw new ArgumentException("Invalid '" + elementName + "' instruction: Missing '" + id2 + "' attribute.");
			}
			int id2Val = 0;
			if (!Int32.TryParse(id2Attr.Value, out id2Val)) {
				throw new ArgumentException("Malformed '" + elementName + "' instruction: Invalid '" + id2 + "' attribute '" + id2Attr.Value + "'.");
			}

			// For example, FormEditorMoveToCell with entitypath='w1' row='3' column='1' calls
			// formEditorMoveToCell('w1', 3, 1).
			switch (elementName) {
				case "FormEditorMoveWidget":
					context.XDlg.formEditorMoveWidget(entityPathAttr.Value, id1Val, id2Val);
					break;
				case "FormEditorMoveToCell":
					context.XDlg.formEditorMoveToCell(entityPathAttr.Value, id1Val, id2Val);
					break;
			}
		}
	}
}
