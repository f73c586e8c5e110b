/*
 * Declares the dual COM interface SolverSequence. It covers attaching to a study, running all or
 * part of the sequence, reading and writing solution data (U, UDot, their imaginary parts and
 * Block forms), parameter names and values, mesh and size queries, error and warning messages, and
 * the shared model entity members. Most solution calls take only optional object arguments, so the
 * signature does not show which solution, slice or part a call refers to; that comes only from how
 * many arguments are passed and what they are.
 */
namespace FenteVo
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM matches this interface by its Guid, and since it is dual, the order of its members is
    /// the order of its vtable slots.
    /// </summary>
    [Guid("c3ff199c-5984-4e08-b151-77d7ed479788")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface SolverSequence
    {
        /// <summary>
        /// attach and study both take a single string, while detach takes none. isAttached and
        /// get_study are the readers that share those names.
        /// </summary>
        void attach(string study);
        
        void clearSolution();
        
        void clearSolutionData();
        
        void continueRun();
        
        void copySolution(string fname);
        
        SolverFeature create(string tag, string oper);
        
        void createAutoSequence(string aSequence);
        
        void createSolution();
        
        void detach();
        
        SolverFeatureList feature();
        
        SolverFeature get_feature(string tag);
        
        int getDefaultSolnum();
        
        string getErrorMessage();
        
        /// <summary>
        /// getMesh accepts zero to two optional arguments of any type.
        /// </summary>
        string getMesh([Optional] object o1, [Optional] object o2);
        
        int getNU(string uType);
        
        string[] getPNames();
        
        /// <summary>
        /// getPVals and getPValsImag take one optional argument, and isRealPVals takes none.
        /// </summary>
        double[] getPVals([Optional] object o1);
        
        double[] getPValsImag([Optional] object o1);
        
        string[] getParamNames();
        
        double[] getParamVals();
        
        string getSequenceType();
        
        int[] getSize([Optional] object o1);
        
        int[] getSizeMulti();
        
        SolutionInfo getSolutioninfo();
        
        string getType();
        
        /// <summary>
        /// getU takes up to three optional arguments and getUBlock up to five, two more. The Imag
        /// forms repeat those counts exactly, while getUDot and getUDotImag take one and their
        /// Block forms three.
        /// </summary>
        double[] getU([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        double[] getUBlock([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4, [Optional] object o5);
        
        double[] getUDot([Optional] object o1);
        
        double[] getUDotBlock([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        double[] getUDotImag([Optional] object o1);
        
        double[] getUDotImagBlock([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        double[] getUImag([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        double[] getUImagBlock([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4, [Optional] object o5);
        
        string getWarningMessage();
        
        bool hasProblems();
        
        bool isAttached();
        
        bool isEmpty();
        
        bool isInitialized();
        
        bool isRealPVals();
        
        /// <summary>
        /// isRealU accepts the same three optional arguments as getU, and isRealUDot the single one
        /// of getUDot, so a caller can pass the same arguments to check for an imaginary part
        /// before asking for it.
        /// </summary>
        bool isRealU([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        bool isRealUDot([Optional] object o1);
        
        /// <summary>
        /// run takes one optional argument and runAll none. runFrom takes one name and runFromTo a
        /// start and a stop name, so a bounded range can only be named as strings.
        /// </summary>
        void run([Optional] object o1);
        
        void runAll();
        
        void runFrom(string fname);
        
        void runFromTo(string fstartname, string fstopname);
        
        /// <summary>
        /// The names array is passed by ref, so the caller must supply a variable, and the callee
        /// may assign a new array to it.
        /// </summary>
        void setPNames(ref string[] names);
        
        /// <summary>
        /// The value setters take up to two optional arguments and their Block forms up to three,
        /// which is fewer than the matching getU and getUBlock take.
        /// </summary>
        void setPVals([Optional] object o1, [Optional] object o2);
        
        void setPValsImag([Optional] object o1, [Optional] object o2);
        
        void setU([Optional] object o1, [Optional] object o2);
        
        void setUBlock([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        void setUDot([Optional] object o1, [Optional] object o2);
        
        void setUDotBlock([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        void setUDotImag([Optional] object o1, [Optional] object o2);
        
        void setUDotImagBlock([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        void setUImag([Optional] object o1, [Optional] object o2);
        
        void setUImagBlock([Optional] object o1, [Optional] object o2, [Optional] object o3);
        
        string get_study();
        
        void study(string tag);
        
        void updateSolution();
        
        XmeshInfo xmeshInfo([Optional] object o1);
        
        /// <summary>
        /// The model entity block that all the interfaces share starts here, in the same order as
        /// elsewhere.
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
        /// ToString, GetHashCode and Equals are interface members with their own slots, which an
        /// implementing class can satisfy with its inherited System.Object members.
        /// </summary>
        string ToString();
        
        int GetHashCode();
        
        bool Equals(object obj);
        
        PrimitiveModelEntity getContainer();
        
        string getDisplayString();
    }
}
