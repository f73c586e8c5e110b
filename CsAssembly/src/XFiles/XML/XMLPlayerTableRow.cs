using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Implements table row action instructions stored in XML X-files.
    /// </summary>
    /// <remarks>
    /// Remember to update XML X-file grammar when adding new instructions or
    /// change some instructions.
    /// </remarks>
    class XMLPlayerTableRow : XMLPlayerStatement
    {
        /// <summary>Supported actions</summary>
        private enum ActionType
        {
            SELECT
        }

        /// <summary>Runs the XML X-file player statement</summary>
        /// <param name="element">the XML element to process</param>
        /// <param name="context">the player context</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // Validate dialog
            if (context.XDlg == null)
                throw new ArgumentException(@"Invalid '" + element.Name.LocalName + @"' instruction: No dialog context.");

            // Get tag and ensure non-empty
            XAttribute tagAttrib = element.Attribute(GetXMLXName("tabletag"));
            // An empty tag is rejected, since it could not identify a table.
            if (tagAttrib == null || tagAttrib.Value.Length == 0)
                throw new ArgumentException(@"Invalid 'TableRow' instruction: Non-empty 'tabletag' attribute missing.");

            string tag = tagAttrib.Value;

            // Check table row action
            XAttribute actionAttrib = element.Attribute(GetXMLXName("action"));
            if (actionAttrib == null)
                throw new ArgumentException(@"Invalid 'TableRow' instruction: Missing 'action' attribute.");

            ActionType action;
            try
            {
                // The action is matched ignoring case; SELECT is the only action accepted at
                // present.
                action = (ActionType)Enum.Parse(typeof(ActionType), actionAttrib.Value, true);
            }
            catch (Exception)
            {
                throw new ArgumentException(@"Invalid 'TableRow' instruction: Invalid value of 'action' attribute in XML X-file: '" +
                    actionAttrib.Value + @"'.");
            }

            // Get row index
            XAttribute indAttrib = element.Attribute(GetXMLXName("rowindex"));
            if (indAttrib == null)
                throw new ArgumentException(@"Invalid 'TableRow' instruction: Missing 'rowindex' attribute.");

            int rowIndex = -1;
            try
            {
                // Only base-10 integers are accepted; text such as "abc" or a value too large for
                // Int32 gives an ArgumentException here.
                rowIndex = Convert.ToInt32(indAttrib.Value, 10);
            }
            catch (Exception)
            {
                throw new ArgumentException(@"Invalid 'TableRow' instruction: Value of 'rowindex' attribute is not a number: " + indAttrib + @".");
            }

            // Row indexes start at 1, so 0 and negative values are rejected before they reach the
            // dialog.
            if (rowIndex < 1)
                throw new ArgumentException(@"Invalid 'TableRow' instruction: Value of 'rowindex' attribute must be larger than 0.");

            // Perform action
            switch (action)
            {
                case ActionType.SELECT:
                    // The dialog must exist, as the check at the start of this method requires;
                    // rowIndex is at least 1 here.
                    context.XDlg.selectTableRow(tag, rowIndex);
                    break;
                default:
                    // Reached only if ActionType gains a value without a matching case here.
                    throw new ArgumentException(@"No support for 'TableRow' action '" + actionAttrib.Value + "'.");
            }
        }
    }
}
