/*
 * Declares the dual COM interface SolverFeature, one contract that joins several kinds of calls:
 * storage of sparse matrices and vectors keyed by a string name (create, add, read whole or by
 * index range, with real and imaginary parts kept apart), lookups of features and problems, error
 * and warning checks, typed property access, selections, and the model entity members shared by
 * every interface in this namespace. No state or logic lives here. Each call goes to whatever
 * object implements the interface, either through the vtable for early-bound clients or by name
 * through IDispatch for late-bound ones.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM clients ask for the interface by this Guid, not by its C# name, so changing the Guid
    /// leaves existing clients unable to find it. Because the interface is dual, declaration order
    /// also sets the vtable slots, so inserting, removing or reordering members breaks early-bound
    /// callers.
    /// </summary>
    [Guid("e849a945-79cd-40f0-96ca-08fc0bb568f4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SolverFeature
    {
        /// <summary>
        /// Every sparse-matrix and vector member takes the string mName. The arrays are passed by
        /// ref, so callers must pass variables rather than expressions, and the callee may assign
        /// new arrays that the caller sees after the call.
        /// </summary>
        void addSparseMatrixVal(string mName, ref int[] row, ref int[] col, ref double[] val);
        
        void addSparseMatrixValImag(string mName, ref int[] row, ref int[] col, ref double[] val);
        
        SolverFeature clearXmesh();
        
        SolverFeature create(string tag, string oper);
        
        /// <summary>
        /// The sizes and the real flag given here have same-named readers further down (getM, getN,
        /// getNnz, isReal), and all of them take the same mName.
        /// </summary>
        void createSparseMatrix(string mName, int M, int N, int Nnz, bool isReal);
        
        void createVector(string mName, int M, bool isReal);
        
        SolverFeatureList feature();
        
        SolverFeature get_feature(string tag);
        
        int getM(string mName);
        
        int getN(string mName);
        
        int getNnz(string mName);
        
        int[] getSparseMatrixCol(string mName);
        
        /// <summary>
        /// Each Block reader adds int start and stop arguments to its whole-array counterpart, and
        /// the Imag readers repeat the pattern for the imaginary part.
        /// </summary>
        int[] getSparseMatrixColBlock(string mName, int start, int stop);
        
        int[] getSparseMatrixRow(string mName);
        
        int[] getSparseMatrixRowBlock(string mName, int start, int stop);
        
        double[] getSparseMatrixVal(string mName);
        
        double[] getSparseMatrixValBlock(string mName, int start, int stop);
        
        double[] getSparseMatrixValImag(string mName);
        
        double[] getSparseMatrixValImagBlock(string mName, int start, int stop);
        
        double[] getVector(string mName);
        
        double[] getVectorBlock(string mName, int start, int stop);
        
        double[] getVectorImag(string mName);
        
        double[] getVectorImagBlock(string mName, int start, int stop);
        
        bool hasError();
        
        bool hasProblem();
        
        bool hasWarning();
        
        bool isReal(string mName);
        
        SolverProblemFeatureList problem();
        
        SolverProblemFeature get_problem(string fname);
        
        void setVector(string mName, ref double[] val);
        
        /// <summary>
        /// Unlike the Block readers, the Block writers take only start and no stop, so val is the
        /// only measure of the write's extent that the caller supplies.
        /// </summary>
        void setVectorBlock(string mName, ref double[] val, int start);
        
        void setVectorImag(string mName, ref double[] val);
        
        void setVectorImagBlock(string mName, ref double[] val, int start);
        
        /// <summary>
        /// The single optional object parameter can be left out or given a value of any type, so
        /// the signature does not constrain what reaches the callee.
        /// </summary>
        XmeshInfo xmeshInfo([Optional] object o1);
        
        /// <summary>
        /// The signatures do not tie a property name to a value type, and hasProperty and
        /// getValueType take the same name, so they can be queried before choosing one of the typed
        /// getters.
        /// </summary>
        string[] getAllowedPropertyValues(string name);
        
        bool getBoolean(string name);
        
        bool[] getBooleanArray(string name);
        
        /// <summary>
        /// Rectangular results such as bool[,] cross COM as two-dimensional SAFEARRAYs rather than
        /// jagged arrays, so callers index them with two subscripts.
        /// </summary>
        bool[,] getBooleanMatrix(string name);
        
        double getDouble(string name);
        
        double[] getDoubleArray(string name);
        
        double[,] getDoubleMatrix(string name);
        
        int getEntryKeyIndex(string name, string key);
        
        string[] getEntryKeys(string name);
        
        int getInt(string name);
        
        int[] getIntArray(string name);
        
        int[,] getIntMatrix(string name);
        
        /// <summary>
        /// Unlike the other typed getters, getString takes up to three untyped optional arguments
        /// instead of one name, so this one slot serves calls with one, two or three arguments.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        string[] getStringArray(string name);
        
        string[,] getStringMatrix(string name);
        
        string getType();
        
        string getValueType(string name);
        
        bool hasProperty(string name);
        
        bool hasSelection();
        
        /// <summary>
        /// move and remove return PropFeature rather than SolverFeature, so using SolverFeature
        /// members on the result needs a cast, which over COM becomes an interface query.
        /// </summary>
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        
        string[] properties();
        
        PropFeature remove(string name, int index);
        
        LocalSelection selection();
        
        AbstractSelection get_selection(string name);
        
        /// <summary>
        /// set returns nothing, while setEntry and setIndex return PropFeature. All three take only
        /// optional object arguments, so the compiler checks neither their count nor their types.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);
        
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        
        /// <summary>
        /// From here to getDisplayString, the same block of model entity members appears in the
        /// same order in every interface in this document. Each member that takes a value returns
        /// ModelEntity.
        /// </summary>
        ModelEntity active(bool flag);
        
        string get_author();
        
        ModelEntity author(string name);
        
        string get_comments();
        
        ModelEntity comments(string comment);
        
        string dateCreated();
        
        string dateModified();
        
        string docMarker([Optional] object o1);
        
        string help([Optional] object o1);
        
        string icon();
        
        bool isActive();
        
        string get_label();
        
        ModelEntity label(string label);
        
        string lastModifiedBy();
        
        string get_model();
        
        ModelEntity model(string modelTag);
        
        string get_name();
        
        ModelEntity name(string arg0);
        
        ModelEntity resetAuthor(string name);
        
        string scope();
        
        string get_tag();
        
        ModelEntity tag(string tag);
        
        /// <summary>
        /// timeCreated and timeModified return long while dateCreated and dateModified return
        /// string, so the long pair can be compared without parsing text.
        /// </summary>
        long timeCreated();
        
        long timeModified();
        
        string get_version();
        
        ModelEntity version(string version);
        
        /// <summary>
        /// Declaring ToString, GetHashCode and Equals here gives them their own COM-visible slots.
        /// A C# class satisfies them with the public members it inherits from System.Object unless
        /// it declares its own.
        /// </summary>
        string ToString();
        
        int GetHashCode();
        
        bool Equals(object obj);
        
        PrimitiveModelEntity getContainer();
        
        string getDisplayString();
    }
}
