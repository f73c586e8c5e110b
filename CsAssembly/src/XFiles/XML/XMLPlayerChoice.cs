/*
 * Sets the value of a dialog control from a 'Choice' instruction. It first checks the tag and the
 * dialog context, then picks the control kind from 'control'. The switch then reads the attributes
 * that kind needs and calls the matching setter on context.XDlg. Box, list and text controls take
 * string values. Color controls take three range-checked channels and an optional alpha.
 */
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    public class XMLPlayerChoice : XMLPlayerStatement
    {
        private enum Control { BOX, COLOR, LIST, TEXT };
        /// <summary>
        /// Never assigned, so it keeps the enum's default value, the first member BOX. A Choice
        /// without 'control' is therefore treated as a box.
        /// </summary>
        private static Control DEFAULT_CONTROL;

        public override void run(XElement element, XMLPlayerContext context)
        {
            XAttribute tag = element.Attribute(GetXMLXName("tag"));
            if (tag == null || tag.Value.Length == 0)
            {
                throw new ArgumentException("Invalid 'Choice' instruction: Required 'tag' attribute missing.");
            }
            if (context.XDlg == null)
            {
                throw new ArgumentException("Invalid 'Choice' instruction: No dialog context.");
            }

            Control type = DEFAULT_CONTROL;
            
            XAttribute controlAtt = element.Attribute(GetXMLXName("control"));
            if (controlAtt != null)
            {
                try
                {
                    // The parse ignores case, so "List" selects LIST. Only ArgumentException is
                    // turned into the instruction error.
                    type = (Control)Enum.Parse(typeof(Control), controlAtt.Value, true);
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException("Invalid 'Choice' instruction: Invalid value of optional 'control' attribute in XML X-file: '" + controlAtt +
                        "'; default value: " + DEFAULT_CONTROL.ToString().ToLowerInvariant() + ").");
                }
            }

            // 'value' and 'values' are read once here and shared by the box, list and text
            // branches.
            XAttribute value = element.Attribute(GetXMLXName("value"));
            XAttribute values = element.Attribute(GetXMLXName("values"));

            switch (type)
            {
                case Control.BOX:
                    if (value == null)
                    {
                        throw new ArgumentException("Invalid 'Choice' instruction of type 'box': Required 'value' attribute missing.");
                    }
                    // The three-argument setCombo is used only when 'mapped' parses as true,
                    // case-insensitively. A missing, false or unparseable 'mapped' falls through
                    // to the two-argument call below.
                    XAttribute mapped = element.Attribute(GetXMLXName("mapped"));
                    bool mappedValue = false;
                    if (mapped != null && Boolean.TryParse(mapped.Value, out mappedValue))
                    {
                        if (mappedValue)
                        {
                            context.XDlg.setCombo(tag.Value, value.Value, true);
                            // This break leaves the switch, so the mapped call is not followed by
                            // the unmapped one.
                            break;
                        }
                    }
                    context.XDlg.setCombo(tag.Value, value.Value);
                    break;
                case Control.COLOR:
                    // alpha supported
                    string[] rgbTags = new string[3] { "red", "green", "blue" };
                    int[] rgbVals = new int[3];

                    // The channels are read in red, green, blue order. Each must parse as base-10
                    // and lie in 0 to 255: "255" passes, "256" is out of range, and "ff" fails to
                    // convert.
                    for (int i = 0; i < 3; i++)
                    {
                        XAttribute rgbAtt = element.Attribute(GetXMLXName(rgbTags[i]));
                        if (rgbAtt == null)
                        {
                            throw new ArgumentException("Invalid 'Choice' instruction of type 'color': 'red', 'green', and 'blue' attributes are required.");
                        }
                        try
                        {
                            rgbVals[i] = Convert.ToInt32(rgbAtt.Value, 10);
                        }
                        catch (Exception)
                        {
                            throw new ArgumentException("Invalid 'Choice' instruction of type 'color': 'red', 'green', and 'blue' attribute values must be integers.");
                        }
                        if (rgbVals[i] < 0 || rgbVals[i] > 255)
                        {
                            throw new ArgumentException("Invalid 'Choice' instruction of type 'color': 'red', 'green', and 'blue' attribute values must be integers in the range [0, 255].");
                        }
                    }
                    // When 'alpha' is absent, the full value 255 is sent.
                    int alpha = 255; // no transparency
                    XAttribute alphaAtt = element.Attribute(GetXMLXName("alpha"));
                    if (alphaAtt != null)
                    {
                        try
                        {
                            alpha = Convert.ToInt32(alphaAtt.Value, 10);
                        }
                        catch (Exception)
                        {
                            throw new ArgumentException("Invalid 'Choice' instruction of type 'color': 'alpha' attribute value must be an integer.");
                        }
                        if (alpha < 0 || alpha > 255)
                        {
                            throw new ArgumentException("Invalid 'Choice' instruction of type 'color': 'alpha' attribute value must be an integer in the range [0, 255].");
                        }
                    }

                    context.XDlg.selectColor(tag.Value, rgbVals[0], rgbVals[1], rgbVals[2], alpha);
                    break;
                case Control.LIST:
                    if (value == null && values == null)
                    {
                        throw new ArgumentException("Invalid 'Choice' instruction of type 'list': Missing 'value' or 'values' attribute.");
                    }
                    // When both attributes are present, 'value' takes precedence and 'values' is
                    // ignored.
                    if (value != null)
                    {
                        context.XDlg.setSelected(tag.Value, value.Value);
                    }
                    else
                    {
                        // The string is split on single spaces, so "a b" selects ["a", "b"], while
                        // "a  b" also yields an empty entry between them.
                        context.XDlg.setSelected(tag.Value, values.Value.Split(' '));
                    }
                    break;
                case Control.TEXT:
                    if (value == null)
                    {
                        throw new ArgumentException("Invalid 'Choice' instruction of type 'text': Required 'value' attribute missing.");
                    }
                    // A text control needs 'value', which is passed through as the combo text.
                    context.XDlg.setComboText(tag.Value, value.Value);
                    break;
                default:
                    throw new ArgumentException("XML X-file processing of 'Choice' instruction of type '" + controlAtt + "'.");
            }
        }
    }
}
