/*
 * Reads and writes worksheet cells of an Excel workbook through COM automation, behind an API that
 * returns OK or ERROR and keeps the last error as a text code. A caller opens a file with
 * openwrite or openread, picks a sheet with setsheet, then sets a start cell or block with
 * setcell. Each open either attaches to a workbook already open in a running Excel or starts its
 * own Excel. Writers put tab-separated strings, numbers or column-major arrays at the current row
 * and move it down. Readers count rows and columns and return one tab-separated row per getrow
 * call until an end marker. The block from setcell caps the columns and counts down the rows left,
 * for readers and writers alike, and close saves only when this object owns the Excel instance and
 * then releases the COM references it holds.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using ExcelApp = Microsoft.Office.Interop.Excel.Application;
using Excel = Microsoft.Office.Interop.Excel;
using System.Text; 



namespace galtedor
{
    /// <summary>
    /// Holds one workbook, sheet and cell cursor at a time; an open call replaces the previous
    /// file's fields without closing them, so close must come between files.
    /// </summary>
    public class ExcelComm: IDisposable
    {
        /// <summary>
        /// Status codes returned by the public methods; they share the numbers 0 and 1 with the
        /// _State values below but form a separate set.
        /// </summary>
        public const int OK = 0;
        public const int ERROR = 1;
        /// <summary>
        /// Values of _State: CLOSED after construction, ClearState or close; WRITE after a
        /// successful openwrite; READ after openread. Writers need WRITE, the counters and getrow
        /// need READ, and setsheet and setcell accept either.
        /// </summary>
        public const int CLOSED = 0;
        public const int WRITE = 1;
        public const int READ = 2;

        /// <summary>
        /// When false, each writer first checks its target cells with IsClear and refuses to write
        /// over non-empty ones.
        /// </summary>
        private bool _Overwrite;
        private int _State;
        /// <summary>
        /// True when this object owns the Excel instance, because StartExcel created it or the
        /// moniker binding launched it; only then does close save and CloseExcel quit and release.
        /// </summary>
        private bool _StartedByApi;

        /// <summary>
        /// Set when openwrite added a workbook because the file was missing; close then uses SaveAs
        /// with _Filename instead of Save.
        /// </summary>
        private bool _NewFile;

        /// <summary>
        /// The path as given, with ".xlsx" appended by the open methods when a file of that name
        /// plus ".xlsx" exists, even if the bare name exists too.
        /// </summary>
        private string _Filename;

        /// <summary>
        /// 1-based position of the current cell for the Cells indexer; setcell sets both, and each
        /// row write or getrow moves _RowNum down.
        /// </summary>
        private int _ColNum;
        private int _RowNum;

        /// <summary>
        /// Counts found by getnumrows and getnumcols; setcell zeroes them, getnumcols counts on
        /// from the current _NumCols, and getrow uses _NumCols when asked for 0 columns.
        /// </summary>
        private int _NumRows;
        private int _NumCols;

        /// <summary>
        /// COM objects held between calls; _Application stays null when attached to a workbook in
        /// an Excel the binding did not start.
        /// </summary>
        private ExcelApp _Application;
        private Excel.Workbook _Workbook;
        private Excel.Worksheet _Worksheet;

        /// <summary>
        /// Text error code read through getLastError; ClearState empties it at each open.
        /// </summary>
        private string _LastError;

        /// <summary>
        /// Set once CheckExcelInstalled finds any install path, and never cleared afterwards.
        /// </summary>
        private bool hasresolved;

        /// <summary>
        /// Width of the block given to setcell, or null for no limit; the row writers and array
        /// writers clamp their column counts to it.
        /// </summary>
        private int? _RangeNumberOfColumns = 0;

        /// <summary>
        /// Rows still allowed in the block, or null for no limit; each row writer and getrow
        /// decrements it. Because both limits start at 0, until setcell runs the row writers write
        /// nothing and getrow returns EOT.
        /// </summary>
        private int? _RangeNumberOfRows = 0;

        /// <summary>
        /// One-character end marker that getrow returns once the block's rows are used up or, with
        /// no block, at the first blank row.
        /// </summary>
        private readonly string EOT = string.Empty + ((char)4);      

        public ExcelComm()
        {
            hasresolved = false;
        }

        /// <summary>
        /// Quits and releases the application if one is still held; after close it is already null,
        /// so nothing happens.
        /// </summary>
        public void Dispose()
        {
            if (_Application != null)
            {
                _Application.Quit();
                releaseObject(_Application);
                _Application = null;
            }
        }        


        /// <summary>
        /// Reads one registry value as text: DWORD values become their decimal string, string
        /// values are returned unchanged, and other kinds give null. A missing value makes
        /// GetValueKind throw, which reaches GetRegistryValue's catch and yields null.
        /// </summary>
        private string ProcessKey(RegistryKey key, string name)
        {
            if (key == null)
                return null;

            var obj = key.GetValue(name, "");
            var valKind = key.GetValueKind(name);

            switch (valKind)
            {
                case RegistryValueKind.DWord:
                    return ((int)obj).ToString();
                case RegistryValueKind.String:
                    string value = obj as string;
                    return value;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Opens the subkey of a path whose text begins with a hive name and reads one value; the
        /// name "Default" selects the key's unnamed default value. Any failure, including an
        /// unknown hive or a missing key, returns null.
        /// </summary>
        private string GetRegistryValue(string location, string name)
        {
            if(name == "Default") name = "";

            try
            {
                if (location.StartsWith("HKEY_LOCAL_MACHINE"))
                {
                    // Substring(19) drops "HKEY_LOCAL_MACHINE" (18 characters) and the backslash
                    // after it, leaving the subkey path for OpenSubKey.
                    using (var key = Registry.LocalMachine.OpenSubKey(location.Substring(19)))
                    {
                        var value = ProcessKey(key, name);

                        return value;
                    }
                }
                else if (location.StartsWith("HKEY_CURRENT_USER"))
                {
                    // This hive name has 17 characters, so 18 drops the name and its backslash,
                    // e.g. "HKEY_CURRENT_USER\Software\X" gives "Software\X".
                    using (var key = Registry.CurrentUser.OpenSubKey(location.Substring(18)))
                    {
                        var value = ProcessKey(key, name);

                        return value;
                    }
                }
                else if (location.StartsWith("HKEY_CLASSES_ROOT"))
                {
                    using (var key = Registry.ClassesRoot.OpenSubKey(location.Substring(18)))
                    {
                        var value = ProcessKey(key, name);

                        return value;
                    }
                }
                else
                {
                    // Caught just below, so an unknown hive also ends in null.
                    throw new Exception("Unknown registry type");
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Probes the InstallRoot "Path" value for each listed Office version, in both the
        /// Wow6432Node and native views, and for 16.0 under the click-to-run registry. It only logs
        /// what it finds, and it sets hasresolved when at least one path exists.
        /// </summary>
        private void CheckExcelInstalled()
        {
            string val07_1 = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Office\12.0\Excel\InstallRoot", "Path");
            string val07_2 = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Office\12.0\Excel\InstallRoot", "Path");

            if (val07_1 != null || val07_2 != null)
            {
                Debug.WriteLine("Excel 2007 (12.0) found");
            }

            string val10_1 = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Office\14.0\Excel\InstallRoot", "Path");
            string val10_2 = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Office\14.0\Excel\InstallRoot", "Path");

            if (val10_1 != null || val10_2 != null)
            {
                Debug.WriteLine("Excel 2010 (14.0) found");
            }

            string val13_1 = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Office\15.0\Excel\InstallRoot", "Path");
            string val13_2 = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Office\15.0\Excel\InstallRoot", "Path");

            if (val13_1 != null || val13_2 != null)
            {
                Debug.WriteLine("Excel 2013 (15.0) found");
            }

            // Excel 2016            
            string val16_1 = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Wow6432Node\Microsoft\Office\16.0\Excel\InstallRoot", "Path");
            string val16_2 = GetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Office\ClickToRun\REGISTRY\MACHINE\Software\Microsoft\Office\16.0\Excel\InstallRoot", "Path");

            if (val16_1 != null || val16_2 != null)
            {
                Debug.WriteLine("Excel 2016 (16.0) found");
            }
            
            // With none of the eight lookups found, hasresolved keeps its prior value, because
            // this method never sets it to false.
            if (val07_1 == null && val07_2 == null &&
                val10_1 == null && val10_2 == null &&
                val13_1 == null && val13_2 == null &&
                val16_1 == null && val16_2 == null)
            {
                Debug.WriteLine("Excel is not installed - can not resolve");
                return;
            }

            hasresolved = true;
        }


        /// <summary>
        /// True when the Excel version string starts with "12.", e.g. "12.0"; "16.0" gives false.
        /// CheckAlreadyOpenedFile uses it to skip the protected-view lookup.
        /// </summary>
        public bool IsExcel2007(ExcelApp application)
        {
            var appVer = (string)application.Version;
            return appVer.StartsWith("12.");
        }

        /// <summary>
        /// Reruns the registry probe on each call; "version" gives 1 once any install was found,
        /// and every other feature name gives 0.
        /// </summary>
        public int queryFeatureVersion(string featureName)
        {
            CheckExcelInstalled();

            if (featureName == "version")
            {
                return hasresolved ? 1 : 0;
            }

            return 0;
        }

        // queryFeatureType
        public string queryFeatureType(string featureName)
        {
            // Fixed descriptive strings; any other feature name returns an empty string.
            switch (featureName)
            {
                case "name":
                    return "LiveLink for Excel";

                case "appl":
                    return "Excel";

                case "loadextensions":
                    return "Excel file:xlsx";

                case "saveextensions":
                    return "Excel file:xlsx";
            }
            return "";
        }


        // === non-DLL interface code ===
        private void ClearState()
        {
            // Only the status and the error text are reset; cursor, limits and COM references keep
            // their values until setsheet, setcell or close change them.
            _State = CLOSED;
            _LastError = string.Empty;
        }

        private void StartExcel()
        {
            // If the COM server isn't available, this will throw an exception.
            Guid clsid = new Guid("00024500-0000-0000-C000-000000000046");
            // Throws when the class is not registered, and neither openwrite nor openread catches
            // it around this call.
            _Application = (ExcelApp)Activator.CreateInstance(Type.GetTypeFromCLSID(clsid));

            // Suppresses Excel prompts, such as the confirmation when SaveAs would replace a file,
            // so automation calls do not wait on a dialog.
            _Application.DisplayAlerts = false;

            // Marks ownership so that close saves and CloseExcel quits this instance.
            _StartedByApi = true;
        }

        /// <summary>
        /// Closes the workbook without saving, because close has already saved it, and quits only
        /// an owned Excel, releasing sheet, workbook and application. For an Excel the user runs,
        /// only this object's references are dropped.
        /// </summary>
        private void CloseExcel()
        {
            if (_StartedByApi)
            {
                if (_Workbook != null) _Workbook.Close(false, Missing.Value, Missing.Value);                
                if (_Application != null) _Application.Quit();

                releaseObject(_Worksheet);
                releaseObject(_Workbook);
                releaseObject(_Application);
            }

            _Worksheet = null;
            _Workbook = null;
            _Application = null;

            // Two collect-and-wait passes let the wrappers of COM objects that are no longer
            // referenced, such as loop temporaries, be finalized, so their hold on Excel is
            // released.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Forces the runtime wrapper's reference count to zero so that Excel can shut down.
        /// Non-COM values, such as a boxed cell number, are skipped, and errors are only logged.
        /// </summary>
        private static void releaseObject(object obj)
        {            
            try
            {
                if (obj != null && Marshal.IsComObject(obj))
                {
                    Marshal.FinalReleaseComObject(obj);
                }
                // Clears only the parameter copy; callers set their own fields to null.
                obj = null;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(string.Format("Exception occured while releasing object {0}", ex));
                obj = null;
            }
        }

        /////////////////////////////////////////////////

        public string getLastError()
        {
            // Never returns null; a non-empty code is also written to the debug output.
            if(_LastError == null) _LastError = "";            
            
            Debug.WriteLineIf(_LastError != "", string.Format("getLastError: {0}", _LastError));
            
            return _LastError;
        }

        /// <summary>
        /// Tests writing by creating a randomly named file in the target's directory, opened with
        /// DeleteOnClose so it is removed when disposed. Any exception, such as an invalid path or
        /// denied access, gives false, and a path with no parent directory is not tested and gives
        /// true.
        /// </summary>
        public bool HasWriteAccessToDirectory(string filePath)
        {
            try
            {
                FileInfo file = new FileInfo(filePath);

                DirectoryInfo directory = file.Directory;

                if (directory != null)
                {
                    // Create temporary file
                    string randomName = Path.GetRandomFileName();
                    using (File.Create(Path.Combine(directory.FullName, randomName), 1, FileOptions.DeleteOnClose))
                    {
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens for writing in one of three ways: attach to a workbook already open elsewhere,
        /// open the existing file in a new Excel, or add a new workbook that close saves as
        /// _Filename. Success sets WRITE; a failure returns ERROR with the code in _LastError and
        /// leaves the state CLOSED.
        /// </summary>
        public int openwrite(string filename, bool overwrite)
        {            
            _Filename  = filename;
            _Overwrite = overwrite;

            Debug.WriteLine(string.Format("openwrite: {0}. {1}", _Filename, overwrite));

            ClearState();

            if (_Filename.Trim().Length == 0)
            {
                _LastError = "Illegal_filename";
                return ERROR;
            }
            // "report" becomes "report.xlsx" only if "report.xlsx" exists; otherwise the name
            // stays bare, and a new file's SaveAs receives it as given.
            if (File.Exists(string.Format("{0}.xlsx", _Filename)))
                _Filename += ".xlsx";

            // Checked before any Excel is started, so an unwritable folder fails without launching
            // a process.
            if (!HasWriteAccessToDirectory(_Filename))
            {
                _LastError = "Error_while_writing_Excel_file";
                Debug.WriteLine(string.Format("Error: {0}", _LastError));
                return ERROR;
            }

            // test if workbook is already open            
            Excel.Workbook opendedWorkbook = CheckAlreadyOpenedFile(_Filename);
            if (opendedWorkbook != null)
            {
                _Workbook = opendedWorkbook;
                _NewFile = false;
            }
            else
            {
                StartExcel();
                // The Workbooks collection is a COM object of its own and is released in finally
                // once the workbook is obtained.
                Excel.Workbooks workbooks = null;
                if (File.Exists(_Filename))
                {
                    try
                    {
                        workbooks = _Application.Workbooks;
                        // With every optional argument omitted, the file opens editable unless
                        // Excel itself opens it read-only, which the ReadOnly check below then
                        // rejects.
                        _Workbook = workbooks.Open(_Filename
                                                   ,
                                                   Missing.Value // UpdateLinks
                                                   ,
                                                   Missing.Value // ReadOnly
                                                   ,
                                                   Missing.Value // Format
                                                   ,
                                                   Missing.Value // Password
                                                   ,
                                                   Missing.Value // WriteResPassword
                                                   ,
                                                   Missing.Value // IgnoreReadOnlyRecommended
                                                   ,
                                                   Missing.Value // Origin
                                                   ,
                                                   Missing.Value // Delimiter
                                                   ,
                                                   Missing.Value // Editable
                                                   ,
                                                   Missing.Value // Notify
                                                   ,
                                                   Missing.Value // Converter
                                                   ,
                                                   Missing.Value // AddToMru
                                                   ,
                                                   Missing.Value // Local
                                                   ,
                                                   Missing.Value // CorruptLoad
                            );
                        _NewFile = false;
                    }
                    catch (Exception)
                    {
                        _LastError = "Unable_to_open_file_for_reading";
                        Debug.WriteLine(string.Format("Error: {0}", _LastError));
                        return ERROR;
                    }
                    finally
                    {
                        releaseObject(workbooks);
                    }
                }
                else
                {
                    try
                    {
                        workbooks = _Application.Workbooks;
                        // An omitted template adds a default blank workbook; nothing is written to
                        // disk until close calls SaveAs.
                        _Workbook = workbooks.Add(Missing.Value);
                        _NewFile = true;
                    }
                    finally
                    {
                        releaseObject(workbooks);
                    }
                }
            }

            // Applies both to attached and to freshly opened workbooks, whatever made them
            // read-only.
            if (_Workbook.ReadOnly)
            {
                _LastError = "Error_while_writing_Excel_file";
                Debug.WriteLine(string.Format("Error: {0}", _LastError));
                return ERROR;
            }

            _State = WRITE;

            return OK;
        }

        /// <summary>
        /// Opens read-only and sets READ; nothing is saved, since close saves only in the WRITE
        /// state. If the workbook is already open, that open copy is read, including any unsaved
        /// edits in it.
        /// </summary>
        public int openread(string filename)
        {
            _Filename = filename;

            Debug.WriteLine(string.Format("openread: {0}", _Filename));

            ClearState();

            if (_Filename.Trim().Length == 0)
            {
                _LastError = "Illegal_filename";
                return ERROR;
            }
            // As in openwrite, ".xlsx" is appended only when that file exists.
            if (File.Exists(string.Format("{0}.xlsx", _Filename)))
                _Filename += ".xlsx";

            // A missing file fails before Excel is started.
            if (!File.Exists(_Filename))
            {
                _LastError = "Unable_to_open_file_for_reading";
                Debug.WriteLine(string.Format("Error: {0}", _LastError));
                return ERROR;
            }

            Excel.Workbook opendedWorkbook = CheckAlreadyOpenedFile(_Filename);
            if (opendedWorkbook != null)
            {
                _Workbook = opendedWorkbook;
            }
            else
            {
                StartExcel();
                Excel.Workbooks workbooks = null;
                try
                {
                    workbooks = _Application.Workbooks;
                    // Only UpdateLinks (omitted) and ReadOnly are passed; the remaining arguments
                    // take Excel's defaults.
                    _Workbook = workbooks.Open(_Filename
                                               ,
                                               Missing.Value // UpdateLinks
                                               ,
                                               true // ReadOnly
                        );
                }
                catch (Exception)
                {
                    _LastError = "Unable_to_open_file_for_reading";
                    Debug.WriteLine(string.Format("Error: {0}", _LastError));
                    return ERROR;
                }
                finally
                {
                    releaseObject(workbooks);
                }
            }
            // Set on both paths, so a later close would never choose SaveAs; close skips saving in
            // the READ state anyway.
            _NewFile = false;

            _State = READ;

            return OK;
        }

        /// <summary>
        /// Selects the sheet by name, in any case; an empty name keeps the active sheet. Writing to
        /// a sheet that does not exist adds it after the last sheet; reading needs it.
        /// </summary>
        public int setsheet(string sheet)
        {
            Debug.WriteLine(string.Format("setsheet: {0}", sheet));

            if (_State == CLOSED)
            {
                _LastError = "Internal_error";
                return ERROR;
            }

            // The previous sheet is released before the search, so a failed lookup leaves
            // _Worksheet null and setcell then refuses to run.
            releaseObject(_Worksheet);
            _Worksheet = null;

            Excel.Sheets sheets = null;
            try
            {
                sheets = _Workbook.Worksheets;
                // If no match breaks the loop, last ends as the final sheet, which becomes the
                // anchor for Add's After argument.
                Excel.Worksheet last = null;
                foreach (Excel.Worksheet ws in sheets)
                {
                    last = ws;
                    // A blank name matches the active sheet; otherwise the names compare ignoring
                    // case, so "data" selects "Data".
                    if (sheet.Trim().Length == 0 ? ws == _Workbook.ActiveSheet : string.Equals(ws.Name, sheet, StringComparison.OrdinalIgnoreCase))
                    {
                        _Worksheet = ws;
                        break;
                    }
                }

                if (_Worksheet == null)
                {
                    if (_State != WRITE)
                    {
                        _LastError = "Illegal_sheet";
                        Debug.WriteLine(string.Format("Error: {0}. {1}", _LastError, sheet));
                        return ERROR;
                    }
                    // Only the WRITE state gets here; Add returns the new sheet, which is then
                    // given the requested name.
                    _Worksheet = (Excel.Worksheet)sheets.Add(Missing.Value, last);
                    _Worksheet.Name = sheet;
                }
            }
            finally
            {
                // Releases the Sheets collection; the chosen worksheet keeps its own reference in
                // _Worksheet.
                releaseObject(sheets);
            }

            return OK;
        }

        /// <summary>
        /// A single cell, e.g. "B2", sets where the rows start, with no limit on rows or columns.
        /// A block, e.g. "B2:D5", also limits them to its size (3 columns, 4 rows). An empty range
        /// is "A1".
        /// </summary>
        public int setcell(string range)
        {
            Debug.WriteLine(string.Format("setcell: {0}", range));

            // Needs setsheet first, since the address is resolved on _Worksheet.
            if (_State == CLOSED || _Worksheet == null)
            {
                _LastError = "Internal_error";
                return ERROR;
            }

            Excel.Range cells = null;
            Excel.Range columns = null;
            try
            {
                // Any address Excel accepts works; one that Excel rejects throws and becomes
                // Illegal_range.
                cells = _Worksheet.Range[range.Trim().Length == 0 ? "A1" : range];
                columns = cells.Columns;
                // Row and Column give the top-left cell of the block, e.g. 2 and 2 for "B2:D5".
                _RowNum = cells.Row;
                _ColNum = cells.Column;
                if (cells.Count > 1)
                {
                    _RangeNumberOfColumns = columns.Count;
                    // Rows are the cell count divided by the column count; "B2:D5" gives 12 / 3 =
                    // 4.
                    _RangeNumberOfRows = cells.Count / columns.Count;
                }
                else
                {
                    // A single cell clears both limits, including any left from an earlier block.
                    _RangeNumberOfColumns = null;
                    _RangeNumberOfRows = null;
                }
            }
            catch (Exception)
            {
                _LastError = "Illegal_range";
                Debug.WriteLine(string.Format("Error: {0}. {1}", _LastError, range));
                return ERROR;
            }
            finally
            {
                releaseObject(columns);
                releaseObject(cells);
            }

            // Zeroed so that getnumcols counts from the new start cell.
            _NumRows = 0;
            _NumCols = 0;

            return OK;
        }

        /// <summary>
        /// Ends a read or a write and always closes. A workbook this object opened for writing is
        /// saved first, a new one under the name given to openwrite; a workbook the user had open
        /// is left open and unsaved.
        /// </summary>
        public int close()
        {
            Debug.WriteLine(string.Format("close: {0}", _Filename));

            // A failed save still reaches CloseExcel, so Excel is quit and the state becomes
            // CLOSED even when ERROR is returned.
            int result = OK;
            if (_State == WRITE && _StartedByApi)
            {
                try
                {
                    if (_NewFile)
                        _Workbook.SaveAs(_Filename);
                    else
                        _Workbook.Save();
                }
                catch (Exception)
                {
                    _LastError = "Error_while_writing_Excel_file";
                    Debug.WriteLine(string.Format("Error: {0}", _LastError));
                    result = ERROR;
                }
            }

            CloseExcel();
            _State = CLOSED;

            return result;
        }

        /// <summary>
        /// True when the cell has no value or its value prints as an empty string; otherwise it
        /// records The_cell_is_not_empty. COM errors propagate to the calling writer.
        /// </summary>
        private bool IsClear(int r, int c)
        {
            Excel.Range curCell = null;
            dynamic cellValue = null;

            try
            {
                curCell = _Worksheet.Cells[r, c];
                cellValue = curCell.Value2;                
                // Value2 is null for a blank cell; a cell that holds an empty string passes the
                // second test.
                if (cellValue == null)    // We are here even if it was empty -- not any more on Excel 2007
                    return true;
                else if (string.IsNullOrEmpty((string) cellValue.ToString()))
                    return true;
                else
                {
                    _LastError = "The_cell_is_not_empty";
                    Debug.WriteLine(string.Format("{0}. r={1}. c={2}", _LastError, r, c));
                }
            }
            finally
            {
                // cellValue holds a .NET value for a single cell, so releaseObject skips it and
                // only the Range is released.
                releaseObject(cellValue);
                releaseObject(curCell);
            }

            return false;
        }

        /// <summary>
        /// Writes one string into the current cell and moves down one row; unlike the row writers,
        /// it ignores the block limits from setcell.
        /// </summary>
        public int writechar(string str)
        {         
            if (_State != WRITE)
            {
                _LastError = "Internal_error";
                return ERROR;
            }

            Excel.Range curCell = null;
            try
            {
                if (_Overwrite)
                {
                    curCell = _Worksheet.Cells[_RowNum, _ColNum];
                    curCell.Value2 = str;
                }
                else
                {
                    // On an occupied cell, ERROR is returned and _RowNum stays where it is, so a
                    // retry hits the same cell.
                    if (!IsClear(_RowNum, _ColNum))
                        return ERROR;

                    curCell = _Worksheet.Cells[_RowNum, _ColNum];
                    curCell.Value2 = str;
                }
                _RowNum++;
            }
            finally
            {
                releaseObject(curCell);
            }

            return OK;
        }

        /// <summary>
        /// Splits a tab-separated line into adjacent cells of the current row starting at _ColNum,
        /// e.g. "a\tb\tc" into three cells, and then moves down one row.
        /// </summary>
        public int writechars(string strs)
        {
            int n;
            string[] values;

            if (_State != WRITE)
            {
                _LastError = "Internal_error";
                return ERROR;
            }

            if(_RangeNumberOfRows != null)
            {
                // The post-decrement compares the old count, so a 4-row block lets four calls
                // through (4, 3, 2, 1) and a fifth returns OK without writing. The count is used
                // up even if the write below fails.
                if (_RangeNumberOfRows-- <= 0) return OK;
            }

            values = strs.Split('\t');

            Excel.Range curCell = null;
            try
            {
                n = values.Length;
                // Values beyond the block width are dropped; "a\tb\tc\td" written into a 3-column
                // block writes a, b and c.
                n = ConcatColumnsToRange(n);

                if (_Overwrite)
                {
                    for (var loop = 0; loop < n; loop++)
                    { 
                        curCell = _Worksheet.Cells[_RowNum, _ColNum + loop];
                        curCell.Value2 = values[loop];
                    }
                }
                else
                {
                    // Every target cell is checked before any is written, so a row is written
                    // whole or not at all.
                    bool anyError = false;

                    for (var loop = 0; loop < n; loop++)
                        if (!IsClear(_RowNum, _ColNum + loop))
                            anyError = true;

                    if (!anyError)
                    {
                        for (var loop = 0; loop < n; loop++)
                        {                            
                            curCell = _Worksheet.Cells[_RowNum, (_ColNum + loop)];
                            curCell.Value2 = values[loop];
                        }
                    }
                    else
                    {
                        return ERROR;
                    }
                }
                _RowNum++;
            }
            finally
            {                
                releaseObject(curCell);
            }
            return OK;
        }

        /// <summary>
        /// Clamps a column count to the block width; with a null width, or a request within it, the
        /// count comes back unchanged, e.g. 5 with width 3 gives 3.
        /// </summary>
        private int ConcatColumnsToRange(int n)
        {
            if (_RangeNumberOfColumns != null && n > _RangeNumberOfColumns)
            {
                return (int)_RangeNumberOfColumns;
            }

            return n;
        }

        /// <summary>
        /// The same clamp for rows, used by the array writers, which do not decrement the remaining
        /// row count.
        /// </summary>
        private int ConcatRowsToRange(int r)
        {
            if (_RangeNumberOfRows != null && r > _RangeNumberOfRows)
            {
                return (int)_RangeNumberOfRows;
            }

            return r;
        }

        /// <summary>
        /// Writes the first n numbers of values across the current row, clamped to the block width,
        /// and moves down one row, using up one block row as writechars does. values must hold at
        /// least the clamped n entries.
        /// </summary>
        public int writedoublerow(int n, double[] values)
        {
            if (_State != WRITE)
            {
                _LastError = "Internal_error";
                return ERROR;
            }

            if (_RangeNumberOfRows != null)
            {
                if (_RangeNumberOfRows-- <= 0) return OK;
            }

            n = ConcatColumnsToRange(n);

            Excel.Range curCell = null;
            try
            {
                if (_Overwrite)
                {
                    for (var loop = 0; loop < n; loop++)
                    { 
                        curCell = _Worksheet.Cells[_RowNum, _ColNum + loop];
                        curCell.Value2 = values[loop];
                    }
                }
                else
                {
                    bool anyError = false;

                    for (var loop = 0; loop < n; loop++)
                        if (!IsClear(_RowNum, _ColNum + loop))
                            anyError = true;

                    if (!anyError)
                    {
                        for (var loop = 0; loop < n; loop++)
                        { 
                            curCell = _Worksheet.Cells[_RowNum, (_ColNum + loop)];
                            curCell.Value2 = values[loop];
                        }
                    }
                    else
                    {
                        return ERROR;
                    }
                }
                _RowNum++;
            }
            finally
            {                
                releaseObject(curCell);
            }

            return OK;
        }

        /// <summary>
        /// Writes an nrows by ncols block, given in column-major order, starting at the current
        /// cell, and moves _RowNum down by nrows.
        /// </summary>
        public int writedoublearray(int nrows, int ncols, double[] values)
        {            
            if (_State != WRITE)
            {
                _LastError = "Internal_error";
                return ERROR;
            }

            Excel.Range curCell = null;
            try
            {
                int nr = ConcatRowsToRange(nrows);
                int nc = ConcatColumnsToRange(ncols);


                if (_Overwrite)
                {
                    for (var cLoop = 0; cLoop < nc; cLoop++)                    
                        for (var rLoop = 0; rLoop < nr; rLoop++)
                        {                            
                            curCell = _Worksheet.Cells[_RowNum + rLoop, _ColNum + cLoop];
                            // The stride stays the caller's nrows even when nr is clamped, so the
                            // index matches the caller's layout: with nrows 3, 0-based row 1 of
                            // column 1 is values[1 + 1*3] = values[4].
                            curCell.Value2 = values[rLoop + cLoop * nrows];
                        }
                                        
                }
                else
                {
                    // The whole block is checked first, and one occupied cell cancels the entire
                    // write.
                    bool anyError = false;
                    for (var cLoop = 0; cLoop < nc; cLoop++)
                        for (var rLoop = 0; rLoop < nr; rLoop++)
                            if (!IsClear(_RowNum + rLoop, _ColNum + cLoop))
                                anyError = true;

                    if (!anyError)
                    {
                        for (var cLoop = 0; cLoop < nc; cLoop++)
                            for (var rLoop = 0; rLoop < nr; rLoop++)
                            { 
                                curCell = _Worksheet.Cells[_RowNum + rLoop, _ColNum + cLoop];
                                curCell.Value2 = values[rLoop + cLoop * nrows];
                            }
                    }
                    else
                        return ERROR;
                }
                // Advances by the requested nrows, not by the clamped nr.
                _RowNum += nrows;
            }
            finally
            {              
                releaseObject(curCell);
            }


            return OK;
        }

        /// <summary>
        /// Same flow as writedoublerow, with integer values.
        /// </summary>
        public int writeintrow(int n, int[] values)
        {
            if (_State != WRITE)
            {
                _LastError = "Internal_error";
                return ERROR;
            }

            if (_RangeNumberOfRows != null)
            {
                if (_RangeNumberOfRows-- <= 0) return OK;
            }

            n = ConcatColumnsToRange(n);


            Excel.Range curCell = null;
            try
            {
                if (_Overwrite)
                {
                    for (var loop = 0; loop < n; loop++)
                    {  
                        curCell = _Worksheet.Cells[_RowNum, _ColNum + loop];
                        curCell.Value2 = values[loop];
                    }
                }
                else
                {
                    bool anyError = false;
                    for (var loop = 0; loop < n; loop++)
                        if (!IsClear(_RowNum, _ColNum + loop))
                            anyError = true;

                    if (!anyError)
                    {
                        for (var loop = 0; loop < n; loop++)
                        { 
                            curCell = _Worksheet.Cells[_RowNum, (_ColNum + loop)];
                            curCell.Value2 = values[loop];
                        }
                    }
                    else
                    {
                        return ERROR;
                    }
                }
                _RowNum++;
            }
            finally
            {
                releaseObject(curCell);
            }

            return OK;
        }

        /// <summary>
        /// Same column-major layout, stride and row advance as writedoublearray, with integer
        /// values.
        /// </summary>
        public int writeintarray(int nrows, int ncols, int[] values)
        {
            if (_State != WRITE)
            {
                _LastError = "Internal_error";
                return ERROR;
            }

            Excel.Range curCell = null;
            try
            {
                int nr = ConcatRowsToRange(nrows);
                int nc = ConcatColumnsToRange(ncols);

                if (_Overwrite)
                {
                    for (var cLoop = 0; cLoop < nc; cLoop++)
                        for (var rLoop = 0; rLoop < nr; rLoop++)
                        { 
                            curCell = _Worksheet.Cells[_RowNum + rLoop, _ColNum + cLoop];
                            curCell.Value2 = values[rLoop + cLoop * nrows];
                        }
                }
                else
                {
                    bool anyError = false;
                    for (var cLoop = 0; cLoop < nc; cLoop++)
                        for (var rLoop = 0; rLoop < nr; rLoop++)
                            if (!IsClear(_RowNum + rLoop, _ColNum + cLoop))
                                anyError = true;

                    if (!anyError)
                    {
                        for (var cLoop = 0; cLoop < nc; cLoop++)
                            for (var rLoop = 0; rLoop < nr; rLoop++)
                            {
                                curCell = _Worksheet.Cells[_RowNum + rLoop, _ColNum + cLoop];
                                curCell.Value2 = values[rLoop + cLoop * nrows];
                            }
                    }
                    else
                        return ERROR;
                }
                _RowNum += nrows;
            }
            finally
            {              
                releaseObject(curCell);
            }

            return OK;
        }


        /// <summary>
        /// Finds the file among open workbooks by binding to its file moniker, counting Excel
        /// processes before and after. If the count rose, the binding launched Excel, so this
        /// object owns it and keeps _Application; otherwise the workbook belongs to a running Excel
        /// and _Application is null. Returns null when the binding fails or gives no workbook.
        /// </summary>
        private Excel.Workbook CheckAlreadyOpenedFile(string filename)
        {
            Debug.WriteLine(string.Format("CheckAlreadyOpenedFile: {0}", filename));

            Excel.Workbook workbook = null;

            Process[] before;
            Process[] after;

            ExcelApp app;

            try
            {
                before = Process.GetProcessesByName("Excel");

                Debug.WriteLine(string.Format("procs: {0}", before.Length));

                // BindToMoniker resolves the file path to the object serving it, opening the file
                // through its registered application when no running instance has it.
                workbook = Marshal.BindToMoniker(filename) as Excel.Workbook;
                                
                Debug.WriteLine("Called Marshal.BindToMoniker");

                after = Process.GetProcessesByName("Excel");

                Debug.WriteLine(string.Format("procs2: {0}", after.Length));

                if (workbook != null) //workbook has been opened and connected to Excel
                {
                    Debug.WriteLine(string.Format("Workbook found. Name: {0}", workbook.FullName));

                    _StartedByApi = false;

                    app = null;

                    // A rise in the number of processes named Excel is taken as proof that the
                    // binding started one.
                    if (after.Length > before.Length)
                    {
                        Debug.WriteLine("Excel opened by LiveLink for Excel");

                        app = workbook.Application;
                        
                        if (app == null)
                            Debug.WriteLine("app2 is null");
                        else
                        {
                            Debug.WriteLine("LiveLink for Excel: has set the app variable");
                            if (app != null)
                            {
                                Debug.WriteLine(string.Format("app2.Name: {0}", app.Name));
                            }
                            // Ownership makes close save this workbook and quit the instance.
                            _StartedByApi = true;                            
                        }
                    }

                    // Stays null for a user's Excel, so neither Dispose nor CloseExcel quits it.
                    _Application = app;
                }
                else
                {
                    Debug.WriteLine("Workbook not found");
                }
            }
            catch (COMException e)
            {
                Debug.WriteLine(string.Format("Can not find file. {0}", e.Message));
                // Any binding failure returns null, and the caller then starts its own Excel.
                return null;
            }
            catch (Exception e)
            {
                Debug.WriteLine("Error: " + e.Message);
                return null;
            }

            try
            {                
                // When the binding gave no workbook, this line throws and the catch below returns
                // null.
                var isExcel2007 = IsExcel2007(workbook.Application);
                Debug.WriteLine("isExcel2007 = " + isExcel2007);

                if (!isExcel2007)
                {
                    // Detect if the book is in the protective view!!!
                    if (workbook.Application.ActiveProtectedViewWindow != null)
                    {
                        // When a protected-view window is active, its workbook replaces the bound
                        // one; for a version starting with "12." this lookup is skipped.
                        workbook = workbook.Application.ActiveProtectedViewWindow.Workbook;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e);
                workbook = null;
            }

            return workbook;
        }

        /// <summary>
        /// Counts the rows to read: the remaining block rows when a block was set, or else the run
        /// of non-empty cells down the start column from the current cell. For example, text in
        /// rows 2 to 4 with row 5 blank gives 3 when counting from row 2.
        /// </summary>
        public int getnumrows()
        {
            if (_State != READ)
            {
                _LastError = "Internal_error";
                return ERROR;
            }
            _NumRows = 0;            

            // This is the remaining count, so after some getrow calls it is lower than the block's
            // height.
            if (_RangeNumberOfRows != null)
            {
                _NumRows = (int)_RangeNumberOfRows;
                return (int)_RangeNumberOfRows;
            }

            _NumRows = 0;

            Excel.Range cell = null;
            try
            {
                cell = _Worksheet.Cells[_RowNum + _NumRows, _ColNum];
                // Text is the displayed text, so a cell whose format shows nothing ends the count
                // even if it holds a value.
                while (!string.IsNullOrEmpty(cell.Text))
                {
                    _NumRows++;
                    cell = _Worksheet.Cells[_RowNum + _NumRows, _ColNum];
                }
            }
            finally
            {
                releaseObject(cell);
            }

            return _NumRows;
        }

        /// <summary>
        /// Returns the block width, or else counts rightward along the current row to the first
        /// cell with empty displayed text. The result is kept in _NumCols, which getrow uses when
        /// asked for 0 columns.
        /// </summary>
        public int getnumcols()
        {
            if (_State != READ)
            {
                _LastError = "Internal_error";
                return ERROR;
            }            

            if(_RangeNumberOfColumns != null)
            {                
                _NumCols = (int)_RangeNumberOfColumns;
                return (int)_RangeNumberOfColumns;
            }

            Excel.Range cell = null;
            try
            {
                // Counting starts at _ColNum + _NumCols, so after setcell zeroes _NumCols it
                // begins at the start column, and a repeat call begins past the previous count.
                cell = _Worksheet.Cells[_RowNum, _ColNum + _NumCols];                
                while (!string.IsNullOrEmpty(cell.Text))
                {
                    _NumCols++;
                    cell = _Worksheet.Cells[_RowNum, _ColNum + _NumCols];
                }
            }
            finally
            {
                releaseObject(cell);
            }
            return _NumCols;
        }

        /// <summary>
        /// Returns the current row as tab-separated values and moves down one row. An n of 0 means
        /// _NumCols columns, so getnumcols must run first in that case.
        /// </summary>
        public string getrow(int n)
        {

            if (_State != READ)
            {
                _LastError = "Internal_error";
                return "";
            }

            // read all columns
            if (n == 0)
            {
                n = _NumCols;
            }

            if (_RangeNumberOfRows != null)
            {
                // As in the writers, the old count is compared before the decrement, so a 4-row
                // block yields four rows and then EOT.
                if (_RangeNumberOfRows-- <= 0) return EOT;
            }

            var rds = new StringBuilder();

            Excel.Range cell = null;
            dynamic cellText = null;
            string value = string.Empty;
            for (var loop = 0; loop < n; loop++)
            {
                if (loop > 0) rds.Append("\t");

                try
                {                        
                    cell = _Worksheet.Cells[_RowNum, _ColNum + loop];
                    cellText = cell.Value2;
                    // A blank cell adds nothing between its tabs, e.g. 1.5, blank, "x" gives
                    // "1.5\t\tx".
                    if (cellText != null)
                    {                         
                        // The invariant culture keeps '.' as the decimal separator whatever the
                        // system locale; Value2 gives raw values, so dates come back as serial
                        // numbers.
                        value = cellText.ToString(CultureInfo.InvariantCulture);

                        rds.Append(value);
                    }
                }
                finally
                {
                    releaseObject(cellText);
                    releaseObject(cell);
                }
            }

            // Advances even when the row turns out blank and EOT is returned.
            _RowNum++;

            string row = rds.ToString();

            // With no block, a row of only blanks or whitespace (tabs included) ends the data with
            // EOT; with a block, blank rows are returned as they are.
            if (_RangeNumberOfColumns == null && string.IsNullOrWhiteSpace(row))
            {
                row = EOT;
            }

            return row;
        } 
    }
}
