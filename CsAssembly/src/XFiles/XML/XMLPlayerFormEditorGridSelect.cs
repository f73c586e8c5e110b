/*
 * Plays the form-editor grid-selection instructions, chosen by element name: select a row, a
 * column, a list of cells or the whole table, or clear the selection fully or partly. Each row and
 * column variant reads one required integer attribute and throws ArgumentException if it is
 * missing or not an integer. Element names not listed here do nothing.
 */
using System;
using System.Xml.Linq;
using Rennetor.Logging;

namespace IxteTia.XFiles.XML
{
	class XMLPlayerFormEditorGridSelect : XMLPlayerStatement
	{
		public override void run(XElement element, XMLPlayerContext context) {
			string elementName = element.Name.LocalName;
			switch (elementName) {
				case "FormEditorSelectGridRow": {
					XAttribute attr = element.Attribute(XMLPlayerStatement.GetXMLXName("row"));
					if (null == attr) {
						throw new ArgumentException("Invalid 'FormEditorSelectGridRow' instruction: Missing 'row' attribute.");
					}
					int row = -1;
					if (!Int32.TryParse(attr.Value, out row)) {
						throw new ArgumentException("Malformed 'FormEditorSelectGridRow' instruction: Invalid 'row' attribute '" + attr.Value + "'.");
					}
					// The plain form calls the one-argument overload, while the Add and Remove
					// forms below pass true or false as a second argument.
					context.XDlg.formEditorSelectGridRow(row);
					break;
				}
				case "FormEditorSelectGridRowAdd": {
					XAttribute attr = element.Attribute(XMLPlayerStatement.GetXMLXName("row"));
					if (null == attr) {
						// The Add and Remove variants report errors under the base instruction
						// name, so a message naming FormEditorSelectGridRow may come from any of
						// the three row cases.
						throw new ArgumentException("Invalid 'FormEditorSelectGridRow' instruction: Missing 'row' attribute.");
					}
					int row = -1;
					if (!Int32.TryParse(attr.Value, out row)) {
						throw new ArgumentException("Malformed 'FormEditorSelectGridRow' instruction: Invalid 'row' attribute '" + attr.Value + "'.");
					}
					context.XDlg.formEditorSelectGridRow(row, true);
					break;
				}
				case "FormEditorSelectGridRowRemove": {
					XAttribute attr = element.Attribute(XMLPlayerStatement.GetXMLXName("row"));
					if (null == attr) {
						throw new ArgumentException("Invalid 'FormEditorSelectGridRow' instruction: Missing 'row' attribute.");
					}
					int row = -1;
					if (!Int32.TryParse(attr.Value, out row)) {
						throw new ArgumentException("Malformed 'FormEditorSelectGridRow' instruction: Invalid 'row' attribute '" + attr.Value + "'.");
					}
					context.XDlg.formEditorSelectGridRow(row, false);
					break;
				}
				case "FormEditorSelectGridColumn": {
					XAttribute attr = element.Attribute(XMLPlayerStatement.GetXMLXName("column"));
					if (null == attr) {
						throw new ArgumentException("Invalid 'FormEditorSelectGridColumn' instruction: Missing 'column' attribute.");
					}
					int col = -1;
					if (!Int32.TryParse(attr.Value, out col)) {
						throw new ArgumentException("Malformed 'FormEditorSelectGridColumn' instruction: Invalid 'column' attribute '" + attr.Value + "'.");
					}
					context.XDlg.formEditorSelectGridColumn(col);
					break;
				}
				case "FormEditorSelectGridColumnAdd": {
					XAttribute attr = element.Attribute(XMLPlayerStatement.GetXMLXName("column"));
					if (null == attr) {
						throw new ArgumentException("Invalid 'FormEditorSelectGridColumn' instruction: Missing 'column' attribute.");
					}
					int col = -1;
					if (!Int32.TryParse(attr.Value, out col)) {
						throw new ArgumentException("Malformed 'FormEditorSelectGridColumn' instruction: Invalid 'column' attribute '" + attr.Value + "'.");
					}
					context.XDlg.formEditorSelectGridColumn(col, true);
					break;
				}
				case "FormEditorSelectGridColumnRemove": {
					XAttribute attr = element.Attribute(XMLPlayerStatement.GetXMLXName("column"));
					if (null == attr) {
						throw new ArgumentException("Invalid 'FormEditorSelectGridColumn' instruction: Missing 'column' attribute.");
					}
					int col = -1;
					if (!Int32.TryParse(attr.Value, out col)) {
						throw new ArgumentException("Malformed 'FormEditorSelectGridColumn' instruction: Invalid 'column' attribute '" + attr.Value + "'.");
					}
					context.XDlg.formEditorSelectGridColumn(col, false);
					break;
				}
				case "FormEditorSelectGridCells": {
					XAttribute attr = element.Attribute(XMLPlayerStatement.GetXMLXName("cells"));
					if (null == attr) {
						throw new ArgumentException("Invalid 'FormEditorSelectGridCells' instruction: Missing 'cells' attribute.");
					}
					// Example: cells='1,2,3,4' gives the pairs {1,2} and {3,4}; the even-count
					// check guarantees every pair has both values.
					string[] values = attr.Value.Split(',');
					// An empty attribute splits into one empty string and fails this check; 'a,b'
					// passes here but fails parsing below.
					if ((values.Length % 2) != 0) {
						throw new ArgumentException("Invalid 'FormEditorSelectGridCells' instruction: The 'cells' attribute value must be an even number of integers.");
					}
					int[][] cells = new int[values.Length / 2][];
					for (int i = 0; i < cells.Length; i++) {
						cells[i] = new int[2];
						// Int32.TryParse allows surrounding whitespace, so '1, 2' is accepted;
						// each pair keeps its attribute order as {first, second}.
						if (!Int32.TryParse(values[2 * i], out cells[i][0])) {
							throw new ArgumentException("Malformed 'FormEditorSelectGridCells' instruction. Invalid value in 'cells' attribute: '" + values[2 * i] + "'.");
						}
						if (!Int32.TryParse(values[2 * i + 1], out cells[i][1])) {
							throw new ArgumentException("Malformed 'FormEditorSelectGridCells' instruction. Invalid value in 'cells' attribute: '" + values[2 * i + 1] + "'.");
						}
					}
					context.XDlg.formEditorSelectGridCells(cells);
					break;
				}
				case "FormEditorSelectGridTable":
					context.XDlg.formEditorSelectGridTable();
					break;
				case "FormEditorClearGridSelection":
					context.XDlg.formEditorClearGridSelection();
					break;
				// KeepCol passes (false, true) and KeepRow passes (true, false) to the two-flag
				// overload.
				case "FormEditorClearKeepColSelection":
					context.XDlg.formEditorClearGridSelection(false, true);
					break;
				case "FormEditorClearKeepRowSelection":
					context.XDlg.formEditorClearGridSelection(true, false);
					break;
			}
		}
	}
}
