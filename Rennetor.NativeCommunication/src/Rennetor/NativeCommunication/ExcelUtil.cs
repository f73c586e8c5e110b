/*
 * Copies tab-separated text files into and out of Excel sheets through one ExcelComm object, which
 * is created on first use and shared by all instances. Each private static wrapper makes sure that
 * object exists, forwards one call and returns its status, where 0 means success. A transfer runs
 * open, select sheet, select start cell, then the rows, and closes the workbook in a finally
 * block. Only after closing is the native error text fetched and thrown as a CsException that
 * carries the Excel file name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using RallaVik;
using galtedor;

namespace Rennetor.NativeCommunication
{
	public class ExcelUtil : global::Communication.Communication.IExcelUtil
	{
		/// <summary>
		/// Static, so one native connection serves every ExcelUtil instance; it stays null until
		/// loadLibrary runs.
		/// </summary>
		private static ExcelComm comm;

        /// <summary>
        /// Creates the shared ExcelComm only when none exists yet, so repeated calls reuse the same
        /// object.
        /// </summary>
        static void loadLibrary()
		{
			if (comm == null)
            {
                comm = new ExcelComm();
            }
        }

        static int openWrite( string filename, bool overwrite)
        {
            loadLibrary();
            return comm.openwrite(filename, overwrite);
        }

        static int openRead( string filename) 
        {
            loadLibrary();
            return comm.openread(filename);
        }

        static int close()
        {
            loadLibrary();
            return comm.close();
        }

        static string getLastError()
        {
            loadLibrary();
            return comm.getLastError();
        }

        static int setSheet( string sheet)
        {
            loadLibrary();
            return comm.setsheet(sheet);
        }

        static int setCell( string range) 
        {
            loadLibrary();
            return comm.setcell(range);
        }

        static int write( string str) 
        {
            loadLibrary();
            return comm.writechars(str);
        }

        static int getNumCols()
        {
            loadLibrary();
            return comm.getnumcols();
        }

        /// <summary>
        /// Asks for a row of n cells, where n comes from the getNumCols call just before; returns
        /// null at the end of the data, otherwise the cells split on tabs.
        /// </summary>
        static string[] getRow( int n)
        {
            loadLibrary();
            string row = comm.getrow(n);
            // A reply equal to this single-character marker ends the read loop in ReadExcelSheet.
            if ("\u0004".Equals(row)) 
            {
                return null;
            }
            return row.Split('\t');
        }

        ///<summary>
        /// Writes a local data file into a specified Excel-sheet.
        /// <br>The sheet is uniquely identified by providing the
        /// excelfilename, the sheetname and the range:</br>
        /// <br>1) excelfilename, e.g. 'C:/excelfiles/test.xls'</br>
        /// <br>2) sheetname, e.g. 'Sheet1'</br>
        /// <br>3) range, e.g. 'A1' </br>
        ///</summary>
        public void WriteExcelSheet(string dataPath, string excelPath, string sheet, string range, bool overwrite) 
        {
            // noerr is chained with &&, so after the first non-zero status the later setSheet,
            // setCell and write calls are skipped entirely.
            bool noerr = openWrite(excelPath, overwrite) == 0;
            try 
            {
                noerr = noerr && setSheet(sheet) == 0;
                noerr = noerr && setCell(range) == 0;
                if (noerr) 
                {
                    try 
                    {
                        // An IOException from the data file is rethrown as CsException after the
                        // finally closes the workbook, so the status check below never runs in
                        // that case.
                        string[] lines = File.ReadAllLines(dataPath);
                        foreach (string line in lines) 
                        {
                            noerr = noerr && write(line) == 0;
                        }
                    } 
                    catch (IOException e) 
                    {
                        throw new CsException(e.Message);
                    }
                }
            } 
            finally 
            {
                // Close runs even on failure, and before getLastError below, so the error text is
                // read after the workbook is released.
                close();
            }
            if (!noerr) 
            {
                CsException e = new CsException(getLastError());
                e.AddParameterPair("Filename", excelPath);
                throw e;
            }
        }
        ///<summary>
        /// Reads an Excel-sheet and writes it to a local data file.
        /// <br>The sheet is uniquely identified by providing the
        /// excelfilename, the sheetname and the range:</br>
        /// <br>1) excelfilename, e.g. 'C:/excelfiles/test.xls'</br>
        /// <br>2) sheetname, e.g. 'Sheet1'</br>
        /// <br>3) range, e.g. 'A1' </br>
        ///</summary>   
        public void ReadExcelSheet(string dataPath, string excelPath, string sheet, string range)
        {
            // Rows are buffered and written only after the workbook is closed and no error
            // occurred, so a failed read leaves the data file untouched.
            List<string[]> rows = new List<string[]>();
            bool noerr = openRead(excelPath) == 0;
            try 
            {
                noerr = noerr && setSheet(sheet) == 0;
                noerr = noerr && setCell(range) == 0;
                if (noerr) 
                {
                    while (true) 
                    {
                        // The column count is requested again for every row, so rows may come back
                        // with different widths.
                        int n = getNumCols();
                        string[] row = getRow(n);
                        if (row == null) 
                        {
                            break;
                        }
                        rows.Add(row);
                    }
                }
            } 
            finally 
            {
                close();
            }
            if (!noerr) 
            {
                CsException e = new CsException(getLastError());
                e.AddParameterPair("Filename", excelPath);
                throw e;
            }
            // Rows are padded to the widest row: with rows a,b,c and d the output lines are
            // "a\tb\tc" and "d\t\t", so missing trailing cells stay as tabs.
            int maxRowLength = 0;
            foreach (string[] row in rows)
            {
                maxRowLength = Math.Max(maxRowLength, row.Length);
            }
            List<string> lines = new List<string>();
            foreach (string[] row in rows)
            {
                StringBuilder b = new StringBuilder();
                for (int i = 0; i < maxRowLength; i++)
                {
                    if (i > 0)
                    {
                        b.Append('\t');
                    }
                    if (i < row.Length)
                    {
                        b.Append(row[i]);
                    }
                }
                lines.Add(b.ToString());
            }
            // With no rows, an empty file is still written and replaces any existing content at
            // dataPath.
            File.WriteAllLines(dataPath, lines.ToArray());
        }

        /// <summary>
        /// Returns true, if xlcomm has features to resolve Excel-file dialogue.
        /// </summary>
        /// <returns>HasExcel</returns>
        public bool HasExcel()
        {
            loadLibrary();
            // True only when the feature query answers exactly 1; any other answer gives false.
            return comm.queryFeatureVersion("version") == 1;        
        }

	}
}
