/*
 * Runs the extractions of ResultsActionCore and writes the resulting Data and Headers into an
 * Excel range. Each action also adds a cell comment built from a constants format string and its
 * own arguments. The constants, the Excel util and the active-sheet accessor all come from the
 * builder in the constructor, so the builder's overrides decide which implementations are used.
 * Dispose releases the Excel util.
 */
using System;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core;


namespace Rennetor.LiveLink.Excel.Ribbon
{
  using Excel = Microsoft.Office.Interop.Excel;

  public sealed class ResultAction:ResultsActionCore,IResultAction, IDisposable
  {
    #region Private Fields
    readonly IConstants _Constants;
    IExcelUtil _ExcelUtil;
    readonly IExcelActive _Active;
    readonly IRibbonServiceBuilder _Builder;
    #endregion

    public ResultAction(IRibbonServiceBuilder ribbonServiceBuilder)
    {
      if (ribbonServiceBuilder == null)
      {
        throw new ArgumentNullException("commonServiceBuilder");
      }
      _Builder = ribbonServiceBuilder;
      _Constants = _Builder.CreateConstants();
      _ExcelUtil = _Builder.CreateExcelUtil();
      // Virtual dispatch decides the type; RibbonServiceBuilder returns an accessor bound to its
      // Globals.
      _Active = _Builder.CreateExcelActive();
    }

    #region Methods

    public void TableAction(Excel.Range range, IRennetorModelService rennetorModelService, string tabletag)
    {
      // Cleared first because GetTableData leaves both untouched for an empty table; null then
      // means nothing is written.
      Data = null;
      Headers = null;

      GetTableData(rennetorModelService, tabletag);

      if (Data != null && Headers != null)
      {
        string comment = string.Format(_Constants.FormatTables, tabletag);
        _ExcelUtil.SetCells(range, Headers, Data, comment, true);
      }
    }

    public void DerivedAction(Excel.Range range, IRennetorModelService rennetorModelService, string numericaltag)
    {
      Data = null;
      Headers = null;

      // If GetDerivedData returns early, Data and Headers are still null when they reach SetCells.
      GetDerivedData(rennetorModelService, numericaltag);

      // Supply comment
      string comment = string.Format(_Constants.FormatDerived, numericaltag);
      _ExcelUtil.SetCells(range, Headers, Data, comment, true);
    }

    public void EvalPointAction(Excel.Range range, IRennetorModelService rennetorModelService, string expr, string dataset, int[] idxp1)
    {
      Data = null;
      Headers = null;

      GetEvalPoint(rennetorModelService, expr, dataset, idxp1);

      // supply comment
      string comment = string.Format(_Constants.FormatEvalpoint, dataset, expr, string.Join(",", idxp1));
      _ExcelUtil.SetCells(range, Headers, Data, comment, true);
    }

    public void InterpolationAction(Excel.Range range, IRennetorModelService rennetorModelService, string text_range, string datasettag, string text_expr, int paramidx, bool includeHeader)
    {
      string geomtag = rennetorModelService.Model.result().dataset(datasettag).getString("geom");
      int sdim = rennetorModelService.Model.geom(geomtag).getSDim();

      //---Read the coordinate from Excel cell"
      Excel.Worksheet activeSheet = _Active.GetActiveSheet();
      Excel.Range interpRange = activeSheet.Range[text_range];
      object objCoord = interpRange.Value2;
      // Value2 gives a 1-based object[,] for a multi-cell range but a bare value for a single
      // cell; that value is wrapped so the indexing below works either way.
      object[,] coordValue = objCoord as object[,] ?? ToCellArray(objCoord);

      // The outer length follows the geometry dimension; selected columns beyond sdim are ignored.
      if (coordValue.GetLength(1) < sdim)
      {
        throw new ArgumentException("The selected range has fewer columns than the geometry dimension.", "text_range");
      }
      // Example: a two-row, three-column selection with sdim 2 gives coord[0] the two first-column
      // values and coord[1] the two second-column values.
      double[][] coord = new double[sdim][];
      for (int j = 0; j < sdim; j++)
      {
        coord[j] = new double[coordValue.GetLength(0)];
        for (int i = 0; i < coordValue.GetLength(0); i++)
        {
          // Cells that are empty or hold text are not doubles, so they leave the coordinate at 0.
          if (coordValue[i + 1, j + 1] is double)
          {
            coord[j][i] = (double)(coordValue[i + 1, j + 1]);
          }
        }
      }
      Data = null;
      GetInterpolation(coord, rennetorModelService, datasettag, text_expr, paramidx);
      // GetInterpolation sets only Data, so the header is chosen here.
      if (includeHeader)
      {
        // Create horizantal header of interpolated data
        Headers = new string[1];
        string value = string.Format("{0} ({1})", text_expr, text_range);
        Headers[0] = value;
      }
      else
      {
        Headers = null;
      }
      string comment = string.Format(_Constants.FormatInterpolation, sdim, text_range, text_expr, datasettag, paramidx);
      _ExcelUtil.SetCells(range, Headers, Data, comment, true);
    }

    public void ParticleAction(Excel.Range range, IRennetorModelService rennetorModelService, string datasettag, int position, int velocity, string expr, int number)
    {
      // No reset is needed first, because GetParticle assigns both Data and Headers.
      GetParticle(rennetorModelService, datasettag, position, velocity, expr, number);

      string comment = string.Format(_Constants.FormatParticle, datasettag, expr, position, velocity, number);
      _ExcelUtil.SetCells(range, Headers, Data, comment, true);
    }

    #endregion

    private static object[,] ToCellArray(object value)
    {
      // Lower bounds of 1 match the Value2 arrays that the coordinate loop indexes from 1.
      object[,] cells = (object[,])Array.CreateInstance(typeof(object), new[] { 1, 1 }, new[] { 1, 1 });
      cells[1, 1] = value;
      return cells;
    }

    public void Dispose()
    {
      if (null != _ExcelUtil)
      {
        _ExcelUtil.Dispose();
        // Setting the field to null makes a second Dispose do nothing.
        _ExcelUtil = null;
      }
    }
  }

}
