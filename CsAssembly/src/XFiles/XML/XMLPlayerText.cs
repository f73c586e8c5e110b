using System;
using System.Linq;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML {
    /// <summary>
    /// Implementation of XML X-file statement 'Text'.
    /// </summary>
    public class XMLPlayerText : XMLPlayerStatement {

        /// <summary>
        /// Tags of text instructions containing labels or titles.
        /// </summary>
        string[] LABEL_TAGS = { "label_feature_annotation", "name", "title", "xlabel", "ylabel" };

        /// <summary>
        /// Supported control types.
        /// </summary>
        enum Control { AREA, BOX };

        /// <summary>
        /// Define the type of control to use (text area or text box).
        /// </summary>
        static Control DEFAULT_CONTROL = Control.BOX;

        /// <summary>
        /// Execute 'Text' statement.
        /// &lt;Text tag="xtag" text="newText" /&gt;
        /// </summary>
        /// <param name="element"></param>
        /// <param name="context"></param>
        public override void run(XElement element, XMLPlayerContext context) {
            if (context.XDlg == null) { // Ensure model-specific graphics context (associated with a combination of this player and a Model object) exists.
                throw new ArgumentException("Invalid '" + element.Name.LocalName + "' instruction: No dialog context.");
            }

            // Process required attributes.
            XAttribute tagAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("tag"));
            XAttribute textAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("text"));
            if (tagAtt == null || tagAtt.Value.Length == 0) { // Evaluate required attribute 'tag'.
                throw new ArgumentException("Invalid 'Text' instruction: Missing required 'tag' attribute.");
            }
            if (textAtt == null) { // Evaluate required attribute 'text'.
                throw new ArgumentException("Invalid 'Text' instruction: Missing required 'text' attribute.");
            }

            // Variables receiving values of evaluated attributes.
            string tagStr = tagAtt.Value;
            string textValue = textAtt.Value;

            if (XMLPlayerStatement.LocaleSkip(element)) { // Skip if we're not supposed to modify non-English locale dialog elements.
                // In a skipped locale, label and title tags are dropped silently, since their text
                // differs by language.
                if (LABEL_TAGS.Contains(tagStr)) {
                    return;
                } else {
                    XAttribute localeAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("locale"));
                    // Other tags only fail when a non-en_US locale is named explicitly; without a
                    // 'locale' attribute they are still set.
                    if (localeAtt != null && localeAtt.Value != "en_US") {
                        throw new ArgumentException("Localization of 'Text' instructions with tag=\"" + tagStr + "\" not supported.");
                    }
                }
            }

            // Process optional type attribute.
            XAttribute typeAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("type"));
            Control control;
            // With no 'type' attribute, a single-line text box is used.
            if (typeAtt == null) { // Use default value for optiona 'type' attribute.
                control = DEFAULT_CONTROL;
            } else { // Parse value of type attribute.
                try {
                    // Parsing ignores case, so "area" and "Box" are both accepted; any other value
                    // is an error.
                    control = (Control) Enum.Parse(typeof(Control), typeAtt.Value, true);
                }
                catch (Exception) {
                    throw new ArgumentException("Invalid 'Text' instruction: Invalid value of optional 'type' attribute in XML X-file: '" + typeAtt
                                                + "'; default value: " + DEFAULT_CONTROL.ToString().ToLowerInvariant() + ").");
                }
            }

            // Perform action
            switch (control) {
            case Control.AREA:
                context.XDlg.setTextArea(tagStr, textValue);
                break;
            case Control.BOX:
                context.XDlg.setText(tagStr, textValue);
                break;
            default:
                throw new ArgumentException("Unsupported 'Text' instruction type: '" + control + "'.");
            }
        }
    }
}
