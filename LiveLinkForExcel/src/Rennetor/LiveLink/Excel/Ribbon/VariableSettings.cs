namespace Rennetor.LiveLink.Excel.Ribbon
{
	using System;
	using Rennetor.LiveLink.Excel.Core.Interfaces;

	/// <summary>
	/// Ribbon command that writes every variable of every non-iexpr tag to the sheet.
	/// </summary>
	public class VariableSettings : ICommand
	{
		/// <summary>
		/// Readonly field <c>_Builder</c>
		/// 
		/// of class type <c>IRibbonServiceBuilder</c>
		/// 
		/// </summary>
		readonly IRibbonServiceBuilder _Builder;

		/// <summary>
		/// Field <c>_Dialog</c>
		/// 
		/// of class type <c>IDialogService</c>
		/// 
		/// </summary>
		IDialogService _Dialog;

		/// <summary>
		/// Readonly field <c>_Extractor</c>
		/// 
		/// of class type <c>IVariablesExtractor</c>
		/// 
		/// </summary>
		readonly IVariablesExtractor _Extractor;

		/// <summary>
		/// Readonly field <c>_Settings</c>
		/// 
		/// of class type <c>IExcelAddinSettings</c>
		/// 
		/// </summary>
		readonly IExcelAddinSettings _Settings;

		/// <summary>
		/// Readonly field <c>_RennetorModelService</c>
		/// 
		/// of class type <c>IRennetorModelService</c>
		/// 
		/// </summary>
		readonly IRennetorModelService _RennetorModelService;

		/// <summary>
		/// Constructor
		/// 
		/// Creates all the services used by the command
		/// 
		/// </summary>
		public VariableSettings(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
		{
			if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
			if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
			if (settings == null) throw new ArgumentNullException("settings");

			_Builder = ribbonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Settings = settings;
			_Dialog = _Builder.CreateDialogService();
			_Extractor = new VariablesExtractor(_Builder, _Settings, _RennetorModelService);
		}

		/// <summary>
		/// Function <c>Execute</c>
		/// 
		/// </summary>
		public void Execute()
		{
			try
			{
				// false writes all variable names, not only extern-prefixed ones.
				_Extractor.GetVariables(false);
			}
			catch (Exception ex)
			{
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				// The dialog is disposed after one run; a later error would find it null.
				if (_Dialog != null)
				{
					_Dialog.Dispose();
					_Dialog = null;
				}
			}
		}
	}
}
