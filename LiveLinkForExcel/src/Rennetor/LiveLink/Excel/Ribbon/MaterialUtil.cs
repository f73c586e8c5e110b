using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Util;
using RallaVik;

using Range = Microsoft.Office.Interop.Excel.Range;

namespace Rennetor.LiveLink.Excel.Ribbon
{
	/// <summary>
	/// This is the UI layer class that contains logic for parsing the spreadsheet and constructing a model
	/// </summary>
	public sealed class MaterialUtil : IMaterialUtil, IDisposable
	{
		#region fields
		/// <summary>
		/// The constants.
		/// </summary>
		private readonly IConstants _Constants;

		/// <summary>
		/// The ribbon
		/// </summary>
		private readonly ILiveLinkRibbon _Ribbon;

		/// <summary>
		/// The ribbon service builder
		/// </summary>
		private readonly IRibbonServiceBuilder _Builder;

		/// <summary>
		/// The localisation resolver
		/// </summary>
		private readonly ILocalisationResolver _Localisation;

		/// <summary>
		/// The excel util
		/// </summary>
		private IExcelUtil _ExcelUtil;

		/// <summary>
		/// The excel active
		/// </summary>
		private readonly IExcelActive _Active;

		/// <summary>
		/// The _ range util
		/// </summary>
		private readonly IExcelRangeUtil _RangeUtil;

		/// <summary>
		/// The dialog service
		/// </summary>
		private IDialogService _Dialog;

		/// <summary>
		/// The connection service
		/// </summary>
		private IRennetorConnectionService _ConnectionService;

		/// <summary>
		/// The RENNETOR server service
		/// </summary>
		private IRennetorServerService _RennetorServer;

		/// <summary>
		/// The model utility
		/// </summary>
		private readonly IModelUtil _ModelUtil;

		/// <summary>
		/// The RENNETOR model service
		/// </summary>
		private IRennetorModelService _RennetorModelService;

		/// <summary>
		/// Are there any field dependent data in the sheet?
		/// </summary>
		bool hasfielddata;

		/// <summary>
		/// The column of the cell containing the material name
		/// </summary>
		int namecolnum = -1;

		/// <summary>
		/// The row numbers of the material names to export
		/// </summary>
		IList<int> namerownums;

		/// <summary>
		/// The colnums containing the property definitions
		/// </summary>
		IList<int> propcolnums;

		/// <summary>
		/// The property row num
		/// </summary>
		int proprownum = -1;

		/// <summary>
		/// The curve col num
		/// </summary>
		int curvecolnum;

		/// <summary>
		/// The curverownums
		/// </summary>
		IList<int> curverownums;

		/// <summary>
		/// The population of the properties defined in the spreadsheet
		/// </summary>
		public IList<IDialogProperties> Properties { get; set;}

		/// <summary>
		/// The material number
		/// </summary>
		int matnum;

		/// <summary>
		/// The filename
		/// </summary>
		string filename;

		/// <summary>
		/// The model input property
		/// </summary>
		IDialogProperties dpCurve;

		/// <summary>
		/// The name property
		/// </summary>
		IDialogProperties dpName;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="MaterialUtil"/> class.
		/// </summary>
		/// <param name="ribbonServiceBuilder">The ribbon service builder.</param>
		/// <param name="rennetorModelService">The rennetor model service.</param>
		/// <param name="ribbon">The ribbon.</param>
		/// <exception cref="System.ArgumentNullException">When <paramref name="ribbonServiceBuilder"/> or <paramref name="ribbon"/> is null.</exception>
		public MaterialUtil(IRibbonServiceBuilder ribbonServiceBuilder, IRennetorModelService rennetorModelService, ILiveLinkRibbon ribbon)
		{
			// The model service is not checked here. A null one is allowed, and the export methods
			// report it as an internal error.
			if (ribbonServiceBuilder == null)
			{
				throw new ArgumentNullException("ribbonServiceBuilder");
			}

			if (ribbon == null)
			{
				throw new ArgumentNullException("ribbon");
			}

			// set readonly fields
			_Builder = ribbonServiceBuilder;
			_RennetorModelService = rennetorModelService;
			_Ribbon = ribbon;
			// The builder creates every collaborator. Only the builder and the ribbon must be
			// non-null before this point.
			_Localisation = _Builder.CreateLocalisationResolver();
			_ExcelUtil = _Builder.CreateExcelUtil();
			_ConnectionService = _Builder.CreateRennetorConnectionService();
			_Dialog = _Builder.CreateDialogService();
			_RennetorServer = _Builder.CreateRennetorServerService();
			_ModelUtil = _Builder.CreateModelUtility();
			_Constants = _Builder.CreateConstants();
			_Active = _Builder.CreateExcelActive();
			_RangeUtil = _Builder.CreateExcelRangeUtil();

			hasfielddata = false;
		}

		/// <summary>
		/// Create materials from the sheet data and save them in a model file.
		/// </summary>
		/// <param name="append">if true, append to an existing material, if false, create a new material</param>
		public void MaterialCreate(bool append)
		{

			// Cleared before each run so field data found in an earlier sheet does not carry over
			// when the sheet is read again.
			hasfielddata = false;
			bool res = ReadSheetData();
			// Nothing is created when the sheet has no name cell, no property cells, or a
			// non-numeric constant value. The error has already been shown.
			if (res == false) return;

			CheckRennetor();

			// Creat material
			Create(append);
		}

		/// <summary>
		/// Create materials from several workbooks and save them in a single model file.
		/// </summary>
		/// <param name="datafilenames">The files from which we get the material properties</param>
		public void MaterialMultiCreate(string[] datafilenames)
		{
			hasfielddata = false;
			// The result is not checked here, so the batch goes on even when the active sheet
			// fails validation.
			ReadSheetData();

			CheckRennetor();

			// The batch asks where to save, as a new library does in Create.
			string filter = string.Format("{0} (*.mph)|*.mph", _Localisation.Localize("RENNETOR_Multiphysics_model_file"));
			_Dialog.ShowSaveFileDialog(_Localisation.LocalizeAndCapitalize("Save_material_model", false), filter);
			_Dialog.SaveFileDialog.InitialDirectory = GetMaterialFilesPath();
			if (_Dialog.SaveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			SetMaterialFilename(_Dialog.SaveFileDialog.FileName);

			// Creat material
			CreateBatch(datafilenames);


		}


		/// <summary>
		/// Set the filename of the exported file.
		/// </summary>
		/// <param name="filename">output filename</param>
		public void SetMaterialFilename(string filename)
		{
			this.filename = filename;
		}


		/// <summary>
		/// Read the sheet data.
		/// </summary>
		/// <returns>success or failure</returns>
		public bool ReadSheetData()
		{
			Microsoft.Office.Interop.Excel.Worksheet wsheet = _Active.GetOrAddActiveSheet();
			Range[] links = _ExcelUtil.GetLinkCells(wsheet);

			//name
			namecolnum = -1;
			namerownums = new List<int>();

			// Each link cell is sorted by the prefix of its comment. With several name cells, the
			// column and dpName come from the last one found, and every row is kept.
			foreach (Range rng in links)
			{
				string comment = _ExcelUtil.GetComment(rng);
				if (comment.StartsWith("RENNETOR Name"))
				{
					namecolnum = rng.Column;
					// The returned address is discarded here.
					_RangeUtil.Range2String(rng);
					namerownums.Add(rng.Row);
						
					dpName = new DialogProperties(_Constants.MaterialPropertiesName);
					dpName.SetFromString(comment);
				}
			}

			Debug.WriteLine("colnum: {0}", namecolnum);

			if (namecolnum == -1)
			{
				_Dialog.ShowErrorDialog(_Localisation.LocalizeError("There_are_no_names_defined_in_the_worksheet"));
				return false;
			}

			//curve
			curvecolnum = -1;
			curverownums = new List<int>();
			foreach (Range rng in links)
			{
				string comment = _ExcelUtil.GetComment(rng);
				if (comment.StartsWith("RENNETOR Modelinput"))
				{
					curvecolnum = rng.Column;
					curverownums.Add(rng.Row);

					dpCurve = new DialogProperties(_Constants.MaterialPropertiesModelInput);
					dpCurve.SetFromString(comment);
				}
			}

			Debug.WriteLine("curvecolnum: {0}", curvecolnum);

			// -1 means no model input cell was found. Any real column is 1 or greater, so this is
			// true only when one exists.
			hasfielddata = curvecolnum > 0;

			//props
			Properties = new List<IDialogProperties>();

			proprownum = -1;
			propcolnums = new List<int>();
			foreach (Range rng in links)
			{
				string comment = _ExcelUtil.GetComment(rng);
				if (comment.StartsWith("RENNETOR Property"))
				{
					DialogProperties dp = new DialogProperties(_Constants.MaterialPropertiesProperty2);
					dp.SetFromString(comment);
					dp.SetUnchecked("range", _RangeUtil.Range2String(rng));
					Properties.Add(dp);
					// Non-constant properties mark curve columns. Only the last row found is kept
					// in proprownum, while every column is listed.
					if (dp.GetInt("constant") == 0)
					{
						proprownum = rng.Row;
						propcolnums.Add(rng.Column);
					}
				}
			}

			Debug.WriteLine("rownum: {0}", proprownum);

			if (Properties.Count == 0)
			{
				_Dialog.ShowErrorDialog(_Localisation.LocalizeError("There_are_no_property_names_defined_in_the_worksheet"));
				return false;
			}

			// With field data the numeric check below is skipped. Curve tables are read later, row
			// by row, from under the header.
			if (curvecolnum != -1)
			{
				// these have already been checked.
				return true;
			}

			// check, if the material properties contain only numbers
			Range cell = null;
			// Every name row is crossed with every curve-property column, and GetCellDouble throws
			// on the first value that is not numeric. 'cell' then still holds that cell so the
			// error can name it.
			try
			{
				foreach (int rn in namerownums)
				{
					foreach (int cn in propcolnums)
					{
						cell = wsheet.Cells[rn, cn];
						// ReSharper disable once UnusedVariable
						double d = _ExcelUtil.GetCellDouble(cell);
					}
				}
			}
			catch (Exception)
			{
				string rngstr = _RangeUtil.Range2String(cell);
				// "#" in the localized text is the placeholder for the cell address.
				_Dialog.ShowErrorDialog(_Localisation.LocalizeError("Invalid_data_in_cell").Replace("#", rngstr));
				return false;
			}

			return true;
		}


		/// <summary>
		/// Check is the RENNETOR engine is running.
		/// </summary>
		/// <returns>success or otherwise</returns>
		public bool CheckRennetor()
		{
			// A server that is already running is reused. The ribbon controls are switched on only
			// after this call has started one.
			if (!_ConnectionService.IsServerRunning(false))
			{
				if (!_RennetorServer.StartRennetorServer())
				{
					return false;
				}
				_Ribbon.EnableCloseAndServerApplicationControls(true);
			}
			return true;
		}

		/// <summary>
		/// Export the data
		/// </summary>
		public void ExportData()
		{
			// The flag comes from the last ReadSheetData call, so that call must come before this
			// one.
			if (hasfielddata)
			{
				ExportFieldData();
			}
			else
			{
				ExportConstantData();
			}
		}

		/// <summary>
		/// Export constant material data
		/// </summary>
		public void ExportConstantData()
		{
			//exports constant material data

			if (_RennetorModelService == null)
			{
				_Dialog.ShowErrorDialog("internal error");
				return;
			}

			Microsoft.Office.Interop.Excel.Worksheet wsheet = _Active.GetOrAddActiveSheet();

			DialogProperties dp = new DialogProperties(_Constants.MaterialPropertiesName);

			// matnum is reset to 1 here, which overwrites the value Create computed when
			// appending.
			matnum = 1;

			foreach (int rn in namerownums)
			{
				string namecommentstr = _ExcelUtil.GetComment(wsheet.Cells[rn, namecolnum]);

				// One DialogProperties is reused for each row. It is refilled from that row's name
				// comment.
				dp.SetFromString(namecommentstr);

				string matname = dp.GetString("name");
				// An empty "name" falls back to the comment text.
				if (matname == "")
				{
					matname = dp.GetString("comment");
				}

				string tag = "";
				var tags = _RennetorModelService.Model.material().tags( );
				// Only the first material whose display name matches is taken.
				foreach (string mt in tags)
				{
					if (_RennetorModelService.Model.material(mt).name() == matname)
					{
						tag = mt;
						break;
					}
				}

				if (tag != "")
				{
					//material already exists
					string msg = _Localisation.Localize("A_material_with_the_same_name_already_exists").Replace("#", matname);
					_Dialog.ShowMessageBox(msg, "RENNETOR", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// Answering No skips this material and leaves the existing one untouched. Yes
					// removes it, and it is then recreated under the same tag.
					if (_Dialog.MessageBoxDialogResult != DialogResult.Yes)
					{
						continue;
					}
					string oldmatname = tag;
					_RennetorModelService.Model.material().remove(oldmatname);
				}
				else
				{
					// add a new material
					Rennetor.LiveLink.Excel.Core.MaterialsHelper mh = new Rennetor.LiveLink.Excel.Core.MaterialsHelper();
					// A new tag is made unique against the tag list read above.
					tag = mh.UniqueTag("mat", tags);
				}


				_RennetorModelService.Model.material().create(tag);
				_RennetorModelService.Model.material(tag).name(matname);


				StringCollection stringCollection = new StringCollection();

				foreach (DialogProperties ddpp in Properties)
				{
					string area = ddpp.GetString("range");
					Range rr = wsheet.Range[area];
					// Only the column of the stored property range is used. The row comes from the
					// material's name row, so each name row takes its values across the same
					// property columns.
					int cn = rr.Column;

					string pcell = _ExcelUtil.GetCell(wsheet.Cells[rn, cn]);

					// The unit is put in square brackets after the cell text, e.g. "7850" and
					// "kg/m^3" give "7850[kg/m^3]".
					string inputvalue = string.Format(CultureInfo.InvariantCulture, "{0}[{1}]", pcell, ddpp.GetString("unit"));

					string propgroup = ddpp.GetString("propertygroup");

					// "def" is never created here, only used. Any other group is created once per
					// material, tracked through stringCollection.
					if (propgroup != "def" && !stringCollection.Contains(propgroup))
					{
						stringCollection.Add(propgroup);
						_RennetorModelService.Model.material(tag).propertyGroup().create(propgroup, propgroup);
					}

					_RennetorModelService.Model.material(tag).propertyGroup(propgroup).set(ddpp.GetString("apiname"), inputvalue);
				}

				matnum++;
			}
		}

		/// <summary>
		/// Export field dependent data
		/// </summary>
		public void ExportFieldData()
		{
			//exports field dependent data

			if (_RennetorModelService == null)
			{
				_Dialog.ShowErrorDialog("internal error");
				return;
			}

			Microsoft.Office.Interop.Excel.Worksheet wsheet = _Active.GetOrAddActiveSheet();

			DialogProperties dp = new DialogProperties(_Constants.MaterialPropertiesName);

			matnum = 1;

			// Field-dependent data describes one material, so exactly one name cell is required.
			if (namerownums.Count != 1)
			{
				throw new LiveLinkException(_Localisation.LocalizeError("Exactly_one_cell_must_contain_the_material_name_when_defining_field_dependent_data"));
			}


			// The "name" entry of the name comment is used as a cell address, and the material
			// name is read from that range.
			Range rangeName = wsheet.Range[dpName.GetString("name")];

			string namecommentstr = rangeName.Value2;

			string[] cells = _ExcelUtil.GetCells(rangeName);

			dp.SetFromString(namecommentstr);
			string matname = dp.GetString("name");

			// The joined cell texts replace the name read from the comment just above. An empty
			// range falls back to the raw cell value.
			matname = string.Join(" ", cells);


			// use the comment name if no name is defined
			if (matname == "")
			{
				matname = namecommentstr;
			}

			string tag = "";
			string[] tags = _RennetorModelService.Model.material().tags( );
			foreach (string mt in tags)
			{
				// No break: the last match wins.
				if (_RennetorModelService.Model.material(mt).name() == matname)
				{
					tag = mt;
				}
			}

			if (tag != "")
			{
				Debug.WriteLine("Conflicting material names. name={0}, tag={1}", matname, tag);
				// On a name clash the material is kept and renamed by appending matnum, which is 1
				// here, e.g. "Steel" becomes "Steel1".
				matname = string.Format("{0}{1}", matname, matnum);
				tag = _RennetorModelService.Model.material().uniquetag("mat");
			}
			else
			{
				tag = _RennetorModelService.Model.material().uniquetag("mat");
			}

			_RennetorModelService.Model.material().create(tag);
			_RennetorModelService.Model.material(tag).name(matname);

			StringCollection stringCollection = new StringCollection();
			string interpfuncname;

			{
				// Create MaterialPropertyGroup for the Functions and make
				//  one Interpolation for each property
				bool isBHCurve = false;
				// With a flux-density input, an "HBCurve" group also gets the inverse curve, built
				// below.
				if (dpCurve.GetString("modelinput") == "magneticfluxdensity")
				{
					isBHCurve = true;
				}

				foreach (DialogProperties ddpp in Properties)
				{
					string area = ddpp.GetString("range");
					Range rr = wsheet.Range[area];

					string propgroup = ddpp.GetString("propertygroup");

					if (propgroup != "def" && !stringCollection.Contains(propgroup))
					{
						stringCollection.Add(propgroup);
						_RennetorModelService.Model.material(tag).propertyGroup().create(propgroup, propgroup);
					}

					// A constant property takes its value from the cell of its own stored range.
					// An empty cell sets nothing.
					if (ddpp.GetBool("constant")) 
					{
						// constant property
						string inputvalue = "";
						string pcell = _ExcelUtil.GetCell(rr).Trim();
						if (!string.IsNullOrEmpty(pcell))
						{
							inputvalue = string.Format(CultureInfo.InvariantCulture, "{0}[{1}]", pcell, ddpp.GetString("unit"));
						}
						if (!string.IsNullOrEmpty(inputvalue))
						{
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).set(ddpp.GetString("apiname"), inputvalue);
						}
					}
					else
					{
						// curve
						_RennetorModelService.Model.material(tag).propertyGroup(propgroup).name("Functions");
						string propname = ddpp.GetString("apiname");

						interpfuncname = _RennetorModelService.Model.material(tag).propertyGroup(propgroup).func().uniquetag(string.Format("{0}_int", propname));
						_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func().create(interpfuncname, "Interpolation");

						// The first row of rr is the header. With rows = 4, amount = 3, and pairs
						// are read from rr.Row+1 to rr.Row+3. The x value comes from the model
						// input column and the y value from this property's column.
						int rows = _ExcelUtil.FindEmpty(rr);
						int amount = rows - 1;
						// If rows is 0, amount is negative and this array allocation throws.
						string[][] data = new string[amount][];
						int ropenum = rr.Row + 1;
						int ccolnum = rr.Column;
						for (int i = 0; i < amount; i++)
						{
							data[i] = new string[2];
							data[i][0] = _ExcelUtil.GetCell(wsheet, ropenum + i, curvecolnum);
							data[i][1] = _ExcelUtil.GetCell(wsheet, ropenum + i, ccolnum);
						}
						_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func(interpfuncname).set("table", data);
						_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func(interpfuncname).set("interp", "linear");
						_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func(interpfuncname).set("extrap", "linear");
						_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func(interpfuncname).set("funcname", interpfuncname);

						string localproperty = dpCurve.GetString("localproperty").Trim();
						string inputunit = string.Format("1/({0})", dpCurve.GetString("unit"));
						// The input is divided by its unit so that the interpolation argument has
						// no unit, and the result gets the property's unit. For example, func
						// "mu_int", input "B", unit "T" and property unit "1" give
						// "mu_int(B[1/(T)])[1]".
						string inputvalue = string.Format("{0}({1}[{2}])[{3}]", interpfuncname, localproperty, inputunit, ddpp.GetString("unit"));
						string modelinput = dpCurve.GetString("modelinput");

						_RennetorModelService.Model.material(tag).propertyGroup(propgroup).set(propname, inputvalue);
						_RennetorModelService.Model.material(tag).propertyGroup(propgroup).addInput(modelinput);

						// The same table with its columns swapped gives B as a function of H. Its
						// units are swapped as well: the argument is divided by the H unit and the
						// result carries the input unit.
						if (isBHCurve && propgroup == "HBCurve")
						{
							propgroup = "BHCurve";
							stringCollection.Add(propgroup);

							_RennetorModelService.Model.material(tag).propertyGroup().create(propgroup, propgroup);
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func().name("Functions");

							interpfuncname = _RennetorModelService.Model.material(tag).propertyGroup(propgroup).func().uniquetag(propgroup);
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func().create(interpfuncname, "Interpolation");

							string[][] tabl = new string[amount][];
							for (int i = 0; i < amount; i++)
							{
								tabl[i] = new[] { data[i][1], data[i][0] };
							}
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func(interpfuncname).set("table", tabl);
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func(interpfuncname).set("interp", "linear");
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func(interpfuncname).set("extrap", "linear");
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).func(interpfuncname).set("funcname", interpfuncname);

							propname = "normB";
							inputunit = string.Format("1/({0})", ddpp.GetString("unit"));
							inputvalue = string.Format("{0}({1}[{2}])[{3}]", interpfuncname, "normH", inputunit, dpCurve.GetString("unit"));
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).set(propname, inputvalue);
							_RennetorModelService.Model.material(tag).propertyGroup(propgroup).addInput("magneticfield");
						}
					}
				}
			}
		}


		/// <summary>
		/// Create the model.
		/// </summary>
		/// <param name="append">if true, append to an existing model, if false create a new material file.</param>
		public void Create(bool append)
		{
			// This local hides the filename field, so it always starts empty here. In append mode
			// the open dialog is therefore always shown.
			string filename = "";

			try
			{
				_ExcelUtil.SetStatus("Creating_model");
				#region create new model

				_Active.GetOrAddActiveSheet();

				// Cleared before loading so that a failed load or create does not leave the
				// previous model in use.
				_RennetorModelService = null;

				if (append)
				{
					if (string.IsNullOrEmpty(filename))
					{
						string path = GetMaterialFilesPath();

						string filter = string.Format("{0}|*.mph", _Localisation.Localize("RENNETOR_Multiphysics_model_file"));

						string strTitle = _Localisation.LocalizeAndCapitalize("Open_material_model", false);
						_Dialog.ShowOpenFileDialog(strTitle, filter);
						// Set after the dialog object is prepared and before ShowDialog, so it
						// takes effect.
						_Dialog.OpenFileDialog.InitialDirectory = path;

						if (_Dialog.OpenFileDialog.ShowDialog() != DialogResult.OK)
						{
							return;
						}
						filename = _Dialog.OpenFileDialog.FileName;
					}


					_ExcelUtil.SetStatus("Loading");
					_RennetorModelService = _ModelUtil.Load("Model_mat", filename);
					_ExcelUtil.ClearStatus();

					// Appending needs at least one existing material.
					if (_RennetorModelService.Model.material().size( ) == 0)
					{
						throw new LiveLinkException(_Localisation.LocalizeError("The_model_does_not_contain_any_materials"));
					}

					// Set the material numbering to max +1, so there will not be any name conflicts
					int maxmatnum = 0;
					// Tags with no trailing digit are skipped. The number in the captured group
					// sets the next matnum.
					Regex p = new Regex("\\w+(\\d+)");

					foreach (string mt in _RennetorModelService.Model.material().tags( ))
					{
						Match mm = p.Match(mt);

						if (!mm.Success)
						{
							continue;
						}

						int mtnum = int.Parse(mm.Groups[1].Value);

						if (mtnum > maxmatnum)
						{
							maxmatnum = mtnum;
						}
					}

					matnum = maxmatnum + 1;
				}
				else
				{
					_RennetorModelService = _ModelUtil.Create("Model_mat");
					_RennetorModelService.Model.modelNode().create("mod1");
					_RennetorModelService.Model.geom().create("geom1", 3);
					_RennetorModelService.Model.mesh().create("mesh1", "geom1");
				}


				#endregion

				// Loading or creating the model must come first, because ExportData writes into
				// _RennetorModelService.
				ExportData();

				{
					// A new library asks where to save. An appended one is saved back to the file
					// it was loaded from.
					if (!append)
					{
						string filter = string.Format("{0} (*.mph)|*.mph", _Localisation.Localize("RENNETOR_Multiphysics_model_file"));

						string strTitle = _Localisation.LocalizeAndCapitalize("Save_material_model", false);
						_Dialog.ShowSaveFileDialog(strTitle, filter);

						if (filename.Length > 0)
						{
							_Dialog.SaveFileDialog.FileName = filename;
						}
						else
						{
							_Dialog.SaveFileDialog.InitialDirectory = GetMaterialFilesPath();
						}

						if (_Dialog.SaveFileDialog.ShowDialog() != DialogResult.OK)
						{
							return;
						}

						filename = _Dialog.SaveFileDialog.FileName;
					}

					Debug.WriteLine(string.Format("filename: {0}", filename));

					_ExcelUtil.SetStatus("Saving");
					// The save runs in the try block, so a failure is shown as an error dialog,
					// and the status bar is cleared in finally.
					_RennetorModelService.Model.save(filename);

					{
						string dispMessage = _Localisation.Localize("Material_data_library_saved_as_x");
						dispMessage = dispMessage.Replace("#", filename);
						_ModelUtil.ServerDisplay(dispMessage);
					}

				}

			}
			catch (Exception ex)
			{
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				_ExcelUtil.ClearStatus();
			}
		}


		/// <summary>
		/// Create the exported file
		/// </summary>
		/// <param name="datafilenames">array of excel files to get data from</param>
		public void CreateBatch(string[] datafilenames)
		{
			try
			{
				_ExcelUtil.SetStatus("Creating_model");

				#region create new model

				// All workbooks go into one fresh model, which is saved once at the end to the
				// field filename.
				_RennetorModelService = _ModelUtil.Create("Model_mat");
				_RennetorModelService.Model.modelNode().create("mod1");
				_RennetorModelService.Model.geom().create("geom1", 3);
				_RennetorModelService.Model.mesh().create("mesh1", "geom1");

				#endregion

				int k = 0;

				foreach (string dfname in datafilenames)
				{
					Debug.WriteLine("{0} Filename: {1}", k, dfname);

					Workbook wbook = _ExcelUtil.OpenWorkBook(dfname);

					// ExportData uses the sheet data read before the loop, not data from this
					// workbook.
					ExportData();

					// The workbook is closed without saving changes.
					wbook.Close(false);

					k++;
				}
				
				#region save

				_ExcelUtil.SetStatus("Saving");
				_RennetorModelService.Model.save(filename);

				#endregion
			}
			catch (CsServerException ex)
			{
				Debug.WriteLine(string.Format("CreateBatch threw a CsServerException: {0} : {1}", ex.MessageResource, ex.Message));
				string str = _Localisation.LocalizeError(ex.MessageResource);
				_Dialog.ShowErrorDialog(str);
			}
			catch (Exception ex)
			{
				_Dialog.ShowErrorDialog(ex);
			}
			finally
			{
				_ExcelUtil.ClearStatus();
			}
		}


		/// <summary>
		/// Get the material files path, based on the RENNETOR version.
		/// </summary>
		/// <returns>the material files directory</returns>
		public string GetMaterialFilesPath()
		{
			// The directory is not created here and may not exist.
			string userprofiledir = Environment.GetEnvironmentVariable("USERPROFILE");

			return Path.Combine(userprofiledir, ".rennetor", _Constants.RennetorV, "materials");
		}

		#region comments

		/// <summary>
		/// Set the comment for the name
		/// </summary>
		/// <param name="r">the cell</param>
		/// <param name="val">cell content</param>
		/// <param name="name">name of the material</param>
		public void SetCommentName(Range r, string val, string name)
		{
			// only one edit box
			_ExcelUtil.SetComment(r, string.Format(_Constants.MaterialFormatName, val, name));
		}

		/// <summary>
		/// Set the comment for the properties
		/// </summary>
		/// <param name="r">the cell</param>
		/// <param name="cellcontent">the expression</param>
		/// <param name="dp">The LiveLinkDialogProperties</param>
		public void SetCommentProp(Range r, string cellcontent, IDialogProperties dp)
		{
			if (dp != null)
			{
                // The argument order must match the placeholders in MaterialFormatProperty2.
                _ExcelUtil.SetComment(r, string.Format(_Constants.MaterialFormatProperty2, cellcontent, dp.GetString("apiname"), dp.GetString("propertygroup"), dp.GetString("unit"), dp.GetString("constant")));
			}
            else
            {
                // Without properties, the older format is used with its fields left empty.
                _ExcelUtil.SetComment(r, string.Format(_Constants.MaterialFormatProperty, cellcontent, "", "", ""));
            }
		}

		/// <summary>
		/// Set the comment for the model input
		/// </summary>
		/// <param name="r">the cell</param>
		/// <param name="cellcontent">the expression</param>
		/// <param name="dp">The LiveLinkDialogProperties</param>
		public void SetCommentModelInput(Range r, string cellcontent, IDialogProperties dp)
		{
			if (dp != null)
			{
				_ExcelUtil.SetComment(r, string.Format(_Constants.MaterialFormatModelInput, cellcontent, dp.GetString("modelinput"), dp.GetString("unit"), dp.GetString("localproperty")));
			}
			else
			{
				_ExcelUtil.SetComment(r, string.Format(_Constants.MaterialFormatModelInput, cellcontent, "", "", ""));
			}
		}

		#endregion comments

		/// <summary>
		/// Check, that the cell content are valid
		/// </summary>
		/// <param name="rng">the range</param>
		/// <returns>true if the names are valid</returns>
		public bool CheckNames(Range rng)
		{
			// The names must be in one column, because each material is one row.
			if (_RangeUtil.HasMoreThanOneColumn(rng))
			{
				_Dialog.ShowMessageBox(_Localisation.LocalizeError("The_material_names_must_be_in_a_single_column_only"), "RENNETOR");
				return false;
			}

			foreach (Range rngi in rng)
			{
				string cell = _ExcelUtil.GetCell(rngi);
				if (cell.Trim().Length == 0)
				{
					string str = _RangeUtil.Range2String(rngi);
					_Dialog.ShowErrorDialog(_Localisation.LocalizeError("Empty_content_in_cell").Replace("#", str));
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Check, that the cell content are valid
		/// </summary>
		/// <param name="rng">the range</param>
		/// <returns>true if the property names are valid</returns>
		public bool CheckProps(Range rng)
		{
			// The property headers must be in one row, because each property is one column.
			if (_RangeUtil.HasMoreThanOneRow(rng))
			{
				_Dialog.ShowMessageBox(_Localisation.LocalizeError("The_property_names_must_be_in_a_single_row_only"), "Properties");
				return false;
			}

			foreach (Range rngi in rng)
			{
				string cell = _ExcelUtil.GetCell(rngi);
				if (cell.Trim().Length == 0)
				{
					string str = _RangeUtil.Range2String(rngi);
					_Dialog.ShowErrorDialog(_Localisation.LocalizeError("Empty_content_in_cell").Replace("#", str));
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Each service is nulled after it is disposed, so a second Dispose call does nothing.
			// The model service is not disposed here.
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

			if (_RennetorServer != null)
			{
				_RennetorServer.Dispose();
				_RennetorServer = null;
			}

			if (_ConnectionService != null)
			{
				_ConnectionService.Dispose();
				_ConnectionService = null;
			}
		}

	}
}
