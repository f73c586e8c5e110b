/*
 * Builds a string table of the model's parameters for writing to a worksheet, with one row per
 * parameter name, optionally keeping only names that start with "extern". The row count is worked
 * out before filling because the two-dimensional array has a fixed size. With splitunit the table
 * has four columns (name, value, unit, description), using the data formatter to split the stored
 * expression; otherwise it has three (name, raw expression, description).
 */
using System;

namespace ExcelAddIn1
{
    public class ParameterTable : IParameterTable
    {
        private readonly IDataFormatter _Formatter = new DataFormatter();

        public string[,] GetParamTable(IRennetorModelService rennetorModelService, bool onlyextern = false, bool splitunit = false)
        {
            var varnames = rennetorModelService.Model.param().varnames();

            const string searchString = "extern";
            var nRowExtern = varnames.Length;

            #region Pre count
            // The pre-count uses the same StartsWith test as the fill loops, so count ends exactly
            // at nRowExtern; e.g. names externA, L, externB give 2 rows.
            if (onlyextern)
            {
                nRowExtern = 0;
                // Counting variables containing 'extern'
                foreach (var var in varnames)
                {
                    if (var.StartsWith(searchString))
                        nRowExtern++;
                }
            }
            #endregion

            #region Split parameters and values into 2 columns
            if (splitunit)
            {
                // A model with no matching names yields a zero-row array rather than null.
                var parameterAndUnitList = new string[nRowExtern, 4];
                var count = 0;
                foreach (var var in varnames)
                {
                    if (onlyextern)
                        if (!var.StartsWith(searchString))
                            continue;

                    parameterAndUnitList[count, 0] = var;
                    var varV = rennetorModelService.Model.param().get(var);
                    var valAndUnit = _Formatter.GetValueAndUnit(varV);
                    parameterAndUnitList[count, 1] = valAndUnit[0];
                    parameterAndUnitList[count, 2] = valAndUnit[1];
                    parameterAndUnitList[count, 3] = rennetorModelService.Model.param().descr(var);
                    count++;
                }

                return parameterAndUnitList;
            }
            #endregion

            #region Do not split parameters and values
            {
                var parameterAndUnitList = new string[nRowExtern, 3];
                var count = 0;
                foreach (var var in varnames)
                {
                    if (onlyextern)
                        if (!var.StartsWith(searchString))
                            continue;

                    parameterAndUnitList[count, 0] = var;
                    parameterAndUnitList[count, 1] = rennetorModelService.Model.param().get(var);
                    // The split result here only feeds debug output; the cell keeps the unsplit
                    // expression.
                    var valAndUnit = _Formatter.GetValueAndUnit(parameterAndUnitList[count, 1]);
                    System.Diagnostics.Debug.WriteLine(string.Format("{0} : {1}", valAndUnit[0], valAndUnit[1]));
                    parameterAndUnitList[count, 2] = rennetorModelService.Model.param().descr(var);
                    count++;
                }

                return parameterAndUnitList;
            }
            #endregion
        }
    }
}
