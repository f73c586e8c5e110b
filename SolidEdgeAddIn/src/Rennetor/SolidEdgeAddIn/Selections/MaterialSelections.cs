/*
 * Builds the text block describing a Solid Edge material selection: GetMaterialSelection adds a
 * suffix to the material name by selection level and passes it to
 * ConstructMaterialSelectionString, which writes the labelled lines.
 */
using System.Text;

namespace Rennetor.SolidEdgeAddIn.Selections {
    public class MaterialSelections {

        public StringBuilder GetMaterialSelection (int selectionLevel, string materialName, int instanceIDLabel) {
            // A null or empty name gives an empty builder. For example, "Steel" at edge level
            // becomes "Steel.curve", and a level not listed here keeps the name unchanged.
            if (materialName != null && materialName != "") {
                if (selectionLevel == (int)Utility.SelectionLevel.SELECTION_LEVEL_BOUNDARY)
                    materialName += ".surface";
                else if (selectionLevel == (int)Utility.SelectionLevel.SELECTION_LEVEL_EDGE)
                    materialName += ".curve";
                else if (selectionLevel == (int)Utility.SelectionLevel.SELECTION_LEVEL_VERTEX)
                    materialName += ".point";
                return ConstructMaterialSelectionString(selectionLevel, materialName, instanceIDLabel);
            }
            return new StringBuilder();
        }

        /// <summary>
        /// The result ends with the "BodySel: " label and has no value or line break after it.
        /// </summary>
        public StringBuilder ConstructMaterialSelectionString (int selectionLevel, string materialName, int instanceIDLabel) {
            var strGeomEntities = new StringBuilder();

            strGeomEntities.Append("SelectionId: Solid Edge Materials ");
            strGeomEntities.AppendLine(materialName);
            strGeomEntities.Append("SelectionName: ");
            strGeomEntities.AppendLine(materialName);
            strGeomEntities.Append("SelectionLevel: ");
            strGeomEntities.AppendLine(selectionLevel.ToString());
            strGeomEntities.Append("InstanceIDSel: Obj");
            strGeomEntities.AppendLine(instanceIDLabel.ToString());
            strGeomEntities.Append("BodySel: ");

            return strGeomEntities;
        }
    }
}
