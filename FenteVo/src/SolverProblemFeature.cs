/*
 * Declares the dual COM interface SolverProblemFeature, whose members match SolverFeature's one
 * for one in name, signature and order, under a different Guid. Matching signatures do not make
 * the two interchangeable over COM, because an object can be reached through this interface only
 * if it implements it. create and clearXmesh return SolverFeature, while get_problem returns this
 * interface again.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This Guid alone tells COM clients that this interface is not SolverFeature, since the member
    /// layouts are the same. A member edited here and not there makes the two layouts diverge.
    /// </summary>
    [Guid("f26f949c-08f1-45e4-9219-c471ba7aec5d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SolverProblemFeature
    {
        /// <summary>
        /// The row, column and value arrays are passed by reference, so after the call the caller's
        /// variables may point to arrays the callee assigned.
        /// </summary>
        void addSparseMatrixVal(string mName, ref int[] row, ref int[] col, ref double[] val);
        
        void addSparseMatrixValImag(string mName, ref int[] row, ref int[] col, ref double[] val);
        
        SolverFeature clearXmesh();
        
        SolverFeature create(string tag, string oper);
        
        /// <summary>
        /// Both create calls return nothing, and every later call reaches the matrix or vector
        /// through the same string name.
        /// </summary>
        void createSparseMatrix(string mName, int M, int N, int Nnz, bool isReal);
        
        void createVector(string mName, int M, bool isReal);
        
        SolverFeatureList feature();
        
        SolverFeature get_feature(string tag);
        
        int getM(string mName);
        
        int getN(string mName);
        
        int getNnz(string mName);
        
        int[] getSparseMatrixCol(string mName);
        
        int[] getSparseMatrixColBlock(string mName, int start, int stop);
        
        int[] getSparseMatrixRow(string mName);
        
        int[] getSparseMatrixRowBlock(string mName, int start, int stop);
        
        double[] getSparseMatrixVal(string mName);
        
        double[] getSparseMatrixValBlock(string mName, int start, int stop);
        
        double[] getSparseMatrixValImag(string mName);
        
        double[] getSparseMatrixValImagBlock(string mName, int start, int stop);
        
        double[] getVector(string mName);
        
        /// <summary>
        /// The Block readers take the name plus int start and stop, whereas the Block writers below
        /// take only start.
        /// </summary>
        double[] getVectorBlock(string mName, int start, int stop);
        
        double[] getVectorImag(string mName);
        
        double[] getVectorImagBlock(string mName, int start, int stop);
        
        bool hasError();
        
        bool hasProblem();
        
        bool hasWarning();
        
        /// <summary>
        /// isReal takes a name and shares its name with the flag the two create calls accept. Real
        /// and imaginary parts are always read and written through separate calls, so complex data
        /// takes two transfers.
        /// </summary>
        bool isReal(string mName);
        
        SolverProblemFeatureList problem();
        
        SolverProblemFeature get_problem(string fname);
        
        void setVector(string mName, ref double[] val);
        
        void setVectorBlock(string mName, ref double[] val, int start);
        
        void setVectorImag(string mName, ref double[] val);
        
        void setVectorImagBlock(string mName, ref double[] val, int start);
        
        /// <summary>
        /// The optional untyped argument may be left out, and any type is accepted when it is
        /// given.
        /// </summary>
        XmeshInfo xmeshInfo([Optional] object o1);
        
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
        
        /// <summary>
        /// getString is the only typed getter without a string name parameter. Its three optional
        /// objects let one slot take from one to three arguments of any type.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        string[] getStringArray(string name);
        
        string[,] getStringMatrix(string name);
        
        string getType();
        
        string getValueType(string name);
        
        bool hasProperty(string name);
        
        bool hasSelection();
        
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        
        string[] properties();
        
        PropFeature remove(string name, int index);
        
        /// <summary>
        /// selection() takes no argument and returns LocalSelection, while get_selection(name)
        /// returns AbstractSelection for a name.
        /// </summary>
        LocalSelection selection();
        
        AbstractSelection get_selection(string name);
        
        void set([Optional] object o1, [Optional] object o2);
        
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        /// <summary>
        /// setIndex takes up to four optional objects, one more than setEntry, and both return
        /// PropFeature rather than this interface.
        /// </summary>
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        
        /// <summary>
        /// The model entity members that follow repeat, in order, the block that closes every
        /// interface here.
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
        
        long timeCreated();
        
        long timeModified();
        
        string get_version();
        
        ModelEntity version(string version);
        
        /// <summary>
        /// Object methods declared on the interface get their own COM slots, and an implementing C#
        /// class meets them through its inherited public members.
        /// </summary>
        string ToString();
        
        int GetHashCode();
        
        bool Equals(object obj);
        
        PrimitiveModelEntity getContainer();
        
        string getDisplayString();
    }
}
