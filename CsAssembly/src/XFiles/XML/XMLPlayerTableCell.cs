/*
 * Handles XML elements named TableCell followed by an action, parsing the suffix into ActionType
 * and writing one cell of the table named by the enclosing Table statement. It requires a dialog
 * context and a current table tag. The row is chosen either by 'rowindex' or by matching 'name' in
 * column 'namecolumnindex', and 'columnindex' is always required. Index-addressed writes into
 * localized columns can be skipped according to LocaleSkip.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML {
    /// <summary>
    /// Implementation of family of X file statements for table-cell manipulation.
    /// </summary>
    internal class XMLPlayerTableCell : XMLPlayerStatement {

        /// <summary>
        /// Enumerated set of table-cell action types.
        /// </summary>
        enum ActionType { SETVALUE };

        /// <summary>
        /// Execute 'TableCell' statement, supported types are:
        /// &lt;TableCellSetValue tag="tag" colindex="columnIndex" rowindex="rowIndex" value="newValue" /&gt;
        /// </summary>
        /// <param name="element"></param>
        /// <param name="context"></param>
        public override void run(XElement element, XMLPlayerContext context) {
            if (context.XDlg == null) { // Ensure model-specific graphics context (associated with a combination of this player and a Model object) exists.
                throw new ArgumentException("Invalid '" + element.Name.LocalName + "' instruction: No dialog context.");
            }
            // The Table statement sets TableTag on entry and clears it in onClose, so this tag is
            // null unless the element is nested inside a Table element.
            string tableTag = context.TableTag;
            if (tableTag == null) {
                throw new ArgumentException("Missing 'Table' instruction: No table context for table-cell instruction.");
            }

            // For example, "TableCellSetValue" yields "SetValue", which parses to SETVALUE because
            // case is ignored; a bare "TableCell" yields "", which Enum.Parse rejects with
            // ArgumentException.
            string typeStr = element.Name.LocalName.Substring("TableCell".Length);
            ActionType type;
            try {
                type = (ActionType)Enum.Parse(typeof(ActionType), typeStr, true);
            } catch (ArgumentException) {
                throw new ArgumentException("Unsupported table-cell instruction: '" + element.Name.LocalName + "'.");
            }

            XAttribute rowIndexAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("rowindex"));
            XAttribute colIndexAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("columnindex"));
            XAttribute nameAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("name"));
            XAttribute namecolAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("namecolumnindex"));

            // Start with a few basic sanity checks of the attribute set of this statement.
            if (rowIndexAtt == null && nameAtt == null) {
                // At least one of 'rowindex' or 'name' is needed; if both are given, 'name' wins
                // and 'rowindex' is never parsed.
                throw new ArgumentException("Invalid table-cell instruction: Missing 'rowindex' attribute.");
            }
            if (colIndexAtt == null) {
                throw new ArgumentException("Invalid table-cell instruction: Missing 'columnindex' attribute.");
            }
            // A whitespace-only name is rejected because of Trim.
            if (nameAtt != null) {
                if (namecolAtt == null) {
                    throw new ArgumentException("Invalid table-cell instruction: A 'name' attribute must be accompanied by a 'namecolumnindex' attribute.");
                } else if (nameAtt.Value.Trim().Length == 0) {
                    throw new ArgumentException("Invalid table-cell instruction: Empty 'name' attribute.");
                }
            }

            // The -1 defaults stay in place for whichever index is not parsed.
            bool useName = nameAtt != null;
            int rowIdx = -1, colIdx = -1;
            int nameColIdx = -1;

            try {
                // This is a base-10 parse, so "3" gives 3 and "abc" throws; the message shows the
                // whole attribute in name="value" form.
                colIdx = System.Convert.ToInt32(colIndexAtt.Value, 10);
            } catch (Exception) {
                throw new ArgumentException("Invalid table-cell instruction: Value of 'columnindex' attribute is not a number: " + colIndexAtt + ".");
            }
            if (useName) {
                try {
                    nameColIdx = System.Convert.ToInt32(namecolAtt.Value, 10);
                } catch (Exception) {
                    throw new ArgumentException("Invalid table-cell instruction: Value of 'namecolumnindex' attribute is not a number: " + namecolAtt + ".");
                }
            } else {
                try {
                    rowIdx = System.Convert.ToInt32(rowIndexAtt.Value, 10);
                } catch (Exception) {
                    throw new ArgumentException("Invalid table-cell instruction: Value of 'rowindex' attribute is not a number: " + rowIndexAtt + ".");
                }
            }

            // At this point in the code all attributes except 'value' has been processed.
            XAttribute valueAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("value"));

            // Main switch evaluating which statement is being executed.
            switch (type) {
            case ActionType.SETVALUE:
                // 'value' is checked only here because it belongs to SetValue; an empty value is
                // allowed.
                if (valueAtt == null) { // Evaluate required 'value' attribute.
                    throw new ArgumentException("Invalid table-cell instruction: Missing 'value' attribute.");
                }
                if (useName) {
                    // Name-addressed writes pass the name and its lookup column, and do not apply
                    // the localized-column skip.
                    context.XDlg.setTableValue(context.TableTag, nameAtt.Value, nameColIdx, colIdx, valueAtt.Value);
                } else {
                    // If the column is localized and LocaleSkip holds, the break leaves without
                    // writing.
                    if (context.IsLocalizedCol(colIdx) && XMLPlayerStatement.LocaleSkip(element)) {
                        break;
                    }
                    context.XDlg.setTableValue(context.TableTag, rowIdx, colIdx, valueAtt.Value);
                }
                break;
            // Enum.Parse also accepts numeric text, so a numeric suffix outside the defined
            // values, such as "TableCell7", arrives here.
            default:
                throw new ArgumentException("No support for table-cell instruction of type '" + element.Name.LocalName + "'.");
            }
        }
    }
}
