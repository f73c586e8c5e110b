/*
 * Runs a solve for one ribbon control's tag from the ribbon. The constructor checks its inputs,
 * takes the localisation, Excel and dialog helpers from the builder, and builds a SolveModel from
 * the same builder, ribbon, model service and settings. Execute shows a status, turns alerts off,
 * solves, reports any exception in an error dialog, and then restores alerts and status and
 * disposes the helpers.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
	using System;
	using Rennetor.LiveLink.Excel.Core;
	using Rennetor.LiveLink.Excel.Core.Interfaces;
	using Rennetor.LiveLink.Excel.Core.Util;

	public class SolveStudyDynamic : ICommand
	{
		readonly IExcelAddinSettings _Settings;
		readonly IRibbonServiceBuilder _Builder;
		readonly ILocalisationResolver _Localisation;
		readonly ILiveLinkRibbon _Ribbon;
		IExcelUtil _ExcelUtil;
		readonly ISolveModel _SolveModel;
		readonly string _Tag;
		IDialogService _Dialog;
		readonly IRennetorModelService _RennetorModelService;

		/// <summary>
		/// Constructor
		/// 
		/// Creates all the services used by the command
		/// 
		/// </summary>
		public SolveStudyDynamic(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon, string controlTag, IExcelAddinSettings settings)
		{
			if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
			if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
			if (ribbon == null) throw new ArgumentNullException("ribbon");
			// An empty tag is rejected with the same exception as a null one.
			if (string.IsNullOrEmpty(controlTag)) throw new ArgumentNullException("controlTag");
			if (settings == null) throw new ArgumentNullException("settings");
			
			_Builder = ribbonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Ribbon = ribbon;
			_Tag = controlTag;
			_Settings = settings;
			_Localisation = _Builder.CreateLocalisationResolver();
			_ExcelUtil = _Builder.CreateExcelUtil();
			_Dialog = _Builder.CreateDialogService();
			_SolveModel = new SolveModel (_Builder, _Ribbon, _RennetorModelService, _Settings);
		}

		/// <summary>
		/// Function <c>Execute</c>
		/// 
		/// </summary>
		public void Execute()
		{
			try
			{
				_ExcelUtil.SetStatus("Computing");
				// Alerts stay off only while the solve runs. The finally block turns them back on
				// on every path.
				_Settings.DisplayAlerts = false;
				_SolveModel.Solve(_Tag, true);
			}
			catch (Exception ex)
			{
				// Alerts are turned back on before the error dialog is shown, not only in the
				// finally block.
				_Settings.DisplayAlerts = true;
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				_Settings.DisplayAlerts = true;
				_ExcelUtil.ClearStatus();
				// Both helpers are disposed and their fields set to null after the run, so the
				// instance holds none of them afterwards.
				if (_Dialog != null)
				{
					_Dialog.Dispose();
					_Dialog = null;
				}
				if (_ExcelUtil != null)
				{
					_ExcelUtil.Dispose();
					_ExcelUtil = null;
				}
			}
		}
	}
}
