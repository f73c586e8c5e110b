namespace Rennetor.LiveLink.Excel.Ribbon
{
	using System;
	using Rennetor.LiveLink.Excel.Core;
	using Rennetor.LiveLink.Excel.Core.Interfaces;
	using Rennetor.LiveLink.Excel.Core.Util;
	using Microsoft.Office.Interop.Excel;
	using Range = Microsoft.Office.Interop.Excel.Range;

	/// <summary>
	/// Ribbon command that refreshes the active cell from the model, through the same path as
	/// Update All.
	/// </summary>
	public class SolverUpdate : ICommand
	{
		/// <summary>
		/// Readonly field <c>_Builder</c>
		/// 
		/// of class type <c>IRibbonServiceBuilder</c>
		/// 
		/// </summary>
		readonly IRibbonServiceBuilder _Builder;

		/// <summary>
		/// Field <c>_ExcelUtil</c>
		/// 
		/// of class type <c>IExcelUtil</c>
		/// 
		/// </summary>
		IExcelUtil _ExcelUtil;

		/// <summary>
		/// Readonly field <c>_ExcelRangeUtil</c>
		/// 
		/// of class type <c>IExcelRangeUtil</c>
		/// 
		/// </summary>
		readonly IExcelRangeUtil _ExcelRangeUtil;

		/// <summary>
		/// Readonly field <c>_Localisation</c>
		/// 
		/// of class type <c>ILocalisationResolver</c>
		/// 
		/// </summary>
		readonly ILocalisationResolver _Localisation;

		/// <summary>
		/// Readonly field <c>_RennetorModelService</c>
		/// 
		/// of class type <c>IRennetorModelService</c>
		/// 
		/// </summary>
		readonly IRennetorModelService _RennetorModelService;

		/// <summary>
		/// Readonly field <c>_Active</c>
		/// 
		/// of class type <c>IExcelActive</c>
		/// 
		/// </summary>
		readonly IExcelActive _Active;

		/// <summary>
		/// Field <c>_Dialog</c>
		/// 
		/// of class type <c>IDialogService</c>
		/// 
		/// </summary>
		IDialogService _Dialog;

		/// <summary>
		/// Readonly field <c>_ModelUpdate</c>
		/// 
		/// of class type <c>IModelUpdateService</c>
		/// 
		/// </summary>
		readonly IModelUpdateService _ModelUpdate;

		/// <summary>
		/// Readonly field <c>_ParameterTable</c>
		/// 
		/// of class type <c>IParameterTable</c>
		/// 
		/// </summary>
		readonly IParameterTable _ParameterTable;

		/// <summary>
		/// Readonly field <c>_Settings</c>
		/// 
		/// of class type <c>IExcelAddinSettings</c>
		/// 
		/// </summary>
		readonly IExcelAddinSettings _Settings;

		/// <summary>
		/// Constructor
		/// 
		/// Creates all the services used by the command
		/// 
		/// </summary>
		public SolverUpdate(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
		{
			if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
			if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
			if (settings == null) throw new ArgumentNullException("settings");

			_Builder = ribbonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Settings = settings;
			// Each service is made once per command instance, and Execute disposes the dialog, so
			// an instance is meant to run once.
			_ExcelUtil = _Builder.CreateExcelUtil();
			_Localisation = _Builder.CreateLocalisationResolver();
			_Active = _Builder.CreateExcelActive();
			_Dialog = _Builder.CreateDialogService();
			_ExcelRangeUtil = _Builder.CreateExcelRangeUtil();
			_ParameterTable = _Builder.CreateParameterTable();
			// The model update service gets Frames and SplitValue as they are at construction, so
			// later changes to settings do not reach it.
			_ModelUpdate = _Builder.CreateModelUpdateService(_RennetorModelService, _Settings.Frames, _Settings.SplitValue);
		}

		/// <summary>
		/// Function <c>Execute</c>
		/// 
		/// </summary>
		public void Execute()
		{
			try
			{
				Range cell = _Active.GetActiveCell();
				ModelUpdateUtil.UpdateAndRetrieveValues(_Builder.Globals.ThisAddIn.Application, cell, _Active.GetActiveSheet(), _Settings, _ExcelRangeUtil, _Builder, _ParameterTable, _ExcelUtil, _Localisation);
			}
			catch (Exception ex)
			{
				// Any failure is shown to the user instead of passing back to the ribbon.
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				// After this the dialog field is null, so a second Execute would fail at
				// ShowErrorDialog on any error.
				if (_Dialog != null)
				{
					_Dialog.Dispose();
					_Dialog = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Ribbon command that updates every link cell on the active sheet in order, and stops at the
	/// first failure.
	/// </summary>
	public class SolverUpdateAll : ICommand
	{
		/// <summary>
		/// Readonly field <c>_Builder</c>
		/// 
		/// of class type <c>IRibbonServiceBuilder</c>
		/// 
		/// </summary>
		readonly IRibbonServiceBuilder _Builder;

		/// <summary>
		/// Readonly field <c>_ExcelRangeUtil</c>
		/// 
		/// of class type <c>IExcelRangeUtil</c>
		/// 
		/// </summary>
		readonly IExcelRangeUtil _ExcelRangeUtil;

		/// <summary>
		/// Readonly field <c>_Localisation</c>
		/// 
		/// of class type <c>ILocalisationResolver</c>
		/// 
		/// </summary>
		readonly ILocalisationResolver _Localisation;

		/// <summary>
		/// Readonly field <c>_RennetorModelService</c>
		/// 
		/// of class type <c>IRennetorModelService</c>
		/// 
		/// </summary>
		readonly IRennetorModelService _RennetorModelService;

		/// <summary>
		/// Field <c>_ExcelUtil</c>
		/// 
		/// of class type <c>IExcelUtil</c>
		/// 
		/// </summary>
		IExcelUtil _ExcelUtil;

		/// <summary>
		/// Readonly field <c>_Active</c>
		/// 
		/// of class type <c>IExcelActive</c>
		/// 
		/// </summary>
		readonly IExcelActive _Active;

		/// <summary>
		/// Field <c>_Dialog</c>
		/// 
		/// of class type <c>IDialogService</c>
		/// 
		/// </summary>
		IDialogService _Dialog;

		/// <summary>
		/// Readonly field <c>_ModelUpdate</c>
		/// 
		/// of class type <c>IModelUpdateService</c>
		/// 
		/// </summary>
		readonly IModelUpdateService _ModelUpdate;

		/// <summary>
		/// Readonly field <c>_ParameterTable</c>
		/// 
		/// of class type <c>IParameterTable</c>
		/// 
		/// </summary>
		readonly IParameterTable _ParameterTable;

		/// <summary>
		/// Readonly field <c>_PropertiesUtil</c>
		/// 
		/// of class type <c>IPropertiesUtil</c>
		/// 
		/// </summary>
		readonly IPropertiesUtil _PropertiesUtil;

		/// <summary>
		/// Readonly field <c>_Settings</c>
		/// 
		/// of class type <c>IExcelAddinSettings</c>
		/// 
		/// </summary>
		readonly IExcelAddinSettings _Settings;

		/// <summary>
		/// Constructor
		/// 
		/// Creates all the services used by the command
		/// 
		/// </summary>
		public SolverUpdateAll(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
		{
			if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
			if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
			if (settings == null) throw new ArgumentNullException("settings");
			_Builder = ribbonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Settings = settings;
			_Localisation = _Builder.CreateLocalisationResolver();
			_ExcelUtil = _Builder.CreateExcelUtil();
			_Dialog = _Builder.CreateDialogService();
			_PropertiesUtil = _Builder.CreatePropertyUtil();
			_Active = _Builder.CreateExcelActive();
			_ExcelRangeUtil = _Builder.CreateExcelRangeUtil();
			_ParameterTable = _Builder.CreateParameterTable();
			_ModelUpdate = _Builder.CreateModelUpdateService(_RennetorModelService, _Settings.Frames, _Settings.SplitValue);
		}

		/// <summary>
		/// Function <c>Execute</c>
		/// 
		/// </summary>
		public void Execute()
		{
			// Declared outside the try so the catch can name the failing cell.
			Range[] links = null;
			// i holds the index of the failing link in the catch; the loop exits with i equal to n
			// only when all succeed.
			var i = 0;
			try
			{
				Worksheet sheet = _Active.GetOrAddActiveSheet();
				// If this call throws, links is still null and the catch shows the error without
				// naming a cell.
				links = _ExcelUtil.GetLinkCells(sheet);
				System.Diagnostics.Debug.WriteLine("Update All");
				// The status text is always cleared in finally, on success or failure.
				_ExcelUtil.SetStatus("Updating");
				var n = links.Length;
				for (i = 0; i < n; i++)
				{
					System.Diagnostics.Debug.WriteLine(i);
					System.Diagnostics.Debug.WriteLine(links[i].get_Address(false, false, XlReferenceStyle.xlA1, Type.Missing, Type.Missing));
					ModelUpdateUtil.UpdateAndRetrieveValues(_Builder.Globals.ThisAddIn.Application, links[i], sheet, _Settings, _ExcelRangeUtil, _Builder, _ParameterTable, _ExcelUtil, _Localisation);
				}
				System.Diagnostics.Debug.WriteLine("Done");
			}
			catch (Exception ex)
			{
				if (links == null || i >= links.Length)
				{
					_Dialog.ShowErrorDialog(ex);
					return;
				}
				// The property read from the failing cell's comment gives its name and kind for
				// the message.
				_PropertiesUtil.Property = _ExcelUtil.GetComment(links[i]);
				// In the localised text, #0 becomes name and kind, and #1 the cell address, e.g.
				// B4.
				string msg2 = _Localisation.LocalizeError("Error_when_updating").Replace("#0", string.Format("{0} {1}", _PropertiesUtil.GetName(), _PropertiesUtil.GetKind())).Replace("#1", links[i].get_Address(false, false, XlReferenceStyle.xlA1, Type.Missing, Type.Missing));
				_Dialog.ShowErrorDialog(ex, msg2);
			}
			finally
			{
				_ExcelUtil.ClearStatus();
				if (_Dialog != null)
				{
					_Dialog.Dispose();
					_Dialog = null;
				}
				if (_ExcelUtil != null)
				{
					// The Excel util is disposed after use, so this command instance cannot run a
					// second time.
					_ExcelUtil.Dispose();
					_ExcelUtil = null;
				}
			}
		}
	}
}
