using IxteTia.XFiles;
using IxteTia.XFiles.XML;
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Handler of form editor select X-file instructions. Two instructions are supported:
    /// FormEditorSelectWidget and FormEditorSelectWidgets.
    /// FormEditorSelectWidget selects or deselects a single widget. FormEditorSelectWidgets selects a set
    /// of widgets. Set the attribute select to "false" to deselect or to "true" to select.
    /// <para>
    /// For the single-widget version, set the attribute clear to "true" to remove previous selections or to
    /// "false" to retain them.
    /// </para>
    /// </summary>
    internal class XMLPlayerFormEditorSelect : XMLPlayerStatement
    {
        /// <summary>
        /// Invokes the external method corresponding to the given element.
        /// </summary>
        /// <param name="element">element representing an X-file statement.</param>
        /// <param name="context">player context providing the dialog.</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // Names other than the two handled here fall through the switch and do nothing, with
            // no error raised.
            var instructionname = element.Name.LocalName;
            switch (instructionname)
            {
                case "FormEditorSelectWidget":
                {
                    var entitypath = element.Attribute(GetXMLXName("entitypath"));
                    if (entitypath == null)
                    {
                        throw new ArgumentException(
                            "Invalid '" + instructionname + "' instruction: " +
                            "Missing 'entitypath' attribute.");
                    }
                    var selectattrib = element.Attribute(GetXMLXName("select"));
                    if (selectattrib == null)
                    {
                        throw new ArgumentException(
                            "Invalid '" + instructionname + "' instruction: " +
                            "Missing 'select' attribute.");
                    }
                    bool select;
                    // bool.TryParse accepts "true" or "false" in any letter case, with surrounding
                    // white space allowed; "1", "yes" and an empty value are rejected.
                    if (!bool.TryParse(selectattrib.Value, out select))
                    {
                        throw new ArgumentException(
                            "Malformed '" + instructionname + "' instruction: " +
                            "Invalid 'select' attribute '" + selectattrib.Value + "'.");
                    }
                    // Unlike select, clear has no default: an instruction without it is rejected
                    // rather than treated as false.
                    var clearattrib = element.Attribute(GetXMLXName("clear"));
                    if (clearattrib == null)
                    {
                        throw new ArgumentException(
                            "Invalid '" + instructionname + "' instruction: " +
                            "Missing 'clear' attribute.");
                    }
                    bool clear;
                    if (!bool.TryParse(clearattrib.Value, out clear))
                    {
                        throw new ArgumentException(
                            "Malformed '" + instructionname + "' instruction: " +
                            "Invalid 'clear' attribute '" + clearattrib.Value + "'.");
                    }
                    context.XDlg.formEditorSelectWidget(entitypath.Value, select, clear);
                    break;
                }
                case "FormEditorSelectWidgets":
                {
                    var entitypaths = element.Attribute(GetXMLXName("entitypaths"));
                    if (entitypaths == null)
                    {
                        throw new ArgumentException(
                            "Invalid '" + instructionname + "' instruction: "+
                            "Missing 'entitypaths' attribute.");
                    }
                    // Paths are split on commas only, with no trimming, so "a, b" passes " b" with
                    // a leading space; an empty value yields one empty path, and a path containing
                    // a comma cannot be expressed.
                    context.XDlg.formEditorSelectWidgets(entitypaths.Value.Split(new char[] {','}));
                    break;
                }
            }
        }
    }
}
