/*
 * Connects a sweep view to a SolverSweep command. The constructor copies the command's title,
 * labels, icon, study list, selection, sweep data and column headers into the view. Each event
 * handler first pushes the view's current state, such as the selection, row count or data list,
 * into the command and then calls one of the command's operations. Every method casts the ICommand
 * with "as" and uses the result directly, so the command passed in must be a SolverSweep.
 */
using System;

namespace ExcelAddIn1
{
    public class SweepController : ISweepController, IFormController
    {
        private readonly ISweepView _View;

        private readonly ICommand _Commmand;

        public SweepController(ISweepView view, ICommand command)
        {
            if (view == null) { throw new ArgumentNullException("sweepview"); }
            if (command == null) { throw new ArgumentNullException("command"); }
            _View = view;
            _Commmand = command;

            // Binding in the constructor means the view is filled before any handler can run.
            Bind();
        }

        public void Bind()
        {
            var command = _Commmand as SolverSweep;
            _View.Title = command.Title;
            _View.StudyLabel = command.StudyLabel;
            _View.ExportButton = command.ExportButton;
            _View.OkButton = command.OkButton;
            _View.CancelButtonText = command.CancelButtonText;
            _View.FormIcon = command.FormIcon;
            _View.StudyComboBox = command.StudyComboBox;
            _View.StudyComboBoxSelected = command.StudyComboBoxSelected;
            _View.SweepDataList = command.SweepDataList;
            _View.ParameterNameDataColumnHeader = command.ParameterNameDataColumnHeader;
            _View.ParameterValueListDataColumnHeader = command.ParameterValueListDataColumnHeader;
            _View.RangeDataColumnHeader = command.RangeDataColumnHeader;
            _View.SweepTypeDataColumnHeader = command.SweepTypeDataColumnHeader;
        }

        public void OnStudyComboBoxSelectedIndexChanged()
        {
            var command = _Commmand as SolverSweep;
            // The selection and row count must reach the command before UpdateTable(false), which
            // then works from them.
            command.StudyComboBoxSelected = _View.StudyComboBoxSelected;
            command.DataGridViewRowCount = _View.DataGridViewRowCount;
            command.UpdateTable(false);
            // The view's current list may be null if it was never set. Otherwise it is emptied
            // before the command's refreshed list replaces it.
            if (_View.SweepDataList != null)
            {
                _View.SweepDataList.Clear();
            }
            _View.SweepDataList = command.SweepDataList;
        }

        public void OnUpdateButtonClick()
        {
            var command = _Commmand as SolverSweep;
            command.DataGridViewRowCount = _View.DataGridViewRowCount;
            // Only the row count is pushed here, unlike export, which also pushes the view's
            // edited data list.
            command.UpdateSweepParameters();
        }

        public void OnExportButtonClick()
        {
            var command = _Commmand as SolverSweep;
            // The view's edited rows replace the command's list before Export runs, so the export
            // reflects what the user typed.
            command.SweepDataList = _View.SweepDataList;
            command.DataGridViewRowCount = _View.DataGridViewRowCount;
            command.Export();
        }
    }
}
