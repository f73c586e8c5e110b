/*
 * Plays a DisplayTableColumn instruction. It validates the tabletag, action and columnindex
 * attributes and throws ArgumentException for any that is missing or malformed. It then clicks the
 * header of the given column in the XDlg display table.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
	class XMLPlayerDisplayTableColumn : XMLPlayerStatement
	{
		private enum ActionType {
			CLICKHEADER
		};
		public override void run(XElement element, XMLPlayerContext context) {
			XAttribute tableTagAttr = element.Attribute(XMLPlayerStatement.GetXMLXName("tabletag"));
			if (null == tableTagAttr || tableTagAttr.Value.Length == 0) {
				throw new ArgumentException("Invalid 'DisplayTableColumn' instruction: Non-empty 'tabletag' attribute missing.");
			}
			string tableTag = tableTagAttr.Value;

			XAttribute actionAttr = element.Attribute(XMLPlayerStatement.GetXMLXName("action"));
			if (null == actionAttr) {
				throw new ArgumentException("Invalid 'DisplayTableColumn' instruction: Missing 'action' attribute.");
			}
			ActionType action;
			try {
				// Parsing ignores case, so 'clickheader' works. Enum.Parse also accepts numbers:
				// '0' maps to CLICKHEADER, and an undefined number such as '5' reaches the default
				// branch.
				action = (ActionType)Enum.Parse(typeof(ActionType), actionAttr.Value, true);
			} catch (Exception) {
				throw new ArgumentException("Invalid 'DisplayTableColumn' instruction: Invalid value of 'action' attribute in XML X-file: '" + actionAttr.Value + "'.");
			}

			XAttribute indexAttr = element.Attribute(XMLPlayerStatement.GetXMLXName("columnindex"));
			if (null == indexAttr) {
				throw new ArgumentException("Invalid 'DisplayTableColumn' instruction: Missing 'columnindex' attribute.");
			}
			int columnIndex = -1;
			try {
				// Base-10 conversion; a value such as 'abc', or one outside the int range, fails
				// and is rethrown as ArgumentException.
				columnIndex = Convert.ToInt32(indexAttr.Value, 10);
			} catch (Exception) {
				throw new ArgumentException("Invalid 'DisplayTableColumn' instruction: Value of 'columnindex' attribute is not a number: " + indexAttr + ".");
			}
			// Column indices are one-based, so 0 and negative values are rejected.
			if (columnIndex < 1) {
				throw new ArgumentException("Invalid 'DisplayTableColumn' instruction: Value of 'columnindex' attribute must be larger than 0.");
			}

			switch (action) {
				case ActionType.CLICKHEADER:
					if (null == context.XDlg) {
						throw new ArgumentException("Invalid 'DisplayTable click header' instruction: No dialog context.");
					}
					context.XDlg.clickDisplayTableColumnHeader(tableTag, columnIndex);
					break;
				default:
					throw new ArgumentException("No support for 'DisplayTableColumnTableColumn' action '" + actionAttr.Value + "'.");
			}
		}
	}
}
