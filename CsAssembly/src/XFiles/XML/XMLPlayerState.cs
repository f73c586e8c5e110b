/*
 * Sets a two-state dialog control named by 'tag' to the boolean in 'selected'. The control kind
 * comes from the optional 'control' attribute and defaults to a checkbox. All checks run before
 * any dialog call, so an invalid instruction changes nothing.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    public class XMLPlayerState : XMLPlayerStatement
    {
        private enum Control { CHECKBORDER, CHECKBOX, TOGGLEBUTTON };
        /// <summary>
        /// Used when 'control' is absent. A parse failure of 'control' is reported with this
        /// default.
        /// </summary>
        private static Control DEFAULT_CONTROL = Control.CHECKBOX;

        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute tag = element.Attribute(GetXMLXName("tag"));
            XAttribute selected = element.Attribute(GetXMLXName("selected"));
            if (tag == null || tag.Value.Length == 0)
            {
                throw new ArgumentException("Invalid 'State' instruction: Missing or empty 'tag' attribute.");
            }
            if (selected == null)
            {
                throw new ArgumentException("Invalid 'State' instruction: Missing 'selected' attribute.");
            }

            // The dialog check comes after the attribute checks, so a missing tag is reported
            // first even with no dialog open.
            if (context.XDlg == null)
            {
                throw new ArgumentException("Invalid 'State' instruction: No dialog context.");
            }

            Control type;
            XAttribute typeAtt = element.Attribute(GetXMLXName("control"));
            if (typeAtt == null)
            {
                type = DEFAULT_CONTROL;
            }
            else
            {
                try
                {
                    type = (Control)Enum.Parse(typeof(Control), typeAtt.Value, true);
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException("Invalid 'State' instruction: Invalid value of optional 'type' attribute in XML X-file: '" + typeAtt +
                        "'; default value: " + DEFAULT_CONTROL.ToString().ToLowerInvariant() + ").");
                }
            }

            // Only "true" or "false", in any case, are accepted. "TRUE" sets true, while "1" or
            // "yes" throws.
            bool value = selected.Value.ToLowerInvariant().Equals("true");
            if (!value && !selected.Value.ToLowerInvariant().Equals("false"))
            {
                throw new ArgumentException("Invalid 'State' instruction: Invalid value of 'selected' attribute: '" + selected + "'.");
            }

            // Each control kind maps to its own setter on the open dialog, and all three take the
            // same tag and boolean.
            switch (type)
            {
                case Control.CHECKBOX:
                    context.XDlg.setCheck(tag.Value, value);
                    break;
                case Control.CHECKBORDER:
                    context.XDlg.setCheckBorderPanel(tag.Value, value);
                    break;
                case Control.TOGGLEBUTTON:
                    context.XDlg.setToggleButton(tag.Value, value);
                    break;
                default:
                    throw new ArgumentException("No support for 'State' instruction of type '" + typeAtt + "'.");
            }
        }
    }
}
