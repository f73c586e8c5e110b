/*
 * Builds a string grid of a model's parameters for a worksheet, plus the matching header row and
 * marker comment. GetParamTable reads the parameter names from the model's param(). For each name
 * it reads the expression, the description and the evaluated value with its unit. The result has
 * four columns, or six when value and unit are split, and onlyextern keeps only names starting
 * with "extern". GetHeaderAndComment produces headers whose count and order match those two
 * layouts, plus a comment recording the mode, so both calls should get the same split flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

using Rennetor.LiveLink.Excel.Core.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

using VelteLix;

namespace Rennetor.LiveLink.Excel.Core
{
    public class ParameterTable : IParameterTable
    {
        #region Implementation of IParameterTable

        public String[,] GetParamTable(IRennetorModelService rennetorModelService, Boolean onlyextern = false, Boolean splitunit = false)
        {
            String[] vars = rennetorModelService.Model.param ().varnames ();
            // Prefix used to filter external parameters; StartsWith(string) without a comparison
            // argument compares using the current culture.
            const String External = "extern";

            Int32 varCount = vars.Length;
            // Counts the matching names first so the array has exactly one row per kept parameter.
            // Both loops below apply the same test, so the row index never passes varCount. For
            // example, the names externA, b, externC give varCount 2.
            if (onlyextern)
            {
                varCount = 0;
                foreach (String v in vars)
                {
                    if (v.StartsWith (External))
                    {
                        varCount++;
                    }
                }
            }

            if (!splitunit)
            {
                // Columns are name, raw expression, description, and evaluated value with its unit
                // in brackets.
                String[,] data = new String[varCount, 4];
                Int32 i = 0;
                foreach (String name in vars)
                {
                    if (!onlyextern || name.StartsWith (External))
                    {
                        data[i, 0] = name;
                        data[i, 1] = rennetorModelService.Model.param ().get (name);
                        // In this layout the expression is split only for the debug trace; the
                        // table keeps the unsplit expression.
                        string[] value = _Formatter.GetValueAndUnit (data[i, 1]);
                        Debug.WriteLine (String.Format("{0} : {1}", value[0], value [1]));
                        data[i, 2] = rennetorModelService.Model.param ().descr (name);
                        Double d = rennetorModelService.Model.param ().evaluate (name);
                        var svalue = d.ToString(CultureInfo.InvariantCulture);
                        var sunit = rennetorModelService.Model.param().evaluateUnit(name);
                        // Example: an evaluated 2.5 with unit "m" gives "2.5[m]", and a blank unit
                        // gives "2.5". InvariantCulture keeps '.' as the decimal separator
                        // whatever the current locale.
                        data[i, 3] = String.Format ("{0}{1}", svalue, String.IsNullOrWhiteSpace(sunit) ? "" : String.Format ("[{0}]", sunit));
                        i++;
                    }
                }

                return data;
            }
            else
            {
                // Columns are name, expression value, expression unit, description, evaluated
                // value and evaluated unit.
                String[,] data = new String[varCount, 6];
                Int32 i = 0;
                foreach (String name in vars)
                {
                    if (!onlyextern || name.StartsWith(External))
                    {
                        data[i, 0] = name;
                        var str = rennetorModelService.Model.param().get(name);
                        string[] value = _Formatter.GetValueAndUnit(str);
                        data[i, 1] = value[0];
                        data[i, 2] = value[1];
                        data[i, 3] = rennetorModelService.Model.param().descr(name);
                        var e = rennetorModelService.Model.param().evaluate(name);
                        // Because the unit has its own column, this cell holds a bare
                        // invariant-culture number.
                        data[i, 4] = e.ToString(CultureInfo.InvariantCulture);
                        data[i, 5] = rennetorModelService.Model.param().evaluateUnit(name);
                        i++;
                    }
                }
                return data;
            }
        }

        public ParameterHeaderAndComment GetHeaderAndComment (ILocalisationResolver _Localisation, Boolean splitValue, Boolean isExtern = false)
        {
            String comment = String.Empty;
            IEnumerable<string> header = null;

            if (!splitValue)
            {
                // Select is lazy, so Localize runs only when ToArray is called below.
                header = new[] { "Parameter", "Expressions", "Description", "Value" }.Select (s => _Localisation.Localize (s));
            }
            else
            {
                // "Unit" appears twice, once for the expression unit and once for the evaluated
                // unit, matching columns 2 and 5 of the split table.
                header = new[] { "Parameter", "Expressions", "Unit", "Description", "Value", "Unit" }.Select (s => _Localisation.Localize (s));
            }

            // Marker comment encoding the table type and split mode, e.g. "RENNETOR
            // Parameters\ntype=extern\nsplit=on".
            comment = "RENNETOR Parameters\ntype=" + (isExtern ? "extern" : "all") + "\nsplit=" + (splitValue ? "on" : "off");
            return new ParameterHeaderAndComment (header.ToArray (), comment);
        }
        #endregion
        /// <summary>
        /// A single formatter serves both layouts of GetParamTable to split an expression into
        /// value and unit.
        /// </summary>
        private readonly IDataFormatter _Formatter = new DataFormatter ();
    }
}
