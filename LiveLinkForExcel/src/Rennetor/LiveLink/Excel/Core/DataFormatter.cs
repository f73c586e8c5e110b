using System;
using System.Linq;
using System.Text.RegularExpressions;

using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
  public class DataFormatter : IDataFormatter
  {
    /// <summary>
    /// Flips an 2d array of doubles
    /// </summary>
    /// <param name="array">An array of doubles of size [n][m]</param>
    /// <returns>An arry[m][n]</returns>
    public double[,] transpose(double[,] array)
    {
      // Example: a 2x3 input gives a 3x2 result, with input[1,2] landing at result[2,1].
      double[,] newArray = new double[array.GetLength(1), array.GetLength(0)];
      for (int i = 0; i < array.GetLength(0); i++)
      {
        for (int j = 0; j < array.GetLength(1); j++)
        {
          newArray[j, i] = array[i, j];
        }
      }
      return newArray;
    }

    /// <summary>
    /// Flips an 2d array of doubles
    /// </summary>
    /// <param name="array">An array of doubles of size [n][m]</param>
    /// <returns>An arry[m][n]</returns>
    public double[][] transpose(double[][] array)
    {
      // The result's row count comes from array[0], so an empty outer array throws. Rows shorter
      // than the first throw IndexOutOfRangeException, and extra elements in longer rows are
      // ignored.
      double[][] newArray = new double[array[0].Length][];
      for (int i = 0; i < array[0].Length; i++)
      {
        newArray[i] = new double[array.Length];
        for (int j = 0; j < array.Length; j++)
        {
          newArray[i][j] = array[j][i];
        }
      }
      return newArray;
    }

    /// <summary>
    /// For MATLAB
    /// Converts java.util.Vector array to regular array.
    /// </summary>
    /// <param name="val"> An int[][] to convert from.</param>
    /// <return> int[][] </return>
    public int[,] ja2a(int[][] val)
    {
      int ni = val.Length;
      // The width is taken from the first row, so an empty outer array throws. Shorter later rows
      // throw IndexOutOfRangeException, and longer ones are cut to that width.
      int nj = val[0].Length;
      int[,] newval = new int[ni, nj];
      for (int i = 0; i < ni; i++)
      {
        for (int j = 0; j < nj; j++)
        {
          newval[i, j] = val[i][j];
        }
      }
      return newval;
    }

    /// <summary>
    /// For MATLAB
    /// Converts java.util.Vector array to regular array.
    /// </summary>
    /// <param name="val"> An String[][] to convert from.</param>
    /// <return> String[][] </return>
    public string[,] ja2a(string[][] val)
    {
      int ni = val.Length;
      // Same shape rule as the int overload: the first row fixes the width.
      int nj = val[0].Length;
      string[,] newval = new string[ni, nj];
      for (int i = 0; i < ni; i++)
      {
        for (int j = 0; j < nj; j++)
        {
          newval[i, j] = val[i][j];
        }
      }
      return newval;
    }

    /// <summary>
    /// For MATLAB
    /// Converts java.util.Vector array to regular array.
    /// </summary>
    /// <param name="val"> A double[][] to convert from.</param>
    /// <return> double[][] </return>
    public double[,] ja2a(double[][] val)
    {
      int ni = val.Length;
      // Same shape rule as the int overload: the first row fixes the width.
      int nj = val[0].Length;
      double[,] newval = new double[ni, nj];
      for (int i = 0; i < ni; i++)
      {
        for (int j = 0; j < nj; j++)
        {
          newval[i, j] = val[i][j];
        }
      }
      return newval;
    }

    /// <summary>
    /// For MATLAB
    /// Converts regular array to java.util.Vector array.
    /// </summary>
    /// <param name="val">
    /// A double[][] to convert from.
    /// </param>
    /// <returns>
    /// double[][]
    /// </returns>
    public double[][] a2ja(double[,] val)
    {
      int ni = val.GetLength(0);
      int nj = val.GetLength(1);
      // Each row is a fresh array, so the jagged result shares no storage with the input.
      double[][] newval = new double[ni][];
      for (int i = 0; i < ni; i++)
      {
        newval[i] = new double[nj];
        for (int j = 0; j < nj; j++)
        {
          newval[i][j] = val[i, j];
        }
      }
      return newval;
    }

    /// <summary>
    /// For MATLAB
    /// Converts java.util.Vector array to regular array.
    /// </summary>
    /// <param name="val">
    /// A double[][][] to convert from.
    /// </param>
    /// <returns>
    /// A double[,,]
    /// </returns>
    public double[,,] ja2a(double[][][] val)
    {
      int ni = val.Length;
      int nj = val[0].Length;
      // All three extents are read through the first element. Example: 2 outer items, each holding
      // 3 rows of 4, give [2,3,4]. A ragged or empty input throws.
      int nk = val[0][0].Length;
      double[,,] newval = new double[ni, nj, nk];
      for (int i = 0; i < ni; i++)
      {
        for (int j = 0; j < nj; j++)
        {
          for (int k = 0; k < nk; k++)
          {
            newval[i, j, k] = val[i][j][k];
          }
        }
      }
      return newval;
    }

    /// <summary>
    /// Returns an empty string if the argument is null, otherwise
    /// the input is returned.
    /// </summary>
    /// <param name="str">
    /// The input value of type string.
    /// </param>
    /// <returns>
    /// An empty string if the input value is equal to null.
    /// Otherwise the input value is returned.
    /// </returns>
    public string StringNull(string str)
    {
      // Null and empty both map to "", so callers cannot tell them apart.
      if (string.IsNullOrEmpty(str))
      {
        return "";
      }

      return str;
    }

    /// <summary>
    /// Only double and string are converted. Any other type, including int or float, yields "". A
    /// double is formatted with the current culture, so its decimal separator depends on it.
    /// </summary>
    public string ObjectToString(object o)
    {
      if (o == null)
      {
        return "";
      }

      if (o is Double)
      {
        return o.ToString();
      }

      if (o is String)
      {
        return (String)o;
      }

      return "";
    }

    public string[] GetValueAndUnit(string expr)
    {
      //  Some basic checks
      if (!expr.Contains('[') ||
          expr.Count(c => c == '[') != 1 ||
          expr.Count(c => c == ']') != 1)
      {
        // Without exactly one '[' and one ']', the whole input comes back as the value with an
        // empty unit.
        return new string[2] { expr, "" };
      }
      // The value must be a plain number, optionally signed and with an exponent, followed only by
      // the bracketed unit. Example: " 2.5e3 [mm] " gives {"2.5e3", "mm"}, while "2*x[m]" comes
      // back unchanged.
      var regex = new Regex(@"^\s*([-+]?[0-9]*\.?[0-9]+(?:[eE][+-]?[0-9]+)?)\s*\[(.*?)\]\s*$");
      var match = regex.Match(expr);
      if (match.Success)
      {
        return new string[] { match.Groups[1].Value, match.Groups[2].Value };
      }
      return new string[] { expr, "" };
    }
  }
}
