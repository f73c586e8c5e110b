using IxteTia.XFiles;
using IxteTia.XFiles.XML;
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Handler of form editor resize X-file instructions. At the moment, the resize is hardwired so that always two
    /// widgets are resized together. Thus, here are two sets of instructions defined for the resize of width and height,
    /// respectively, of the table widget containing the editor widget controls, and for the resize of width and height
    /// of a widget. For the latter, the distinction of widget vs. grid width and height is removed to avoid confusion
    /// between the tag used for referencing a grid table in a user interface XML file ("grid_table") and the name of
    /// the corresponding table generator ("table" as seen as the class name below).
    /// </summary>
    internal class XMLPlayerFormEditorResize : XMLPlayerStatement
    {
        /// <summary>
        /// Invokes the external method corresponding to the given element.
        /// </summary>
        /// <param name="element">element representing an X-file statement.</param>
        /// <param name="context">player context providing the dialog.</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // The element's local name picks both the attribute to read and the dialog method to
            // call, so the two switches below must list the same four names.
            string instructionname = element.Name.LocalName;

            string attributename = null;
            // An unlisted name leaves attributename null; the lookup below then runs with a null
            // name before any missing-attribute error can be raised.
            switch (instructionname)
            {
                case "FormEditorResizeHeight":
                case "FormEditorResizeWidth":
                    attributename = "delta";
                    break;
                case "FormEditorGridTableHeight":
                    attributename = "height";
                    break;
                case "FormEditorGridTableWidth":
                    attributename = "width";
                    break;
            }

            XAttribute dimensionattribute = element.Attribute(GetXMLXName(attributename));
            if (dimensionattribute == null)
            {
                throw new ArgumentException(
                    "Invalid '" + instructionname + "' instruction: " +
                    "Missing '" + attributename + "' attribute.");
            }

            bool success;
            int dimension;
            // Int32.TryParse accepts a leading sign, so a negative delta or size passes through;
            // values beyond the Int32 range fail here and raise the malformed error.
            success = Int32.TryParse(dimensionattribute.Value, out dimension);
            if (!success)
                {
                throw new ArgumentException(
                    "Malformed '" + instructionname + "' instruction: " +
                    "Invalid '" + attributename + "' attribute '" + dimensionattribute.Value + "'.");
                }

            // Only names listed in the first switch reach this point with a parsed dimension, so
            // every case here has a matching attribute.
            switch (instructionname)
            {
                case "FormEditorResizeHeight":
                    context.XDlg.formEditorResizeHeight(dimension);
                    break;
                case "FormEditorResizeWidth":
                    context.XDlg.formEditorResizeWidth(dimension);
                    break;
                case "FormEditorGridTableHeight":
                    context.XDlg.formEditorGridTableHeight(dimension);
                    break;
                case "FormEditorGridTableWidth":
                    context.XDlg.formEditorGridTableWidth(dimension);
                    break;
            }
        }
    }
}
