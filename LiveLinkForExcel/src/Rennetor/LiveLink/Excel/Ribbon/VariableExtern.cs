namespace Rennetor.LiveLink.Excel.Ribbon
{
	using System;
	using Rennetor.LiveLink.Excel.Core.Interfaces;

	/// <summary>
	/// Ribbon command that writes only variables whose names start with the extern prefix.
	/// </summary>
	public class VariableExtern : ICommand
	{
		/// <summary>
		/// Readonly field <c>_Builder</c>
		/// 
		/// of class type <c>IRibbonServiceBuilder</c>
		/// 
		/// </summary>
		readonly IRibbonServiceBuilder _Builder;

		/// <summary>
		/// Readonly field <c>_RennetorModelService</c>
		/// 
		/// of class type <c>IRennetorModelService</c>
		/// 
		/// </summary>
		readonly IRennetorModelService _RennetorModelService;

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
		/// Constructor
		/// 
		/// Creates all the services used by the command
		/// 
		/// </summary>
		public VariableExtern(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
		{
			if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
			if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
			if (settings == null) throw new ArgumentNullException("settings");
			
			_Builder = ribbonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Settings = settings;
			_Dialog = _Builder.CreateDialogService();
			// The extractor holds its own dialog and Excel util and disposes them after one run.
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
				// true limits the output to extern-prefixed names; an empty result gives a
				// warning, not an error.
				_Extractor.GetVariables(true);
			}
			catch (Exception ex)
			{
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				// The dialog is disposed after one run, so this instance is for a single use.
				if (_Dialog != null)
				{
					_Dialog.Dispose();
					_Dialog = null;
				}
			}
		}
	}
}
