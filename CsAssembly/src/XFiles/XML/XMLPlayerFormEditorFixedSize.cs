/*
 * Sets a fixed grid row height or column width in the form editor. The element name picks which
 * pair of required integer attributes is read, row and height or column and width, and which XDlg
 * method receives them.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
	class XMLPlayerFormEditorFixedSize : XMLPlayerStatement
	{
		public override void run(XElement element, XMLPlayerContext context) {
			string elementName = element.Name.LocalName;
			string id = null, sizeId = null;
			switch (elementName) {
				case "FormEditorFixedRowHeight":
					id = "row";
					sizeId = "height";
					break;
				case "FormEditorFixedColumnWidth":
					id = "column";
					sizeId = "width";
					break;
			}

			XAttribute rowColAttr = element.Attribute(XMLPlayerStatement.GetXMLXName(id));
			if (null == rowColAttr) {
				throw new ArgumentException("Invalid '" + elementName + "' instruction: Missing '" + id + "' attribute.");
			}
			int rowCol = -1;
			// Any int is accepted, including zero and negatives. For example,
			// FormEditorFixedColumnWidth with column='2' width='120' calls
			// formEditorFixedColumnWidth(2, 120).
			if (!Int32.TryParse(rowColAttr.Value, out rowCol)) {
				throw new ArgumentException("Malformed '" + elementName + "' instruction: Invalid '" + id + "' attribute '" + rowColAttr.Value + "'.");
			}

			XAttribute sizeAttr = element.Attribute(XMLPlayerStatement.GetXMLXName(sizeId));
			if (null == sizeAttr) {
				throw new ArgumentException("Invalid '" + elementName + "' instruction: Missing '" + sizeId + "' attribute.");
			}
			int size = -1;
			if (!Int32.TryParse(sizeAttr.Value, out size)) {
				throw new ArgumentException("Malformed '" + elementName + "' instruction: Invalid '" + sizeId + "' attribute '" + sizeAttr.Value + "'.");
			}

			switch (elementName) {
				case "FormEditorFixedRowHeight":
					context.XDlg.formEditorFixedRowHeight(rowCol, size);
					break;
				case "FormEditorFixedColumnWidth":
					context.XDlg.formEditorFixedColumnWidth(rowCol, size);
					break;
			}
		}
	}
}
