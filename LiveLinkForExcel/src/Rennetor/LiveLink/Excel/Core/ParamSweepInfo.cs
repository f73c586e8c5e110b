/*
 * Finds which solutions a result dataset covers and, for a parametric sweep, builds a readable
 * parameter label for each one. GetSweepInfo first resolves the dataset's solution. It then scans
 * the model's batches for a parametric one whose first feature points at that solution through
 * "psol", and takes that feature's "sol" list into Sol. ParamStrings then gets one entry per Sol
 * item; when no sweep matches, it stays null and Sol holds only the dataset's own solution.
 */
namespace Rennetor.LiveLink.Excel.Core
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;


	using Rennetor.LiveLink.Excel.Core.Interfaces;




	public class ParamSweepInfo : IParamSweepInfo
	{
		private readonly IRennetorModelService _RennetorModelService;
		public string Dataset { get; set; }

		public string[] ParamStrings { get; set; }

		public string[] Sol { get; set; }


		public ParamSweepInfo(IRennetorModelService rennetorModelService)
		{

			if (rennetorModelService == null) throw new ArgumentNullException("rennetorModelService");
			_RennetorModelService = rennetorModelService;
			Dataset = string.Empty;


		}

		public void GetSweepInfo(string dataset)
		{

			Dataset = dataset;
			var solution = _RennetorModelService.Model.result().dataset(dataset).getString("solution");
			var type = _RennetorModelService.Model.sol(solution).getType();

			Debug.WriteLine(String.Format("type: {0}", type));

			var batches = _RennetorModelService.Model.batch().tags();


			// Sol is reset so a previous call's sweep does not carry over. If several batches
			// match, the last one in tag order sets Sol.
			Sol = null;

			foreach (var tag in batches)
			{

				if (_RennetorModelService.Model.batch(tag).getType() == "Parametric")
				{
					var features = _RennetorModelService.Model.batch(tag).feature().tags();
					if (features.Length > 0 && _RennetorModelService.Model.batch(tag).feature(features[0]).hasProperty("psol"))
					{
						var psol = _RennetorModelService.Model.batch(tag).feature(features[0]).getString("psol");
						if (psol == solution)
						{
							Sol = _RennetorModelService.Model.batch(tag).feature(features[0]).getStringArray("sol");
						}
					}
				}
			}

			ParamStrings = null;

			if (Sol != null)
			{

				var paramStrings = new List<string>();

				foreach (var item in Sol)
				{
					var s = _RennetorModelService.Model.sol(item);
				
					var paramNames = s.getParamNames();
					var paramVals = s.getParamVals();
					var paramString = new StringBuilder();
					// Names and values are paired by index, so paramVals must be at least as long
					// as paramNames. Names L and w with values 2 and 5 give "L = 2 w = 5" once the
					// trailing space is trimmed.
					for (int i = 0; i < paramNames.Length; ++i)
					{
						paramString.Append(String.Format("{0} = {1} ",paramNames[i],paramVals[i]));
					}
					paramStrings.Add(paramString.ToString().Trim());
				}

				ParamStrings = paramStrings.ToArray();
			}
			else { Sol = new string[] { solution }; }
		}

	}
}
