using IxteTia.XFiles;
using IxteTia.XFiles.XML;
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Handler of method editor code X-file instructions. CDATA context of the element is direcly used as the
    /// replacement text, i.e., the "CDATA" entity is recognized as either end.
    /// </summary>
    internal class XMLPlayerMethodEditorCode : XMLPlayerStatement
    {
        private enum Mode
        {
            INSERT,
            REPLACE
        }

        /// <summary>
        /// Never assigned, so it holds the first enum member, INSERT; reordering the enum would
        /// change the default mode.
        /// </summary>
        private static Mode DEFAULT_MODE;

        /// <summary>
        /// Invokes the external method corresponding to the given element.
        /// </summary>
        /// <param name="element">element representing an X-file statement.</param>
        /// <param name="context">player context providing the dialog.</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            if (context.XDlg == null)
            {
                throw new ArgumentException(
                    "Invalid 'Editor' instruction: No dialog context.");
            }

            Mode mode = DEFAULT_MODE;
            XAttribute modeattrib = element.Attribute(GetXMLXName("mode"));
            if (modeattrib != null)
            {
                try
                {
                    // Parsing ignores case, so "replace" and "Replace" both work; Enum.Parse also
                    // accepts numeric strings such as "1".
                    mode = (Mode)Enum.Parse(typeof(Mode), modeattrib.Value, true);
                }
                catch (Exception)
                {
                    throw new ArgumentException(
                        "Invalid 'MethodEditorCode' instruction: " +
                        "Invalid value of optional 'mode' attribute in XML X-file: '" + modeattrib.Value + "'.");
                }
            }

            // Without a position attribute, inserted text goes at offset 0.
            int position = 0;
            var positionAttrib = element.Attribute(GetXMLXName("position"));
            if (positionAttrib != null)
            {
                try
                {
                    // Radix 10 parsing; an empty value, text, or a number outside the Int32 range
                    // all end in the same error.
                    position = Convert.ToInt32(positionAttrib.Value, 10);
                }
                catch (Exception)
                {
                    throw new ArgumentException(
                        "Invalid MethodEditorCode instruction: " +
                        "Value of 'position' attribute is not a number: " + positionAttrib + ".");
                }
            }

            var value = element.Value;
            // Only a literal "<[!CDATA[" prefix together with a "]]>" suffix is stripped, for
            // example "<[!CDATA[x=1;]]>" becomes "x=1;" (9 leading and 3 trailing characters
            // removed, 12 in total).
            if (value.StartsWith("<[!CDATA[") && value.EndsWith("]]>"))
            {
                value = value.Substring(9, value.Length - 12);
            }

            switch (mode)
            {
                case Mode.INSERT:
                    // Both modes target the code area named "code"; position is used only when
                    // inserting.
                    context.XDlg.insertTextInCodeArea("code", value, position);
                    break;
                case Mode.REPLACE:
                    context.XDlg.setCodeArea("code", value);
                    break;
            }
        }
    }
}
