namespace Rennetor.LiveLink.Excel.Ribbon
{
	using Rennetor.LiveLink.Excel.Core;
	using Rennetor.LiveLink.Excel.Core.Interfaces;
	using Rennetor.LiveLink.Excel.Core.Util;
	using Microsoft.Office.Interop.Excel;

	/// <summary>
	/// Refreshes the model from a changed range while automatic parameter update is on.
	/// </summary>
	class AutomaticUpdateParameterListenerService
	{
		/// <summary>
		/// Readonly field <c>_Application</c>
		/// 
		/// of class type <c>Application</c>
		/// 
		/// </summary>
		readonly Application _Application;

		/// <summary>
		/// Field <c>_ExcelRangeUtil</c>
		/// 
		/// of class type <c>IExcelRangeUtil</c>
		/// 
		/// </summary>
		IExcelRangeUtil _ExcelRangeUtil;

		/// <summary>
		/// Field <c>_LocalisationResolver</c>
		/// 
		/// of class type <c>ILocalisationResolver</c>
		/// 
		/// </summary>
		ILocalisationResolver _LocalisationResolver;

		/// <summary>
		/// Field <c>_Settings</c>
		/// 
		/// of class type <c>IExcelAddinSettings</c>
		/// 
		/// </summary>
		IExcelAddinSettings _Settings;

		/// <summary>
		/// Field <c>_Builder</c>
		/// 
		/// of class type <c>IRibbonServiceBuilder</c>
		/// 
		/// </summary>
		IRibbonServiceBuilder _Builder;

		/// <summary>
		/// Readonly field <c>_ParameterTable</c>
		/// 
		/// of class type <c>IParameterTable</c>
		/// </summary>
		readonly IParameterTable _ParameterTable;

		/// <summary>
		/// Readonly field <c>_ExcelUtil</c>
		/// 
		/// of class type <c>IExcelUtil</c>
		/// </summary>
		readonly IExcelUtil _ExcelUtil;

		/// <summary>
		/// Listens to the application's SheetChange with the helpers the ribbon's builder makes.
		/// </summary>
		public AutomaticUpdateParameterListenerService(Application application, IRibbonServiceBuilder builder)
		{
			_Application = application;
			_Builder = builder;
			_Settings = builder.Settings;
			_ExcelRangeUtil = builder.CreateExcelRangeUtil();
			_LocalisationResolver = builder.CreateLocalisationResolver();
			_ParameterTable = builder.CreateParameterTable();
			_ExcelUtil = builder.CreateExcelUtil();
			_Application.SheetChange += Application_SheetChange;
		}

		/// <summary>
		/// Function <c>Application_SheetChange</c>
		/// 
		/// </summary>
		void Application_SheetChange(object Sh, Range Target)
		{
			// The setting is read on every change, so turning it off takes effect at once.
			if (_Settings.AutomaticParameterUpdate)
			{
				// If Sh is not a Worksheet, such as a chart sheet, null is passed on.
				CheckforUpdate(Sh as Worksheet, Target);
			}
		}

		/// <summary>
		/// Function <c>CheckforUpdate</c>
		/// 
		/// </summary>
		void CheckforUpdate(Worksheet Sh, Range Target)
		{
			ModelUpdateUtil.UpdateAndRetrieveValues(_Application, Target, Sh, _Settings, _ExcelRangeUtil, _Builder, _ParameterTable, _ExcelUtil, _LocalisationResolver);
		}
	}
}
