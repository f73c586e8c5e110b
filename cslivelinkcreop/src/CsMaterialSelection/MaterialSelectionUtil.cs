/*
 * Formats a five-line material selection description from a material name, component name,
 * selection level, document kind and component id. CreateMaterialSelectionString builds it with a
 * StringBuilder, picking the SelectionName suffix by level and the BodySel line by document kind,
 * and turns any exception into a message box and a null result.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace CsMaterialSelection
{
    /// <summary>
    /// Utility class for Material selection functions
    /// </summary>
    public class MaterialSelectionUtil : IDisposable
    {
        public MaterialSelectionUtil()
        {
        }

        private void ReleaseResources()
        {
        }

        //! Creates the material selection string based on given inputs
        public string CreateMaterialSelectionString(string materialName, string partComponentName, int selectionLevel, bool isPartDocument, string componentId)
        {
            StringBuilder selectionString = null;
            String selection = "";
            
            try
            {
                selectionString = new StringBuilder();
                selectionString.Append("SelectionId: PTCCreoParametricMaterials " + materialName);
                selectionString.Append(Environment.NewLine);
                // Only level 2 adds the .surface suffix, and every other level, including 0 or
                // negatives, uses the bare name; the SelectionLevel line still prints the number
                // as given.
                if (selectionLevel == 2)//If selection level is surface then append .surface to the material name
                {
                    selectionString.Append("SelectionName: "+materialName + ".surface");
                }
                else//Else append name only
                {
                    selectionString.Append("SelectionName: " + materialName);
                }
                selectionString.Append(Environment.NewLine);
                selectionString.Append("InstanceIDSel: " + partComponentName);
                selectionString.Append(Environment.NewLine);
                selectionString.Append("SelectionLevel: " + selectionLevel);
                selectionString.Append(Environment.NewLine);
                // For a part document componentId is ignored and the fixed BodyMinEdge$0 is
                // written; otherwise componentId follows BodyName$, so "C7" gives BodyName$C7.
                if (isPartDocument)//If part document then minEdge else body
                {
                    selectionString.Append("BodySel: BodyMinEdge$0");
                }
                else
                {
                    selectionString.Append("BodySel: BodyName$" + componentId);
                }                

                // Lines are joined by Environment.NewLine, with none after the last one; for
                // example, Steel, P1, level 2 and a part document give SelectionName:
                // Steel.surface and BodySel: BodyMinEdge$0.
                selection = selectionString.ToString();
                return selection;
                
            }
            catch (Exception exception)
            {                
                // Callers must be ready for a null return, which comes after the error dialog is
                // shown.
                MessageBox.Show(exception.ToString());
                return null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
