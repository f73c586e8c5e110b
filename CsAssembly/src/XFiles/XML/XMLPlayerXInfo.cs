using System;
using System.Xml.Linq;


namespace IxteTia.XFiles.XML {
    /// <summary>
    /// Implementation of X file statement 'XInfo'.
    /// </summary>
    internal class XMLPlayerXInfo : XMLPlayerStatement {

        /// <summary>
        /// Execute 'XInfo' statement.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="context"></param>
        public override void run(XElement element, XMLPlayerContext context) {
            XInfo xInfo = x.getXInfo();
            XAttribute nameAtt = element.Attribute(XMLPlayerStatement.GetXMLXName("name"));
            // The name is fixed by the XFile statement and must not be changed here.
            if (nameAtt != null) { // Reject attribute 'name'; it cannot be reset.
                throw new ArgumentException("Invalid 'XInfo' instruction: 'name' attribute cannot be reset.");
            }

            // Attributes are applied in document order, and an unknown one throws partway through,
            // leaving earlier updates in place.
            foreach (XAttribute att in element.Attributes()) {
                string attVal = att.Value; // Cache value of attribute we operate on in this iteration.
                bool attBoolVal;
                // Attribute names match case-insensitively, so "SaveOutput" and "saveoutput" are
                // treated the same.
                switch (att.Name.LocalName.ToLowerInvariant()) {
                case "categorydirectory": // Update XInfo.CategoryDirectory.
                    xInfo.CategoryDirectory = attVal;
                    break;
                case "isthumbnailsaved": // Update XInfo.IsModelThumbnailSaved.
                    // Only "true", in any case, gives true; any other value, including "1" or
                    // "yes", gives false.
                    attBoolVal = attVal.ToLowerInvariant() == "true";
                    xInfo.IsModelThumbnailSaved = attBoolVal;
                    break;
                case "outputsubdirectory": // Update XInfo.OutputSubdirectory.
                    xInfo.OutputSubdirectory = attVal;
                    break;
                case "productdirectory": // Update XInfo.ProductDirectory.
                    xInfo.ProductDirectory = attVal;
                    break;
                case "producttag": // Update XInfo.ProductTag.
                    xInfo.ProductTag = attVal;
                    break;
                case "saveoutput": // Update XInfo.SaveOutput.
                    attBoolVal = attVal.ToLowerInvariant() == "true";
                    xInfo.SaveOutput = attBoolVal;
                    break;
                case "solutioninfo": // Update XInfo.SolutionInfo.
                    xInfo.SolutionInfo = attVal;
                    break;
                case "testtype": // Update XInfo.IsGuiTest and XInfo.IsModelTest.
                    // Any value other than "gui" or "model" sets both flags to false.
                    xInfo.IsGuiTest = attVal.ToLowerInvariant()  == "gui";
                    xInfo.IsModelTest = attVal.ToLowerInvariant()  == "model";
                    break;
                default:
                    throw new ArgumentException("No support for processing 'XInfo' attribute '" + att.Name.LocalName + "'.");
                }
            }
        }
    }
}
