namespace Rennetor.LiveLink.Excel.Ribbon
{
	using System;
	using System.Collections.Generic;
	using Rennetor.LiveLink.Excel.Core;
	using Rennetor.LiveLink.Excel.Core.Interfaces;

	/// <summary>
	/// Ribbon command that lets the user choose model variable tags and writes the chosen ones to
	/// the sheet.
	/// </summary>
	public class VariableSelect : ICommand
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
		/// Readonly field <c>_RennetorModelService</c>
		/// 
		/// of class type <c>IRennetorModelService</c>
		/// 
		/// </summary>
		readonly IRennetorModelService _RennetorModelService;

		/// <summary>
		/// Readonly field <c>_Settings</c>
		/// 
		/// of class type <c>IExcelAddinSettings</c>
		/// 
		/// </summary>
		readonly IExcelAddinSettings _Settings;

		/// <summary>
		/// Field <c>_Selector</c>
		/// 
		/// of class type <c>IVariablesSelector</c>
		/// 
		/// </summary>
		IVariablesSelector _Selector;

		/// <summary>
		/// Field <c>_NamesList</c>
		/// 
		/// of type <c>string</c>
		/// 
		/// </summary>
		string[] _NamesList;

		/// <summary>
		/// Property <c>NamesList</c>
		/// 
		/// of type type <c>System.String[]</c>
		/// 
		/// </summary>
		public string[] NamesList
		{
			// Null until Execute has built the list.
			get { return _NamesList; }
		}

		/// <summary>
		/// Constructor
		/// 
		/// Creates all the services used by the command
		/// 
		/// </summary>
		public VariableSelect(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, IExcelAddinSettings settings)
		{
			if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
			if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
			if (settings == null) throw new ArgumentNullException("settings");
			
			_Builder = ribbonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Settings = settings;
			_Dialog = _Builder.CreateDialogService();
		}

		/// <summary>
		/// Function <c>Execute</c>
		/// 
		/// </summary>
		public void Execute()
		{
			try
			{
				string[] tags = _RennetorModelService.Model.variable().tags();
				var vars = new List<string>();
				for (var i = 0; i < tags.Length; i++)
				{
					// Tags that start with iexpr are left out here, the same rule the extractor
					// uses.
					if (!tags[i].StartsWith("iexpr"))
					{
						vars.Add(tags[i]);
					}
				}
				// tags and nameslist share indices, so index k in the dialog maps to tags[k].
				tags = vars.ToArray();
				var nameslist = new string[tags.Length];
				for (var i = 0; i < tags.Length; i++)
				{
					// Each item shows name and tag, e.g. "Temp (var1)".
					nameslist[i] = string.Format("{0} ({1})", _RennetorModelService.Model.variable(tags[i]).name(), tags[i]);
				}
				_NamesList = nameslist;
				_Selector = _Builder.CreateVariablesSelector(_NamesList);
				_Selector.Execute();
				// False when the dialog was cancelled or nothing was picked; then nothing is
				// written.
				if (_Selector.IsSelected)
				{
					string[] selected = GetSelectedNames(tags, _Selector.SelectedNames);
					// false means all variable names under the chosen tags, not only extern ones.
					var vExtractor = new GetRennetorVariables(_Builder, _RennetorModelService, false, _Settings, selected);
					vExtractor.Execute();
				}
			}
			catch (Exception ex)
			{
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				if (_Dialog != null)
				{
					_Dialog.Dispose();
					_Dialog = null;
				}
			}
		}

		/// <summary>
		/// Function <c>GetSelectedNames</c>
		/// 
		/// </summary>
		private string[] GetSelectedNames(string[] tags, int[] idx)
		{
			// Maps the selector's indices back to tags; each index must be below tags.Length.
			var sel = new string[idx.Length];
			for (var i = 0; i < idx.Length; i++)
			{
				sel[i] = tags[idx[i]];
			}
			return sel;
		}
	}
}
