/*
 * Runs a Tab instruction by reading its widget tag, tab tag and optional action from the element.
 * With the SHOW action, it shows that tab in the current dialog.
 */
using IxteTia.XFiles;
using IxteTia.XFiles.XML;
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Handler of <c>Tab</c> X-file instructions.
    /// </summary>
    internal class XMLPlayerTab : XMLPlayerStatement
    {  
        private enum Action { ADD, REMOVE, SHOW } 
        /// <summary>
        /// Used when the element has no action attribute.
        /// </summary>
        private static Action DEFAULT_ACTION = Action.SHOW;

        /// <summary>
        /// Invokes the external method corresponding to the given element.
        /// </summary>
        /// <param name="element">element representing an X-file statement.</param>
        /// <param name="context">player context providing the dialog.</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute widgetTagAttrib = element.Attribute(GetXMLXName("widgettag"));
            // An empty value is rejected just like a missing attribute.
            if (widgetTagAttrib == null || widgetTagAttrib.Value.Length == 0)
            {
                throw new ArgumentException(
                    "Invalid 'Tab' instruction: " +
                    "Required 'widgettag' attribute missing.");
            }
            XAttribute tabTagAttrib = element.Attribute(GetXMLXName("tabtag"));
            if (tabTagAttrib == null || tabTagAttrib.Value.Length == 0)
            {
                throw new ArgumentException(
                    "Invalid 'Tab' instruction: " +
                    "Required 'tabtag' attribute missing.");
            }
            // Both tags are validated before the dialog is checked, so a missing tag is reported
            // even when no dialog exists.
            if (context.XDlg == null)
            {
                throw new ArgumentException(
                    "Invalid 'Tab' instruction: " +
                    "No dialog context.");
            }

            Action action = DEFAULT_ACTION;
            XAttribute actionAttrib = element.Attribute(GetXMLXName("action"));
            if (actionAttrib != null)
            {
                try
                {
                    // Parsing ignores case, so "Show" and "show" both give SHOW. Numeric text also
                    // parses: "2" gives SHOW, and an undefined number matches no case below, so
                    // nothing runs.
                    action = (Action)Enum.Parse(typeof(Action), actionAttrib.Value, true);
                }
                catch (ArgumentException)
                {
                    // Only the ArgumentException that Enum.Parse raises for unknown names is
                    // turned into this message.
                    throw new ArgumentException (
                        "Invalid 'Tab' instruction: " +
                        "Invalid value of optional 'action' attribute in XML X-file: '" + actionAttrib +
                        "'; default value: " + DEFAULT_ACTION.ToString().ToLowerInvariant() + ").");
                }
            }
            switch (action)
            {
                case Action.ADD:
                    throw new System.NotImplementedException(
                        "Support for 'Tab' instruction with action '" +
                        action.ToString().ToLowerInvariant() + "' not yet implemented.");
                case Action.REMOVE:
                    throw new System.NotImplementedException(
                        "Support for 'Tab' instruction with action '" +
                        action.ToString().ToLowerInvariant() + "' not yet implemented.");
                case Action.SHOW:
                    // Both tag values are passed through unchanged.
                    context.XDlg.showTab(widgetTagAttrib.Value, tabTagAttrib.Value);
                    break;
            }
        }
    }
}
