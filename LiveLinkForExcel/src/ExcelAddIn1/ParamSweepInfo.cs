/*
 * Finds the parametric sweep, if any, that produced the solution behind a result dataset, and
 * describes each of that sweep's solutions as a readable parameter string. GetSweepInfo reads the
 * dataset's solution tag, then scans the model's batches for a Parametric one whose first feature
 * names that solution in its psol property, and takes that feature's sol array. Sol and
 * ParamStrings are reset on every call. With no matching sweep, Sol holds just the dataset's own
 * solution and ParamStrings stays null.
 */
using System;
using System.Collections.Generic;

namespace ExcelAddIn1
{
    public class ParamSweepInfo : IParamSweepInfo
    {
        private readonly IRennetorModelService _RennetorModelService;

        public string Dataset { get; set; }
        public string[] ParamStrings { get; set; }
        public string[] Sol { get; set; }


        public ParamSweepInfo(IRennetorModelService rennetorModelService)
        {
            if (rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");

            _RennetorModelService = rennetorModelService;
            Dataset = string.Empty;
        }

        public void GetSweepInfo(string dataset)
        {
            Dataset = dataset;
            var solution = (string)_RennetorModelService.Model.result().dataset(dataset).getString("solution");
            var solutiontype = _RennetorModelService.Model.sol(solution).getType();
            // The solution type only feeds debug output.
            System.Diagnostics.Debug.WriteLine(string.Format("type: {0}", solutiontype));

            var batchtags = _RennetorModelService.Model.batch().tags();


            Sol = null;

            // There is no break, so when several batches match, the last one's sol array wins.
            foreach (var batchtag in batchtags)
            {

                if (_RennetorModelService.Model.batch(batchtag).getType() != "Parametric")
                    continue;

                var fkeys = _RennetorModelService.Model.batch(batchtag).feature().tags();
                // Batches without features, or whose first feature lacks psol, are skipped.
                if (fkeys.Length == 0)
                    continue;
                if (!_RennetorModelService.Model.batch(batchtag).feature(fkeys[0]).hasProperty("psol"))
                    continue;
                var psol = _RennetorModelService.Model.batch(batchtag).feature(fkeys[0]).getString("psol");

                if (psol != solution)
                    continue;

                Sol = _RennetorModelService.Model.batch(batchtag).feature(fkeys[0]).getStringArray("sol");
            }

            ParamStrings = null;
            if (Sol != null)
            {
                var paramNames = new List<string>();
                foreach (var s in Sol)
                {
                    var names = _RennetorModelService.Model.sol(s).getParamNames();
                    var vals = _RennetorModelService.Model.sol(s).getParamVals();
                    var analysisv = "";
                    for (var i2 = 0; i2 < names.Length; i2++)
                    {
                        // Pairs are joined with single spaces, e.g. names a, b and values 1, 2
                        // give "a = 1 b = 2".
                        analysisv = string.Format("{0}{1} = {2}", analysisv, names[i2], vals[i2]);
                        if (i2 < names.Length - 1)
                            analysisv += " ";
                    }
                    paramNames.Add(analysisv);
                }
                ParamStrings = paramNames.ToArray();
            }
            else
            {
                Sol = new[] { solution };
            }
        }
    }
}
