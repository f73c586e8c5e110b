/*
 * Pulls result data out of the model and stores it as rows of numbers in Data plus column names in
 * Headers, for the caller to read after each Get method. Plain tables are read directly. The other
 * methods create temporary result nodes or tables, evaluate through them, copy the output and
 * remove them again; all but GetInterpolation point an evaluation at a temporary table, run
 * setResult and read that table back. Results live in properties, so calls are not independent: a
 * method that returns early or sets only Data leaves earlier values in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using VelteLix;

namespace Rennetor.LiveLink.Excel.Core
{
  public class ResultsActionCore : IResultsActionCore
  {
    #region Properties

    /// <summary>
    /// Holds rows of values as the model returns them; the setter is protected, so only this class
    /// and its subclasses fill it.
    /// </summary>
    public double[][] Data { get; protected set; }

    public string[] Headers { get; protected set; }

    #endregion

    #region Methods
    public void GetTableData(IRennetorModelService rennetorModelService, string tag)
    {
      // Data and Headers are assigned only when the table has at least one row; with zero rows
      // both keep what they held before, so a caller must clear them first to detect the empty
      // case.
      int nRow = rennetorModelService.Model.result().table(tag).getNRows();
      if (nRow > 0)
      {
        Data = rennetorModelService.Model.result().table(tag).getReal();
        Headers = rennetorModelService.Model.result().table(tag).getColumnHeaders();
      }
    }

    public void GetDerivedData(IRennetorModelService rennetorModelService, string tag)
    {
      // Get dataset and solution tags
      string dsTag = rennetorModelService.Model.result().numerical(tag).getString("data");
      // A derived value bound to no dataset has nothing to evaluate, and Data and Headers are left
      // unchanged.
      if (dsTag == "none")
      {
        return;
      }

      // Try to get solution type
      string solTag;
      string solType;
      // Datasets without a solution property skip this check and are evaluated anyway.
      if (rennetorModelService.Model.result().dataset(dsTag).hasProperty("solution"))
      {
        solTag = rennetorModelService.Model.result().dataset(dsTag).getString("solution");
        solType = rennetorModelService.Model.sol(solTag).getType();
        if (solType == "None")
        {
          // Stop if solution type is none (i.e. unsolved parametric sweep)
          return;
        }
      }

      string tblCache;
      // The node's current table and inner-input settings are saved so the finally block can put
      // the node back as it was.
      tblCache = rennetorModelService.Model.result().numerical(tag).getString("table");
      // The node may lack an innerinput property; null records that there is nothing to restore.
      string innerCache = rennetorModelService.Model.result().numerical(tag).hasProperty("innerinput")
                        ? rennetorModelService.Model.result().numerical(tag).getString("innerinput") : null;

      string tblInternal = "internal_table";
      double[][] numericalValue;
      string[] numericalHeaders;
      try
      {
        // Set inner DOF input to output all inner solutions
        rennetorModelService.Model.result().numerical(tag)
                          .set("innerinput", "all");

        // Create internal table for derived value
        // Removing first lets the internal table be recreated even if an earlier run left one
        // behind.
        rennetorModelService.Model.result().table().remove(tblInternal);
        rennetorModelService.Model.result().table()
                          .create(tblInternal, "Table");

        // Repoint derived value's table to the internal table
        rennetorModelService.Model.result().numerical(tag)
                          .set("table", tblInternal);
        // Evaluates the derived value into internal_table; the output is read back before the
        // finally block deletes that table.
        rennetorModelService.Model.result().numerical(tag).setResult();
        numericalValue = rennetorModelService.Model.result().table(tblInternal).getReal();
        numericalHeaders = rennetorModelService.Model.result().table(tblInternal).getColumnHeaders();
        string expr = rennetorModelService.Model.result().numerical(tag).getString("expr");

        if (numericalHeaders.Length >= 3) // Append header for actual value
        {
          // Example: headers {"a","b","c"} with expr "T" become {"a","b","c (T)"}; only the third
          // column gets the expression.
          numericalHeaders[2] = String.Format("{0} ({1})", numericalHeaders[2], expr);
        }
      }
      finally
      {
        // Repoint derived value table back to the original table
        rennetorModelService.Model.result().numerical(tag)
                          .set("table", tblCache);
        if (innerCache != null)
        {
          // Restored only when a value was saved at the start.
          rennetorModelService.Model.result().numerical(tag).set("innerinput", innerCache);
        }

        // Runs on success and on failure, so a failed evaluation leaves no internal_table behind,
        // while the exception still reaches the caller.
        rennetorModelService.Model.result().table().remove(tblInternal);
      }
      // Assigned only after the node is restored; after an exception Data and Headers keep their
      // earlier values.
      Data = numericalValue;
      Headers = numericalHeaders;
    }

    /// <summary>
    /// Evaluates expr at the points selected by idxp1 in the given dataset through a temporary
    /// EvalPoint node, then stores the resulting table.
    /// </summary>
    public void GetEvalPoint(IRennetorModelService rennetorModelService, string expr, string dataset, int[] idxp1)
    {
      string tagEvalPoint1 = "internal_evalpoint";
      // Removes any node left under this tag by an earlier call, so the node is created fresh.
      rennetorModelService.Model.result().numerical().remove(tagEvalPoint1);
      NumericalFeature numfeature;
      numfeature = rennetorModelService.Model.result().numerical().create(tagEvalPoint1, "EvalPoint");
      numfeature.set("expr", expr);
      numfeature.set("data", dataset);
      numfeature.selection().set(idxp1);
      string tagCache;
      // The table the new node points to is saved and put back before the node is removed.
      tagCache = rennetorModelService.Model.result().numerical(tagEvalPoint1).getString("table");
      // Create internal table
      string tblInternal = "internal_table";
      rennetorModelService.Model.result().table().remove(tblInternal);
      rennetorModelService.Model.result().table()
                        .create(tblInternal, "Table");
      // Repoint evalulation point node to the internal table
      rennetorModelService.Model.result().numerical(tagEvalPoint1)
                        .set("table", tblInternal);
      // There is no try/finally here; if evaluation throws, the temporary node and table stay in
      // the model until the removals at the start of the next call.
      rennetorModelService.Model.result().numerical(tagEvalPoint1).setResult();
      double[][] evalPointValue = rennetorModelService.Model.result().table(tblInternal).getReal();
      string[] evalPointHeaders = rennetorModelService.Model.result().table(tblInternal).getColumnHeaders();
      // Repoint EvalPoint1's table back to the original table
      rennetorModelService.Model.result().numerical(tagEvalPoint1)
                        .set("table", tagCache);
      rennetorModelService.Model.result().table().remove(tblInternal);
      rennetorModelService.Model.result().numerical().remove(tagEvalPoint1); // Remove node

      Data = evalPointValue;
      Headers = evalPointHeaders;
    }

    /// <summary>
    /// coord holds one array per space dimension, each listing every point's value in that
    /// dimension. Only Data is set here; Headers is left to the caller.
    /// </summary>
    public void GetInterpolation(double[][] coord, IRennetorModelService rennetorModelService, string datasettag, string text_expr, int paramidx)
    {
      // Create temp interpolation feature and interpolate the data for Excel
      rennetorModelService.Model.result().numerical().remove("internal_interp");
      NumericalFeature fInterp = rennetorModelService.Model.result().numerical().create("internal_interp", "Interp");
      fInterp.setInterpolationCoordinates(coord);
      fInterp.set("data", datasettag);
      fInterp.set("expr", text_expr);
      fInterp.set("coorderr", "off");
      fInterp.selection().all();
      ParamSweepInfo paramSweepInfo1 = new ParamSweepInfo(rennetorModelService);
      paramSweepInfo1.GetSweepInfo(datasettag);
      string[] solutions = paramSweepInfo1.Sol;

      // outersolnum is set only when the dataset has more than one solution and paramidx is
      // positive; otherwise the feature keeps its own setting.
      if (solutions.Length > 1 && paramidx > 0)
      {
        fInterp.set("outersolnum", paramidx);
      }

      double[][] interpData = fInterp.getData(0);
      rennetorModelService.Model.result().numerical().remove("internal_interp");
      IDataFormatter dataFormatter = new DataFormatter();
      // Rows and columns of the getData(0) output are swapped before it is stored.
      interpData = dataFormatter.transpose(interpData);
      Data = interpData;
    }

    /// <summary>
    /// Builds one table of particle values: a time column, a 1-based particle number, then
    /// optionally the position components, the velocity components and one extra expression.
    /// position and velocity act as 0/1 flags, both in the tests and as multipliers in the column
    /// count.
    /// </summary>
    public void GetParticle(IRennetorModelService rennetorModelService, string datasettag, int position, int velocity, string expr, int number)
    {
      // Create temporary particle node
      string parname = rennetorModelService.Model.result().numerical().uniquetag("par");
      rennetorModelService.Model.result().numerical().create(parname, "Particle");

      // Create temporary table for particle node
      string tblname = rennetorModelService.Model.result().table().uniquetag("tbl");
      rennetorModelService.Model.result().table().create(tblname, "Table");

      // The length of posdof sets how many position and velocity components are read.
      string[] posdof = (string[])rennetorModelService.Model.result().dataset(datasettag).getStringArray("posdof");
      string[] posdofname = new string[] { "x", "y", "z" };
      string[] veloDof = new string[] { "u", "v", "w" };
      int ndof = posdof.Length;
      int t = 0; // number of time step
      int n = 0; // number of particle

      // Set particle evaluation points
      rennetorModelService.Model.result().numerical(parname)
                        .set("evaluate", "number");
      rennetorModelService.Model.result().numerical(parname)
                        .set("number", number);

      double[][][] posvalue = null;
      if (position == 1)
      {
        posvalue = new double[ndof][][];
        for (int i = 0; i < ndof; i++)
        {
          // Set particle expression
          rennetorModelService.Model.result().numerical(parname)
                            .set("expr", posdof[i]);
          rennetorModelService.Model.result().numerical(parname)
                            .set("table", tblname);
          rennetorModelService.Model.result().numerical(parname).setResult();
          double[][] pos = rennetorModelService.Model.result().table(tblname).getReal();
          // Each evaluated table has one row per time step, the time in column 0 and one column
          // per particle; t and n come from whichever expression was evaluated last.
          t = pos.Length;
          n = pos[0].Length - 1;
          posvalue[i] = pos;
          // Clear the table data to reset the table
          rennetorModelService.Model.result().table(tblname).clearTableData();
        }
      }
      double[][][] veloValue = null;
      if (velocity == 1)
      {
        veloValue = new double[ndof][][];
        for (int i = 0; i < ndof; i++)
        {
          // Set particle expression
          rennetorModelService.Model.result().numerical(parname)
                            .set("expr", posdof[i] + "t");
          rennetorModelService.Model.result().numerical(parname)
                            .set("table", tblname);
          rennetorModelService.Model.result().numerical(parname).setResult();
          double[][] velo = rennetorModelService.Model.result().table(tblname).getReal();
          t = velo.Length;
          n = velo[0].Length - 1;
          veloValue[i] = velo;
          // Clear the table data to reset the table
          rennetorModelService.Model.result().table(tblname).clearTableData();
        }
      }
      double[][] others = null;
      if (expr.Length > 0)
      {
        rennetorModelService.Model.result().numerical(parname)
                          .set("expr", expr);
        rennetorModelService.Model.result().numerical(parname)
                          .set("table", tblname);
        rennetorModelService.Model.result().numerical(parname).setResult();
        others = rennetorModelService.Model.result().table(tblname).getReal();
        t = others.Length;
        n = others[0].Length - 1;
        // Clear the table data to reset the table
        rennetorModelService.Model.result().table(tblname).clearTableData();
      }

      // If no position, velocity or expression is requested, t and n stay 0 and the result is an
      // empty table.
      int nrows = t * n;
      // Example: ndof 3 with position 1, velocity 1 and an expression gives 3 + 3 + 1 + 2 = 9
      // columns.
      int ncols = ndof * position + ndof * velocity + (expr.Length > 0 ? 1 : 0) + 2;
      double[][] value = new double[nrows][];
      // Construct table
      for (int i = 0; i < t; i++)
      {
        for (int j = 0; j < n; j++)
        {
          double[] inner = new double[ncols];
          inner[1] = j + 1;
          int idx = 2;
          if (position == 1)
          {
            // Column 0 takes the time of row i; each requested source sets it again from its own
            // column 0, so the last one wins.
            inner[0] = posvalue[0][i][0];
            for (int k = 0; k < ndof; k++)
            {
              inner[idx + k] = posvalue[k][i][j + 1];
            }
            idx += ndof;
          }
          if (velocity == 1)
          {
            inner[0] = veloValue[0][i][0];
            for (int k = 0; k < ndof; k++)
            {
              inner[idx + k] = veloValue[k][i][j + 1];
            }
            idx += ndof;
          }
          if (expr.Length > 0)
          {
            inner[0] = others[i][0];
            inner[idx] = others[i][j + 1];
          }
          // Rows are grouped by particle, with all time steps of one particle before the next: for
          // t = 4, particle j = 1 at time step i = 0 lands in row 0 + 1 * 4 = 4.
          value[i + j * t] = inner;
        }
      }

      List<string> headers = new List<string>();
      headers.Add("time");
      headers.Add("Particle");
      if (position == 1)
      {
        for (int k = 0; k < ndof; k++)
        {
          // The axis names are the first ndof of x, y, z, paired in order with the posdof
          // components.
          headers.Add(posdofname[k]);
        }
      }
      if (velocity == 1)
      {
        for (int k = 0; k < ndof; k++)
        {
          headers.Add(veloDof[k]);
        }
      }
      if (expr.Length > 0)
      {
        headers.Add(expr);
      }

      Data = value;
      Headers = headers.ToArray();

      // The temporary node and table are removed only when everything above has succeeded.
      rennetorModelService.Model.result().numerical().remove(parname);
      rennetorModelService.Model.result().table().remove(tblname);
    }

    #endregion

  }

}
