/*
 * Copies simulation results from the model behind IRennetorModelService into an Excel range:
 * stored tables, derived values, point evaluations, interpolation at sheet coordinates, and
 * particle data. Most actions point a numerical feature at a temporary table, call setResult, and
 * read the values back with getReal and getColumnHeaders. They then restore or remove what they
 * changed in the model. Every action ends in one _ExcelUtil.SetCells call, which takes a header
 * array, a jagged double array and a settings string built from a _Constants format. Dispose
 * releases only the Excel helper, so no action may run after it.
 */
using System;
using VelteLix;
using ExcelAddIn1.llex;
using Microsoft.Office.Interop.Excel;
using LLutil;
using LLbl;
using LLrg;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace ExcelAddIn1
{
    public sealed class ResultAction : IResultAction, IDisposable
    {
        #region fields

        private readonly IConstants _Constants;
        /// <summary>
        /// Not readonly because Dispose sets it to null after releasing it.
        /// </summary>
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly ICommonServiceBuilder _Builder;

        #endregion

        #region constructor

        /// <summary>
        /// Throws ArgumentNullException when the builder is null. The constants, Excel helper and
        /// active-workbook access are created once here and shared by every action.
        /// </summary>
        public ResultAction(ICommonServiceBuilder commonServiceBuilder)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }

            _Builder = commonServiceBuilder;

            _Constants = _Builder.CreateConstants();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
        }

        #endregion

        #region public members

        /// <summary>
        /// Writes the stored table with the given tag, starting at range. When the table has zero
        /// rows, nothing is written and the cells keep their earlier content.
        /// </summary>
        public void TableAction(Range range, IRennetorModelService rennetorModelService, string tabletag)
        {
            var rows = rennetorModelService.Model.result().table(tabletag).getNRows();
            if (rows > 0)
            {
                double[][] dataarray = rennetorModelService.Model.result().table(tabletag).getReal();
                string[] headers = rennetorModelService.Model.result().table(tabletag).getColumnHeaders();
                _ExcelUtil.SetCells(range, headers, dataarray, string.Format(_Constants.FormatTables, tabletag), true);
            }
        }

        /// <summary>
        /// Evaluates a derived-values feature into a scratch table named internal_table, writes it,
        /// and puts the feature back as it was. Nothing is written when the feature's data setting
        /// is "none", or when its dataset names a solution whose type is "None".
        /// </summary>
        public void DerivedAction(Range range, IRennetorModelService rennetorModelService, string numericaltag)
        {
            var datasetTag = rennetorModelService.Model.result().numerical(numericaltag).getString("data");
            if (datasetTag == "none")
            {
                return;
            }

            if (rennetorModelService.Model.result().dataset(datasetTag).hasProperty("solution"))
            {
                var datasetsoltag = rennetorModelService.Model.result().dataset(datasetTag).getString("solution");
                var soltype = rennetorModelService.Model.sol(datasetsoltag).getType();
                if (soltype == "None")
                {
                    return;
                }
            }

            // The feature's current table and innerinput are saved here so the finally block can
            // restore them, whether the evaluation succeeds or fails.
            var datatabletag = rennetorModelService.Model.result().numerical(numericaltag).getString("table");
            var innerinput = rennetorModelService.Model.result().numerical(numericaltag).getString("innerinput");

            double[][] dataarray;
            string[] headers;
            try
            {
                rennetorModelService.Model.result().numerical(numericaltag).set("innerinput", "all");
                // Removing first clears any internal_table left by an earlier run, so the create
                // call starts from an empty table.
                rennetorModelService.Model.result().table().remove("internal_table");
                rennetorModelService.Model.result().table().create("internal_table", "Table");
                rennetorModelService.Model.result().numerical(numericaltag).set("table", "internal_table");
                rennetorModelService.Model.result().numerical(numericaltag).setResult();
                dataarray = rennetorModelService.Model.result().table("internal_table").getReal();
                headers = rennetorModelService.Model.result().table("internal_table").getColumnHeaders();

                var expr = rennetorModelService.Model.result().numerical(numericaltag).getString("expr");
                // Only the third header gets the expression appended. For example, header "Value"
                // with expr "T" becomes "Value (T)". With fewer than three headers, they are left
                // as they are.
                if (headers.Length >= 3)
                {
                    headers[2] = string.Format("{0} ({1})", headers[2], expr);
                }
            }
            finally
            {
                // Runs even when setResult throws. The exception then propagates and SetCells
                // below is never reached.
                rennetorModelService.Model.result().numerical(numericaltag).set("table", datatabletag);
                rennetorModelService.Model.result().numerical(numericaltag).set("innerinput", innerinput);
                rennetorModelService.Model.result().table().remove("internal_table");
            }

            // Reached only when the try block completed, so headers and dataarray are both
            // assigned.
            _ExcelUtil.SetCells(range, headers, dataarray, string.Format(_Constants.FormatDerived, numericaltag), true);
        }

        /// <summary>
        /// Creates a temporary EvalPoint feature with the chosen expression, dataset and point
        /// indices. It evaluates that feature into internal_table, copies the values, and removes
        /// both the feature and the table before writing to the sheet.
        /// </summary>
        public void EvalPointAction(Range range, IRennetorModelService rennetorModelService, string expr, string dataset, int[] idxp1)
        {
            var tag = "internal_evalpoint";
            // Removing the fixed tag first clears a feature left from a previous call, so create
            // does not meet an existing one.
            rennetorModelService.Model.result().numerical().remove(tag);
            var pntEval = rennetorModelService.Model.result().numerical().create(tag, "EvalPoint");
            pntEval.set("expr", expr);
            pntEval.set("data", dataset);
            pntEval.selection().set(idxp1);

            // The new feature's default table is saved so it can be reassigned before the feature
            // is removed.
            var datatabletag = rennetorModelService.Model.result().numerical(tag).getString("table");

            rennetorModelService.Model.result().table().remove("internal_table");
            rennetorModelService.Model.result().table().create("internal_table", "Table");

            rennetorModelService.Model.result().numerical(tag).set("table", "internal_table");
            rennetorModelService.Model.result().numerical(tag).setResult();
            double[][] dataarray = rennetorModelService.Model.result().table("internal_table").getReal();
            string[] headers = rennetorModelService.Model.result().table("internal_table").getColumnHeaders();

            rennetorModelService.Model.result().numerical(tag).set("table", datatabletag);
            rennetorModelService.Model.result().table().remove("internal_table");
            rennetorModelService.Model.result().numerical().remove(tag);

            // The point indices are joined with commas for the settings string; for example, {3,
            // 7} becomes "3,7".
            _ExcelUtil.SetCells(range, headers, dataarray, string.Format(_Constants.FormatEvalpoint, dataset, expr, string.Join(",", idxp1)), true);
        }

        /// <summary>
        /// Reads point coordinates from text_range on the active sheet, with one row per point and
        /// one column per space dimension. It interpolates text_expr on the dataset through a
        /// temporary Interp feature and writes the transposed result at range.
        /// </summary>
        public void InterpolationAction(
            Range range, IRennetorModelService rennetorModelService, string text_range, string datasettag, string text_expr,
            int paramidx, bool includeHeader)
        {
            var geomtag = rennetorModelService.Model.result().dataset(datasettag).getString("geom");
            var geomsdim = rennetorModelService.Model.geom(geomtag).getSDim();

            var ws = _Active.GetActiveSheet();
            Range data = ws.get_Range(text_range);
            // Value2 of a single cell is a scalar, not an array. It is wrapped in a 1x1 array with
            // lower bounds of 1, to match the 1-based arrays Excel returns for multi-cell ranges.
            var val = data.Value2;
            object[,] vals = val as object[,];
            if (vals == null)
            {
                vals = (object[,])Array.CreateInstance(typeof(object), new[] { 1, 1 }, new[] { 1, 1 });
                vals[1, 1] = val;
            }

            // The matrix is indexed [dimension][point]. For example, a 3-row by 2-column range in
            // 2D gives matrix[0] with the three x values and matrix[1] with the three y values.
            // Only the first geomsdim rows are filled.
            var matrix = new double[vals.GetLength(1)][];
            for (int i = 0; i < geomsdim; i++)
            {
                matrix[i] = new double[vals.GetLength(0)];
                for (int j = 0; j < vals.GetLength(0); j++)
                {
                    // Cells that do not hold a double, such as text or empty cells, leave that
                    // coordinate at 0.
                    if (vals[j + 1, i + 1] is double)
                    {
                        matrix[i][j] = (double)vals[j + 1, i + 1];
                    }
                }
            }

            rennetorModelService.Model.result().numerical().remove("internal_interp");
            var numint = rennetorModelService.Model.result().numerical().create("internal_interp", "Interp");
            numint.setInterpolationCoordinates(matrix);
            numint.set("data", datasettag);
            numint.set("expr", text_expr);
            numint.set("coorderr", "off");
            numint.selection().all();

            var varr = new ParamSweepInfo(rennetorModelService);
            varr.GetSweepInfo(datasettag);
            string[] solnums = varr.Sol;
            // The outer solution number is set only when the dataset has more than one solution
            // and paramidx is positive. Otherwise the feature's default is used.
            if (solnums.Length > 1 && paramidx > 0)
            {
                numint.set("outersolnum", paramidx);
            }
            double[][] res = numint.getData(0);

            // The temporary feature is removed right after getData, before anything is written to
            // the sheet.
            rennetorModelService.Model.result().numerical().remove("internal_interp");

            IDataFormatter formatter = new DataFormatter();
            res = formatter.transpose(res);
            string[] headers = new[] { string.Empty};

            // With a header, a single cell is written as "expression (range)", for example "T
            // (A1:B3)". Without one, null is passed as the headers.
            if (includeHeader)
            {
                var cellwithparar = string.Format("{0} ({1})", text_expr, text_range);
                headers[0] = cellwithparar;
            }
            else
            {
                headers = null;
            }

            _ExcelUtil.SetCells(range, headers, res, string.Format(_Constants.FormatInterpolation, geomsdim, text_range, text_expr, datasettag, paramidx), true);
        }

        /// <summary>
        /// Creates a Particle feature and a table, each under a fresh uniquetag, so existing model
        /// entries are not touched. It evaluates each position component, each velocity component
        /// and the optional expression in turn. Each result is copied and the table cleared before
        /// the next evaluation. The results are then reshaped into one output row per particle per
        /// time step.
        /// </summary>
        public void ParticleAction(
            Range range, IRennetorModelService rennetorModelService, string datasettag, int position, int velocity, string expr, int number)
        {
            var partag = rennetorModelService.Model.result().numerical().uniquetag("par");
            rennetorModelService.Model.result().numerical().create(partag, "Particle");
            var tableTag = rennetorModelService.Model.result().table().uniquetag("tbl");
            rennetorModelService.Model.result().table().create(tableTag, "Table");

            string[] ps = rennetorModelService.Model.result().dataset(datasettag).getStringArray("posdof");
            var xyz = new[] { "x", "y", "z" };
            var uvw = new[] { "u", "v", "w" };
            // The number of posdof entries sets both the number of position columns and the number
            // of velocity columns. It also sets how many of the x/y/z and u/v/w names are used.
            int dim = ps.Length;

            // number of rows and columns
            int rows = 0;
            int cols = 0;

            rennetorModelService.Model.result().numerical(partag).set("evaluate", "number");
            rennetorModelService.Model.result().numerical(partag).set("number", number);

            double[][][] positiondata = null;
            if (position == 1)
            {
                positiondata = new double[dim][][];
                for (int i = 0; i < dim; i++)
                {
                    rennetorModelService.Model.result().numerical(partag).set("expr", ps[i]);
                    rennetorModelService.Model.result().numerical(partag).set("table", tableTag);
                    rennetorModelService.Model.result().numerical(partag).setResult();
                    double[][] res = rennetorModelService.Model.result().table(tableTag).getReal();
                    // Each result table has time in its first column and one column per particle
                    // after it. The particle count is therefore the column count minus one.
                    rows = res.Length;
                    cols = res[0].Length - 1;
                    positiondata[i] = res;
                    rennetorModelService.Model.result().table(tableTag).clearTableData();
                }
            }

           double[][][] velocitydata = null;
            if (velocity == 1)
            {
                velocitydata = new double[dim][][];
                for (int i = 0; i < dim; i++)
                {
                    // A velocity component is requested by adding "t" to the name of the position
                    // component.
                    rennetorModelService.Model.result().numerical(partag).set("expr", ps[i] + "t");
                    rennetorModelService.Model.result().numerical(partag).set("table", tableTag);
                    rennetorModelService.Model.result().numerical(partag).setResult();
                    double[][] res = rennetorModelService.Model.result().table(tableTag).getReal();
                    rows = res.Length;
                    cols = res[0].Length - 1;
                    velocitydata[i] = res;
                    rennetorModelService.Model.result().table(tableTag).clearTableData();
                }
            }

            double[][] extradata = null;
            if (expr.Length > 0)
            {
                rennetorModelService.Model.result().numerical(partag).set("expr", expr);
                rennetorModelService.Model.result().numerical(partag).set("table", tableTag);
                rennetorModelService.Model.result().numerical(partag).setResult();
                var extradat = rennetorModelService.Model.result().table(tableTag).getReal();
                rows = extradat.Length;
                cols = extradat[0].Length - 1;
                extradata = extradat;
                rennetorModelService.Model.result().table(tableTag).clearTableData();
            }


            // For example, with dim 3, position and velocity both on, a non-empty expr, 10 time
            // rows and 4 particles: cnt is 3+3+1+2 = 9 columns (time, Particle, x, y, z, u, v, w,
            // expr) and total is 40 rows.
            int total = rows * cols;
            int cnt = dim * position + dim * velocity + (expr.Length > 0 ? 1 : 0) + 2;
            double[][] fulldata = new double[total][];

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {

                    var rowdata = new double[cnt];
                    // The particle number is 1-based: table column j+1 holds particle j+1.
                    rowdata[1] = j + 1; // column index
                    int offsetIndex = 2;
                    if (position == 1)
                    {
                        // Each selected block writes the time column from its own data, so a later
                        // block overwrites an earlier one.
                        rowdata[0] = positiondata[0][i][0];
                        for (int k = 0; k < dim; k++)
                        {
                            rowdata[offsetIndex + k] = positiondata[k][i][j + 1];
                        }
                        offsetIndex += dim;
                    }

                    if (velocity == 1)
                    {
                        rowdata[0] = velocitydata[0][i][0];
                        for (int k = 0; k < dim; k++)
                        {
                            rowdata[offsetIndex + k] = velocitydata[k][i][j + 1];
                        }
                        offsetIndex += dim;
                    }

                    if (expr.Length > 0)
                    {
                        rowdata[0] = extradata[i][0];
                        rowdata[offsetIndex] = extradata[i][j + 1];
                    }

                    // Output is grouped by particle: all time steps of particle 1 come first, then
                    // those of particle 2. With 10 time rows, particle 2 at the first time lands
                    // at index 10.
                    fulldata[i + j * rows] = rowdata;
                }
            }

            var headers = new System.Collections.Generic.List<string>();
            headers.Add("time");
            headers.Add("Particle");

            if (position == 1)
            {
                for (int i = 0; i < dim; i++)
                {
                    headers.Add(xyz[i]);
                }
            }

            if (velocity == 1)
            {
                for (int i = 0; i < dim; i++)
                {
                    headers.Add(uvw[i]);
                }
            }

            if (expr.Length > 0)
            {
                headers.Add(expr);
            }

            _ExcelUtil.SetCells(
                range, headers.ToArray(), fulldata,
                string.Format(_Constants.FormatParticle, datasettag, expr, position, velocity, number), true);

            // The temporary feature and table are removed only after the sheet has been written.
            rennetorModelService.Model.result().numerical().remove(partag);
            rennetorModelService.Model.result().table().remove(tableTag);
        }

        /// <summary>
        /// Only the Excel helper is released. Because the field is set to null, a second call does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (_ExcelUtil != null)
            {
                _ExcelUtil.Dispose();
                _ExcelUtil = null;
            }
        }

        #endregion
    }

}
