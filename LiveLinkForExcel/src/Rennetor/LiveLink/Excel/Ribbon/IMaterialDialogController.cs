/*
 * Routes the materials dialog's events to the controller after Bind: button clicks, text and
 * checkbox changes, the model-input combo selection, tree selection, grid row entry and unit
 * validation.
 */
using System;

namespace Rennetor.LiveLink.Excel.Ribbon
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
        /// Receives the index of the grid row that was entered.
        /// </summary>
        void OnPropsDataGridViewRowEnter(Int32 rowIndex);

        void OnTreeAfterSelect();

        void OnInputUnitTextBoxValidating();

        void OnUnitTextBoxTextChanged();
    }
}
