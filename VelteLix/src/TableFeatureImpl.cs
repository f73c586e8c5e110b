/*
 * Proxy for a table result feature holding real and, optionally, imaginary numeric data. Reads,
 * writes, row and column edits and file transfers are each a single APIEngine.RunMethod call.
 * Arrays are tagged by combining TYPE_Double or TYPE_String with TYPE_Array1 for flat arrays or
 * TYPE_Array2 for jagged ones, so the engine learns both element type and nesting. Overloads
 * taking imaginary data send the same method name with one extra argument.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class TableFeatureImpl: ResultBaseFeatureImpl, TableFeature {

  internal TableFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region TableFeature interface
  /// <summary>
  /// The new modifier hides the inherited feature(); a call made through a base-typed reference
  /// still reaches the base version, not this one returning TableFeatureList.
  /// </summary>
  public new TableFeatureList feature() { return (TableFeatureList) APIEngine.RunMethod(this, "feature"); }
  public string[] getColumnHeaders() { return (string[]) APIEngine.RunMethod(this, "getColumnHeaders"); }
  /// <summary>
  /// The combined flag TYPE_String | TYPE_Array1 marks a one-dimensional string array.
  /// </summary>
  public void setColumnHeaders(string[] value) { APIEngine.RunMethod(this, "setColumnHeaders", TYPE_String | TYPE_Array1, value); }
  /// <summary>
  /// realData is jagged and tagged TYPE_Array2; headers and data are sent side by side, and their
  /// counts are not compared here.
  /// </summary>
  public void addColumns(string[] headers, double[][] realData) { APIEngine.RunMethod(this, "addColumns", TYPE_String | TYPE_Array1, headers, TYPE_Double | TYPE_Array2, realData); }
  public void addColumns(string[] headers, double[][] realData, double[][] imagData) { APIEngine.RunMethod(this, "addColumns", TYPE_String | TYPE_Array1, headers, TYPE_Double | TYPE_Array2, realData, TYPE_Double | TYPE_Array2, imagData); }
  public void addRow(double[] realData) { APIEngine.RunMethod(this, "addRow", TYPE_Double | TYPE_Array1, realData); }
  /// <summary>
  /// Complex row: real and imaginary parts go as two separate one-dimensional double arrays, real
  /// first.
  /// </summary>
  public void addRow(double[] realData, double[] imagData) { APIEngine.RunMethod(this, "addRow", TYPE_Double | TYPE_Array1, realData, TYPE_Double | TYPE_Array1, imagData); }
  public double[][] getReal() { return (double[][]) APIEngine.RunMethod(this, "getReal"); }
  /// <summary>
  /// A separate remote method from getReal; both cast the reply to double[][], so a non-null reply
  /// of another type throws InvalidCastException.
  /// </summary>
  public double[][] getFilledReal() { return (double[][]) APIEngine.RunMethod(this, "getFilledReal"); }
  public double[][] getImag() { return (double[][]) APIEngine.RunMethod(this, "getImag"); }
  public double[][] getFilledImag() { return (double[][]) APIEngine.RunMethod(this, "getFilledImag"); }
  /// <summary>
  /// The index is sent as an integer with no bounds check on this side.
  /// </summary>
  public double[] getRealRow(int index) { return (double[]) APIEngine.RunMethod(this, "getRealRow", TYPE_Integer, index); }
  public double[] getImagRow(int index) { return (double[]) APIEngine.RunMethod(this, "getImagRow", TYPE_Integer, index); }
  public void clearTableData() { APIEngine.RunMethod(this, "clearTableData"); }
  public void setTableData(double[][] realData) { APIEngine.RunMethod(this, "setTableData", TYPE_Double | TYPE_Array2, realData); }
  public void setTableData(double[][] realData, double[][] imagData) { APIEngine.RunMethod(this, "setTableData", TYPE_Double | TYPE_Array2, realData, TYPE_Double | TYPE_Array2, imagData); }
  /// <summary>
  /// Returns text cells rather than numbers; fullPrecision is passed through as a boolean flag.
  /// </summary>
  public string[][] getTableData(bool fullPrecision) { return (string[][]) APIEngine.RunMethod(this, "getTableData", TYPE_Boolean, fullPrecision); }
  public string[] getTableRow(int index, bool fullPrecision) { return (string[]) APIEngine.RunMethod(this, "getTableRow", TYPE_Integer, index, TYPE_Boolean, fullPrecision); }
  /// <summary>
  /// Unboxed as int, so a null or non-int reply throws.
  /// </summary>
  public int getNRows() { return (int) APIEngine.RunMethod(this, "getNRows"); }
  public bool isComplex() { return (bool) APIEngine.RunMethod(this, "isComplex"); }
  public void removeRow(int index) { APIEngine.RunMethod(this, "removeRow", TYPE_Integer, index); }
  public void removeColumn(int index) { APIEngine.RunMethod(this, "removeColumn", TYPE_Integer, index); }
  public void save(string filename) { APIEngine.RunMethod(this, "save", TYPE_String, filename); }
  /// <summary>
  /// Same remote save as the one-argument overload, with the precision flag appended as a boolean.
  /// </summary>
  public void save(string filename, bool fullPrecision) { APIEngine.RunMethod(this, "save", TYPE_String, filename, TYPE_Boolean, fullPrecision); }
  public void importData(string filename) { APIEngine.RunMethod(this, "importData", TYPE_String, filename); }
  public void loadFile(string path) { APIEngine.RunMethod(this, "loadFile", TYPE_String, path); }
  /// <summary>
  /// Sheet and range follow the path, all sent as plain strings in this order.
  /// </summary>
  public void loadFile(string path, string sheet, string range) { APIEngine.RunMethod(this, "loadFile", TYPE_String, path, TYPE_String, sheet, TYPE_String, range); }
  public void saveFile(string path) { APIEngine.RunMethod(this, "saveFile", TYPE_String, path); }
  /// <summary>
  /// Five arguments in fixed order: path, sheet, range, then includeHeaders and overwrite; swapping
  /// the two booleans would still compile but change the request.
  /// </summary>
  public void saveFile(string path, string sheet, string range, bool includeHeaders, bool overwrite) { APIEngine.RunMethod(this, "saveFile", TYPE_String, path, TYPE_String, sheet, TYPE_String, range, TYPE_Boolean, includeHeaders, TYPE_Boolean, overwrite); }
  #endregion TableFeature interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
