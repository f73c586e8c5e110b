/*
 * Writes the settings of one function feature into Excel as a table, with a cell note that records
 * the feature's tag and type. Execute branches on the feature type. Interpolation copies its data
 * table, Step and Random build two-column parameter/value rows, and Analytic writes its
 * expression. Any other type writes nothing. The command owns the Excel utility passed to its
 * constructor and disposes it when Execute ends.
 */
namespace Rennetor.LiveLink.Excel.Core
{
	using System;
	using System.Diagnostics;
	using System.Linq;
	using System.Windows.Forms;

	using Rennetor.LiveLink.Excel.Core.Util;

	using Rennetor.LiveLink.Excel.Core.Interfaces;

	using VelteLix;


	public class SetFunctionFeature : ICommand
	{
		private readonly FunctionFeature _Function;
		private readonly ILocalisationResolver _Localisation;
		private IExcelUtil _ExcelUtil;
		private readonly String _Tag;


		public SetFunctionFeature(FunctionFeature func, ILocalisationResolver localisationResolver, IExcelUtil excelUtil, String tag)
		{

			if (func == null) throw new ArgumentNullException("func");
			if (localisationResolver == null) throw new ArgumentNullException("localisationResolver");
			if (excelUtil == null) throw new ArgumentNullException("excelUtil");
			// An empty tag is rejected as well, with the same exception type as a null one.
			if (String.IsNullOrEmpty(tag)) throw new ArgumentNullException("tag");

			_Function = func;
			_Localisation = localisationResolver;
			_ExcelUtil = excelUtil;

			_Tag = tag;

		}

		public void Execute()
		{

			try
			{


				var type = _Function.getType();
				Debug.WriteLine(String.Format("type: {0}", type));
				switch (type)
				{
					case "Interpolation":
						var source = _Function.getString("source");
						Debug.WriteLine(String.Format("source: {0}", source));
						// Only table-sourced interpolations are written. Any other source returns
						// without writing, but the finally block still runs.
						if (source != "table") return;

						var table = _Function.getStringMatrix("table");
						Debug.WriteLine("has table");
						// An empty table raises a localized error. Replace swaps every "#" in it
						// for the quoted function name, so a function named int1 appears as
						// "int1".
						if (table.Length == 0)
						{
							var messageID = _Localisation.LocalizeError("Data_table_for_is_empty");
							var message = messageID.Replace("#", String.Format("\"{0}\"", _Function.name()));
							throw new LiveLinkException(message);
						}


						// The note records tag and type, so tag int1 gives the lines RENNETOR
						// Function, tag="int1" and type="Interpolation".
						_ExcelUtil.SetCells(new string[] { "t", "f(t)" },
							table,
							String.Format("RENNETOR Function\ntag=\"{0}\"\ntype=\"{1}\"", _Tag, type), true);


						break;

					case "Step":
						var table2 = new string[][]
						{
							new string[] {"Location", _Function.getString("location")},
							new string[] {"From",     _Function.getString("from")},
							new string[] {"To",       _Function.getString("to")},
							new string[] {"SmoothActive", _Function.getString("smoothactive")},
							new string[] {"Smooth",   _Function.getString("smooth")},
							new string[] {"Continuous Derivatives", _Function.getString("ncontder")}
						};


						_ExcelUtil.SetCells(
							new string[] { _Localisation.Localize("Step_function_parameter"), _Localisation.Localize("Value") },
							table2,
							String.Format("RENNETOR Function\ntag=\"{0}\"\ntype=\"{1}\"", _Tag, type), true);


						break;

					case "Random":

						// Normal distributions show the "normalsigma" value labelled Std.dev. Any
						// other distribution shows "uniformrange" labelled Range.
						table2 = new string[][]
						{
							new string[] {"Distribution",                _Function.getString("type")},
							new string[] {"Mean", 							_Function.getString("mean")}, 
							new string[] {(_Function.getString("type") == "normal")? "Std.dev." : "Range", 
													_Function.getString(_Function.getString("type") == "normal"? "normalsigma" : "uniformrange")}, 
						};


						_ExcelUtil.SetCells(
							new string[] {_Localisation.Localize("Random_function_parameter"), _Localisation.Localize("Value")},
							table2,
							String.Format("RENNETOR Function\ntag=\"{0}\"\ntype=\"{1}\"",_Tag,type), true);


						break;
					case "Analytic":

						var expr = _Function.getString("expr");

						Debug.WriteLine(String.Format("expr: {0}", expr));

						// This overload takes no data rows. The header row itself carries the
						// localized label and the expression.
						_ExcelUtil.SetCells(new string[] { _Localisation.Localize("Expression"), expr },
							String.Format("RENNETOR Function\ntag=\"{0}\"\ntype=\"{1}\"", _Tag, type), true);

						break;
				}
			}

			finally
			{
				// Runs after success, an early return or an exception, so the utility is disposed
				// in every case. Clearing the field leaves the instance without a utility after
				// its first Execute.
				if (_ExcelUtil != null)
				{
					_ExcelUtil.Dispose();
					_ExcelUtil = null;
				}




			}



		}

	}
}
