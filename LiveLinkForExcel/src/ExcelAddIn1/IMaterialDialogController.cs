/*
 * Declares the materials dialog controller. After Bind, the view forwards its button clicks, text
 * changes, combo box and check box changes, tree selection and OK click to these handlers.
 */
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    public interface IMaterialDialogController : IFormController
    {
        void OnAssignButtonClick();
        void OnFieldRangeButtonClick();
        void OnModelInputComboBoxSelectedIndexChanged();
        void OnFieldVariableNameRangeTextChanged();
        void OnNamesRangeButtonClick();
        void OnNamesRangeTextChanged();
        void OnNewFeaturesCheckBoxCheckChanged();
        void OnOkClick();
        void OnPropertiesRangeTextChanged();
        void OnPropRangeButtonClick();
        /// <summary>
        /// This is the only handler that receives an argument, the index of the grid row entered.
        /// </summary>
        void OnPropsDataGridViewRowEnter(int rowIndex);
        void OnTreeAfterSelect();
    }

}
