/*
 * Connects a sweep form to its SolverSweep command. Bind copies the titles, labels, combo box
 * data, data list and column headers from the command into the view at construction. Each event
 * handler first pushes the view's current state, such as the selected study, the grid row count
 * and the data list, into the command. It then calls the command's matching operation.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
	using System;
	using Rennetor.LiveLink.Excel.Core.Interfaces;

	public class SweepController : ISweepController, IFormController
	{
		/// <summary>
		/// Readonly field <c>_View</c>
		/// 
		/// of class type <c>ISweepView</c>
		/// 
		/// </summary>
		readonly ISweepView _View;

		/// <summary>
		/// Readonly field <c>_Commmand</c>
		/// 
		/// of class type <c>ICommand</c>
		/// 
		/// </summary>
		readonly ICommand _Commmand;

		/// <summary>
		/// Constructor
		/// 
		/// </summary>
		public SweepController(ISweepView view, ICommand command)
		{
			// The exception names the argument "sweepview", not "view".
			if (view == null) throw new ArgumentNullException("sweepview");
			if (command == null) throw new ArgumentNullException("command");
			_View = view;
			_Commmand = command;
			Bind();
		}

		/// <summary>
		/// Function <c>Bind</c>
		/// 
		/// </summary>
		public void Bind()
		{
			// The command must be a SolverSweep. Any other ICommand throws InvalidCastException
			// here and in every handler.
			var sweep = (SolverSweep) _Commmand;
			_View.Title = sweep.Title;
			_View.StudyLabel = sweep.StudyLabel;
			_View.ExportButton = sweep.ExportButton;
			_View.OkButton = sweep.OkButton;
			_View.CancelButtonText = sweep.CancelButtonText;
			_View.FormIcon = sweep.FormIcon;
			_View.StudyComboBox = sweep.StudyComboBox;
			_View.StudyComboBoxSelected = sweep.StudyComboBoxSelected;
			_View.SweepDataList = sweep.SweepDataList;
			_View.ParameterNameDataColumnHeader = sweep.ParameterNameDataColumnHeader;
			_View.ParameterValueListDataColumnHeader = sweep.ParameterValueListDataColumnHeader;
			_View.RangeDataColumnHeader = sweep.RangeDataColumnHeader;
			_View.SweepTypeDataColumnHeader = sweep.SweepTypeDataColumnHeader;
		}

		/// <summary>
		/// Function <c>OnStudyComboBoxSelectedIndexChanged</c>
		/// 
		/// </summary>
		public void OnStudyComboBoxSelectedIndexChanged()
		{
			var sweep = (SolverSweep) _Commmand;
			sweep.StudyComboBoxSelected = _View.StudyComboBoxSelected;
			sweep.DataGridViewRowCount = _View.DataGridViewRowCount;
			// The selected study and the row count are set before UpdateTable so the rebuild uses
			// them. The view's old list is emptied before the command's new list is assigned.
			sweep.UpdateTable(false);
			if (_View.SweepDataList != null)
			{
				_View.SweepDataList.Clear();
			}
			_View.SweepDataList = sweep.SweepDataList;
		}

		/// <summary>
		/// Function <c>OnUpdateButtonClick</c>
		/// 
		/// </summary>
		public void OnUpdateButtonClick()
		{
			var sweep = (SolverSweep) _Commmand;
			sweep.DataGridViewRowCount = _View.DataGridViewRowCount;
			sweep.UpdateSweepParameters();
		}

		/// <summary>
		/// Function <c>OnExportButtonClick</c>
		/// 
		/// </summary>
		public void OnExportButtonClick()
		{
			var sweep = (SolverSweep) _Commmand;
			// The view's list and the grid row count are copied back first, so Export uses what
			// the grid holds now.
			sweep.SweepDataList = _View.SweepDataList;
			sweep.DataGridViewRowCount = _View.DataGridViewRowCount;
			sweep.Export();
		}
	}
}
