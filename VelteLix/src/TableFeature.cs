/*
 * Declares a table result holding real and optional imaginary numeric data under column headers.
 * Rows and columns can be added, read, removed and replaced, and the table can be saved, imported
 * and loaded through file paths.
 */
using System;

namespace VelteLix
{
    public interface TableFeature : ResultBaseFeature
    {
        new TableFeatureList feature();

        string[] getColumnHeaders();

        void setColumnHeaders(string[] value);

        /// <summary>
        /// Each column and row adder has a real-only form and a form with a separate imagData array
        /// of the same shape.
        /// </summary>
        void addColumns(string[] headers, double[][] realData);

        void addColumns(string[] headers, double[][] realData, double[][] imagData);

        void addRow(double[] realData);

        void addRow(double[] realData, double[] imagData);

        double[][] getReal();

        double[][] getFilledReal();

        double[][] getImag();

        double[][] getFilledImag();

        double[] getRealRow(int index);

        double[] getImagRow(int index);

        void clearTableData();

        void setTableData(double[][] realData);

        void setTableData(double[][] realData, double[][] imagData);

        /// <summary>
        /// getTableData and getTableRow return strings, with the fullPrecision flag choosing how
        /// values are formatted. getReal and getFilledReal return doubles.
        /// </summary>
        String[][] getTableData(bool fullPrecision);

        String[] getTableRow(int index, bool fullPrecision);

        int getNRows();

        bool isComplex();

        void removeRow(int index);

        void removeColumn(int index);

        void save(String filename);

        void save(String filename, bool fullPrecision);

        void importData(String filename);

        void loadFile(string path);

        void loadFile(string path, string sheet, string range);

        void saveFile(string path);

        /// <summary>
        /// The full form adds sheet, range, header and overwrite arguments to the path-only form,
        /// matching the sheet and range arguments of loadFile.
        /// </summary>
        void saveFile(string path, string sheet, string range, bool includeHeaders, bool overwrite);
    }
}
