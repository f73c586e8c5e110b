/*
 * Handles a tableColumn element: it validates tabletag, action and a 1-based columnindex. It then
 * either deletes the column through the X-file or clicks the column header in the current dialog.
 * Only the header click needs a dialog context, and that is checked after all attribute
 * validation.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Implements table column action instructions stored in XML X-files.
    /// </summary>
    /// <remarks>
    /// Remember to update XML X-file grammar when adding new instructions or
    /// change some instructions.
    /// </remarks>
    class XMLPlayerTableColumn : XMLPlayerStatement
    {
        /// <summary>Supported actions</summary>
        private enum ActionType
        {
            CLICKHEADER,
            DELETE
        }

        /// <summary>Runs the XML X-file player statement</summary>
        /// <param name="element">the XML element to process</param>
        /// <param name="context">the player context</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // Get tag and ensure non-empty
            XAttribute tagAttrib = element.Attribute(GetXMLXName("tabletag"));
            // An empty tabletag is rejected the same way as a missing one.
            if (tagAttrib == null || tagAttrib.Value.Length == 0)
                throw new ArgumentException(@"Invalid 'TableColumn' instruction: Non-empty 'tabletag' attribute missing.");

            string tag = tagAttrib.Value;

            // Check table column action
            XAttribute actionAttrib = element.Attribute(GetXMLXName("action"));
            if (actionAttrib == null)
                throw new ArgumentException(@"Invalid 'TableColumn' instruction: Missing 'action' attribute.");

            ActionType action;
            try
            {
                // Enum.Parse ignores case and also accepts numeric text. So "1" selects DELETE,
                // while an undefined number such as "7" parses successfully and falls through to
                // the default branch of the switch below.
                action = (ActionType)Enum.Parse(typeof(ActionType), actionAttrib.Value, true);
            }
            catch (Exception)
            {
                throw new ArgumentException(@"Invalid 'TableColumn' instruction: Invalid value of 'action' attribute in XML" +
                    @" X-file: '" + actionAttrib.Value + @"'.");
            }

            // Get column index
            XAttribute indAttrib = element.Attribute(GetXMLXName("columnindex"));
            if (indAttrib == null)
                throw new ArgumentException(@"Invalid 'TableColumn' instruction: Missing 'columnindex' attribute.");

            int columnIndex = -1;
            try
            {
                // Base-10 parse. Any conversion failure, such as "abc" or a value beyond Int32
                // range, is reported as not a number.
                columnIndex = Convert.ToInt32(indAttrib.Value, 10);
            }
            catch (Exception)
            {
                throw new ArgumentException(@"Invalid 'TableColumn' instruction: Value of 'columnindex' attribute is not a" +
                    " number: " + indAttrib + @".");
            }

            // Indices are 1-based: "0" or "-2" parse successfully but are rejected here.
            if (columnIndex < 1)
                throw new ArgumentException(@"Invalid 'TableColumn' instruction: Value of 'columnindex' attribute must be larger than 0.");

            // Perform action
            switch (action)
            {
                case ActionType.DELETE:
                    x.deleteTableColumn(tag, columnIndex);
                    break;
                case ActionType.CLICKHEADER:
                    // The dialog context is checked only for CLICKHEADER; DELETE works without an
                    // open dialog.
                    if (context.XDlg == null)
                        throw new ArgumentException(@"Invalid 'Table click header' instruction: No dialog context.");
                    context.XDlg.clickTableColumnHeader(tag, columnIndex);
                    break;
                default:
                    throw new ArgumentException(@"No support for 'TableColumn' action '" + actionAttrib.Value + "'.");
            }
        }
    }
}
