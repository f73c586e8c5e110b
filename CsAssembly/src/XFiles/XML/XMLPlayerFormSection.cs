using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Implements plot section action instructions stored in XML X-files.
    /// </summary>
    /// <remarks>
    /// Remember to update XML X-file grammar when adding new instructions or
    /// change some instructions.
    /// </remarks>
    class XMLPlayerFormSection : XMLPlayerStatement
    {
        /// <summary>Supported actions</summary>
        private enum ActionType
        {
            COLLAPSE,
            EXPAND
        }

        /// <summary>Runs the XML X-file player statement</summary>
        /// <param name="element">the XML element to process</param>
        /// <param name="context">the player context</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // Validate name
            string name = element.Name.LocalName;
            // The action is the text after the first 11 characters of the element name, matched to
            // COLLAPSE or EXPAND ignoring case. Any other suffix is rejected.
            string actionStr = name.Substring(11);

            // Get action
            ActionType action;
            try
            {
                action = (ActionType)Enum.Parse(typeof(ActionType), actionStr, true);
            }
            catch (ArgumentException)
            {
                throw new ArgumentException(@"Unsupported 'FormSection' instruction of name '" + name + "'.");
            }

            // Validate dialog
            if (context.XDlg == null)
                throw new ArgumentException(@"Invalid '" + name + @"' instruction: No dialog context.");

            // Get form tag attribute
            XAttribute formAttrib = element.Attribute(GetXMLXName("formtag"));
            // Both tags must be non-empty. The section is found by the form tag and the section
            // tag together.
            XAttribute sectionAttrib = element.Attribute(GetXMLXName("sectiontag"));
            if (formAttrib == null || formAttrib.Value.Length == 0)
                throw new ArgumentException(@"Invalid 'FormSection' instruction: Missing 'formtag' attribute.");
            if (sectionAttrib == null || sectionAttrib.Value.Length == 0)
                throw new ArgumentException(@"Invalid 'FormSection' instruction: Missing 'sectiontag' attribute.");

            // Only EXPAND sets the section expanded; COLLAPSE passes false.
            context.XDlg.setFormSectionExpanded(formAttrib.Value, sectionAttrib.Value, action == ActionType.EXPAND);
        }
    }
}
