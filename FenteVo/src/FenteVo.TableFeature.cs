/*
 * Declares the managed face of a COM dual interface for a table object. The table's values can be
 * read back as a string matrix, as real and imaginary double matrices, or one row at a time, and
 * rows and columns can be added or removed. Generic named-property access and the shared entity
 * metadata members follow. Because the interface is ComImport, the runtime binds each member to a
 * vtable slot by its position after the IDispatch methods, so members must not be reordered,
 * inserted or removed. feature() leads to a TableFeatureList, whose create builds TableFeature
 * objects.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The Guid must equal the interface identifier the COM object answers to. Casting a wrapper to
    /// this interface performs a QueryInterface, and a mismatch surfaces as an
    /// InvalidCastException.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("5d576353-cd50-4241-800e-391f8ce46c1c")]
    public interface TableFeature
    {
        /// <summary>
        /// Each [Optional] object parameter is marshaled as a VARIANT, and C# passes Type.Missing
        /// for any that are left out. One three-slot signature therefore serves several call
        /// shapes.
        /// </summary>
        void addColumns([Optional] object o1, [Optional] object o2, [Optional] object o3);

        void addRow([Optional] object o1, [Optional] object o2);

        void clearTableData();

        FenteVo.TableFeatureList feature();

        string[] getColumnHeaders();

        /// <summary>
        /// The result is a rectangular double[,] built from a SAFEARRAY whose bounds come from the
        /// callee, so read its sizes with GetLength rather than from getNRows.
        /// </summary>
        double[,] getFilledImag();

        double[,] getFilledReal();

        double[,] getImag();

        /// <summary>
        /// The index goes straight through with no bounds check on the managed side.
        /// </summary>
        double[] getImagRow(int index);

        int getNRows();

        double[,] getReal();

        double[] getRealRow(int index);

        /// <summary>
        /// fullPrecision is passed through unchanged, and the strings come back as a
        /// two-dimensional array.
        /// </summary>
        string[,] getTableData(bool fullPrecision);

        string[] getTableRow(int index, bool fullPrecision);

        void importData(string filename);

        bool isComplex();

        void loadFile([Optional] object o1, [Optional] object o2, [Optional] object o3);

        void removeColumn(int index);

        void removeRow(int index);

        void save([Optional] object o1, [Optional] object o2);

        void saveFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4, [Optional] object o5);

        /// <summary>
        /// The array goes by reference as a SAFEARRAY, so the caller's variable may hold a
        /// different array once the call returns.
        /// </summary>
        void setColumnHeaders(ref string[] value);

        void setTableData([Optional] object o1, [Optional] object o2);

        string[] getAllowedPropertyValues(string name);

        bool getBoolean(string name);

        bool[] getBooleanArray(string name);

        bool[,] getBooleanMatrix(string name);

        double getDouble(string name);

        double[] getDoubleArray(string name);

        double[,] getDoubleMatrix(string name);

        int getEntryKeyIndex(string name, string key);

        string[] getEntryKeys(string name);

        int getInt(string name);

        int[] getIntArray(string name);

        int[,] getIntMatrix(string name);

        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);

        string[] getStringArray(string name);

        string[,] getStringMatrix(string name);

        string getType();

        string getValueType(string name);

        bool hasProperty(string name);

        bool hasSelection();

        FenteVo.PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

        string[] properties();

        FenteVo.PropFeature remove(string name, int index);

        FenteVo.LocalSelection selection();

        FenteVo.AbstractSelection get_selection(string name);

        void set([Optional] object o1, [Optional] object o2);

        FenteVo.PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        FenteVo.PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

        FenteVo.ModelEntity active(bool flag);

        string get_author();

        FenteVo.ModelEntity author(string name);

        string get_comments();

        FenteVo.ModelEntity comments(string comment);

        string dateCreated();

        string dateModified();

        string docMarker([Optional] object o1);

        string help([Optional] object o1);

        string icon();

        bool isActive();

        string get_label();

        FenteVo.ModelEntity label(string label);

        string lastModifiedBy();

        string get_model();

        FenteVo.ModelEntity model(string modelTag);

        string get_name();

        FenteVo.ModelEntity name(string arg0);

        FenteVo.ModelEntity resetAuthor(string name);

        string scope();

        string get_tag();

        FenteVo.ModelEntity tag(string tag);

        long timeCreated();

        long timeModified();

        string get_version();

        FenteVo.ModelEntity version(string version);

        /// <summary>
        /// ToString, GetHashCode and Equals are declared here and take vtable slots of their own.
        /// Calls through a TableFeature reference therefore reach the COM object, not the wrapper's
        /// System.Object implementations.
        /// </summary>
        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        FenteVo.PrimitiveModelEntity getContainer();

        string getDisplayString();
    }
}
