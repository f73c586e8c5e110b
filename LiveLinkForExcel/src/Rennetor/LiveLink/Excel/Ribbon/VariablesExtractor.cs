/*
 * Lists model variables on the active sheet. Tags starting with "iexpr" are skipped, and names can
 * be limited to those starting with "extern". Each row holds a name, expression, description and
 * comment text, with at most 1000 rows. The rows are written under a header at the active cell:
 * three columns, a comment on each name cell and one on the header. Bold formatting and a frame
 * are added when the settings ask for them. The dialog and Excel helpers are disposed at the end
 * of GetVariables, and exceptions reach the caller.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
	using System;
	using System.Linq;
	using Rennetor.LiveLink.Excel.Core;
	using Rennetor.LiveLink.Excel.Core.Interfaces;
	using Rennetor.LiveLink.Excel.Core.Util;
	using VelteLix;
	using Microsoft.Office.Interop.Excel;

	public class VariablesExtractor : IVariablesExtractor
	{
		readonly IExcelAddinSettings _Settings;
		readonly ILocalisationResolver _Localisation;
		readonly IRibbonServiceBuilder _Builder;
		IExcelUtil _ExcelUtil;
		readonly IExcelActive _Active;
		readonly IExcelRangeUtil _RangeUtil;
		IDialogService _Dialog;
		readonly IRennetorModelService _RennetorModelService;
		readonly string[] _Externstrings = { "extern" };

		/// <summary>
		/// Constructor
		/// 
		/// Creates all the services used by the extractor
		/// 
		/// </summary>
		public VariablesExtractor(IRibbonServiceBuilder ribbonServiceBuilder, IExcelAddinSettings settings, IRennetorModelService rennetorModelService)
		{
			if (ribbonServiceBuilder == null) throw new ArgumentNullException("ribbonServiceBuilder");
			if (settings == null) throw new ArgumentNullException("settings");
			if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");

			_Builder = ribbonServiceBuilder;
			_Settings = settings;
			_RennetorModelService = rennetorModelService;
			_Localisation = _Builder.CreateLocalisationResolver();
			_ExcelUtil = _Builder.CreateExcelUtil();
			_Dialog = _Builder.CreateDialogService();
			_Active = _Builder.CreateExcelActive();
			_RangeUtil = _Builder.CreateExcelRangeUtil();
		}

		/// <summary>
		/// Function <c>IsExternString</c>
		/// 
		/// </summary>
		public bool IsExternString(string varname)
		{
			// Only the first prefix in the array is tested. The comparison is case-sensitive.
			return varname.StartsWith(_Externstrings[0]);
		}

		/// <summary>
		/// Function <c>GetVariables</c>
		/// 
		/// </summary>
		public void GetVariables(bool onlyextern, string[] ta = null)
		{
			try
			{
				// Rows past 1000 are dropped without any message.
				var maxlength = 1000;
				var names = new string[maxlength, 4];
				string[] tags;
				Model model = _RennetorModelService.Model;
				// A given tag array replaces the model's full tag list.
				tags = ta == null ? model.variable().tags() : ta;
				var j = 0;
				for (var i = 0; i < tags.Length; i++)
				{
					if (!tags[i].StartsWith("iexpr"))
					{
						string[] varnames = onlyextern
												? model.variable(tags[i]).varnames().Where(IsExternString).ToArray()
												: model.variable(tags[i]).varnames();
						foreach (string varname in varnames)
						{
							names[j, 0] = varname;
							names[j, 1] = model.variable(tags[i]).get(varname);
							names[j, 2] = model.variable(tags[i]).descr(varname);
							// This fourth entry becomes the cell comment and is never written as a
							// cell value.
							names[j, 3] = string.Format("RENNETOR Variable\nscope={0}\ntag={1}\ntype={2}", model.variable(tags[i]).scope(), tags[i], "variable");
							j++;
							// This break leaves only the name loop. The check after it also stops
							// the tag loop.
							if (j >= maxlength)
							{
								break;
							}
						}
						if (j >= maxlength)
						{
							break;
						}
					}
				}

				// When no rows are found, a warning key is shown and the sheet is not changed.
				if (j == 0)
				{
					string msg = onlyextern ? "No_variables_found_with_extern_prefix" : "No_variables_found";
					_Dialog.ShowWarningDialog(msg);
					return;
				}

				// The rows are trimmed to the count found. For example, j = 5 gives a 5×4 array.
				var name = new string[j, 4];
				for (var m = 0; m < j; m++)
				{
					for (var k = 0; k < 4; k++)
					{
						name[m, k] = names[m, k];
					}
				}
				Worksheet sheet = _Active.GetOrAddActiveSheet();
				Range cell = _Active.GetActiveCell();
				if (_Settings.OverWriteCheck)
				{
					// The header row counts in the height. With 5 variables, a block of 6 rows by
					// 3 columns from the active cell must be empty.
					bool ok = _RangeUtil.IsEmpty(cell, name.GetLength(0) + 1, 3);
					if (!ok)
					{
						// If the user declines, the method returns, and the finally block still
						// disposes the helpers.
						bool proceed = _Dialog.ShowOverWriteDialog("RENNETOR");
						if (!proceed)
						{
							return;
						}
					}
				}

				int column = cell.Column;
				int row = cell.Row;

				var headlines = new[] { _Localisation.Localize("Name"), _Localisation.Localize("Expressions"), _Localisation.Localize("Description") };
				for (var i = 0; i < headlines.Length; i++)
				{
					sheet.Cells[row, column + i] = headlines[i];
					if (_Settings.Formatting)
					{
						((Range)sheet.Cells[row, column + i]).Font.Bold = true;
					}
				}
				for (var m = 0; m < name.GetLength(0); m++)
				{
					for (var k = 0; k < 3; k++)
					{
						// Only the first three columns go into cells, one row below the header per
						// variable.
						sheet.Cells[row + 1 + m, column + k] = name[m, k];
						if (_Settings.Formatting)
						{
							((Range)sheet.Cells[row + 1 + m, column + k]).Font.Bold = false;
						}
					}
					_ExcelUtil.SetCommentModel(sheet.Cells[row + 1 + m, column], name[m, 3]);
				}
				// The header cell at the active cell gets a fixed comment, and the name cells get
				// their own comments.
				_ExcelUtil.SetCommentModel(cell, "RENNETOR Variables");
				if (_Settings.Frames)
				{
					_ExcelUtil.SetFrame(cell, name.GetLength(0) + 1, 3);
				}
			}
			finally
			{
				// This runs on the early returns and on exceptions as well.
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
