using IxteTia.XFiles;
using IxteTia.XFiles.XML;
using System;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Handler of form editor widget size X-file instructions. The widgets are given explicit size when created,
    /// thus tuning the widget horizontal and vertical dimensions. This instruction sets the explicit size of the
    /// widget, as given by the 'entitypath' attribute.
    /// </summary>
    internal class XMLPlayerFormEditorWidgetSize : XMLPlayerStatement
    {
        /// <summary>
        /// Invokes the external method corresponding to the given element.
        /// </summary>
        /// <param name="element">element representing an X-file statement.</param>
        /// <param name="context">player context providing the dialog.</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // The name decides whether height or width is read; the same two names must appear in
            // both switches.
            string instructionname = element.Name.LocalName;

            string attributename = null;
            switch (instructionname)
            {
                case "FormEditorWidgetHeight":
                    attributename = "height";
                    break;
                case "FormEditorWidgetWidth":
                    attributename = "width";
                    break;
            }

            // entitypath is checked before the dimension, so an instruction missing both reports
            // the entity path.
            XAttribute entitypath = element.Attribute(GetXMLXName("entitypath"));
            if (entitypath == null)
            {
                throw new ArgumentException(
                    "Invalid '" + instructionname + "' instruction: " +
                    "Missing 'entitypath' attribute.");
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
            // Negative values parse; any range check is left to the dialog method.
            success = Int32.TryParse(dimensionattribute.Value, out dimension);
            if (!success)
            {
                throw new ArgumentException(
                    "Malformed '" + instructionname + "' instruction: " +
                    "Invalid '" + attributename + "' attribute '" + dimensionattribute.Value + "'.");
            }

            switch (instructionname)
            {
                case "FormEditorWidgetHeight":
                    context.XDlg.formEditorWidgetHeight(entitypath.Value, dimension);
                    break;
                case "FormEditorWidgetWidth":
                    context.XDlg.formEditorWidgetWidth(entitypath.Value, dimension);
                    break;
            }
        }
    }
}
