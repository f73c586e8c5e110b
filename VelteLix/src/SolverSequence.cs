/*
 * Declares a solver sequence that holds solver features, runs them, and exposes solution data. The
 * data comes as U, UDot and PVals parts, each in a real and an imaginary form, with get, set,
 * block and isReal families. The overloads grow by adding, in order, a solution number, a uType
 * string and a uNum. Mesh details come back as XmeshInfo, and sizes and meshes also have variants
 * that take an integer iMulti.
 */
using System;

namespace VelteLix
{
    public interface SolverSequence : ModelEntity
    {
        string[] getParamNames();

        double[] getParamVals();

        SolutionInfo getSolutioninfo();

        SolverFeatureList feature();

        SolverFeature feature(string tag);

        /// <summary>
        /// run(String) and runFrom(String) take the same feature-name argument but are separate
        /// entry points. runFromTo further down takes both a start name and a stop name.
        /// </summary>
        void run();

        void runAll();

        void continueRun();

        void run(String fname);

        void runFrom(String fname);

        void copySolution(string fname);

        void createAutoSequence(string aSequence);

        void clearSolution();

        void clearSolutionData();

        bool isEmpty();

        bool hasProblems();

        string getWarningMessage();

        string getErrorMessage();

        string[] getPNames();

        string getType();

        int[] getSize();

        int getNU(string uType);

        /// <summary>
        /// Each overload step adds one argument to the previous one: getU(), then getU(solnum),
        /// then getU(solnum, uType), then getU(solnum, uType, uNum). The imaginary and isReal
        /// families mirror this pattern.
        /// </summary>
        double[] getU();

        double[] getU(int solnum);

        double[] getU(int solnum, string uType);

        double[] getU(int solnum, string uType, int uNum);

        double[] getPVals();

        double[] getPVals(int solnum);

        double[] getUDot();

        double[] getUDot(int solnum);

        double[] getUImag();

        double[] getUImag(int solnum);

        double[] getUImag(int solnum, string uType);

        double[] getUImag(int solnum, string uType, int uNum);

        double[] getPValsImag();

        double[] getPValsImag(int solnum);

        double[] getUDotImag();

        double[] getUDotImag(int solnum);

        /// <summary>
        /// attach takes a study string, and detach and isAttached pair with it. Separately,
        /// study(tag) and study() set and read a tag string.
        /// </summary>
        bool isAttached();

        void attach(string study);

        void detach();

        void study(string tag);

        string study();

        void updateSolution();

        bool isRealU();

        bool isRealU(int solnum);

        bool isRealU(int solnum, string uType);

        bool isRealU(int solnum, string uType, int uNum);

        bool isRealPVals();

        bool isRealUDot();

        bool isRealUDot(int solnum);

        /// <summary>
        /// Block getters add start and stop indices after the same solnum, uType and uNum prefix
        /// that the getU overloads use.
        /// </summary>
        double[] getUBlock(int start, int stop);

        double[] getUBlock(int solnum, int start, int stop);

        double[] getUBlock(int solnum, string uType, int start, int stop);

        double[] getUBlock(int solnum, string uType, int uNum, int start, int stop);

        double[] getUDotBlock(int start, int stop);

        double[] getUDotBlock(int solnum, int start, int stop);

        double[] getUImagBlock(int start, int stop);

        double[] getUImagBlock(int solnum, int start, int stop);

        double[] getUImagBlock(int solnum, string uType, int start, int stop);

        double[] getUImagBlock(int solnum, string uType, int uNum, int start, int stop);

        double[] getUDotImagBlock(int start, int stop);

        double[] getUDotImagBlock(int solnum, int start, int stop);

        XmeshInfo xmeshInfo();

        XmeshInfo xmeshInfo(string meshCase);

        /// <summary>
        /// Each setter exists with and without a leading solnum, matching the shorter getter
        /// overloads.
        /// </summary>
        void setU(double[] val);

        void setU(int solnum, double[] val);

        void setUImag(double[] val);

        void setUImag(int solnum, double[] val);

        void setPNames(string[] names);

        void setPVals(double[] val);

        void setPVals(int solnum, double[] val);

        void setPValsImag(double[] val);

        void setPValsImag(int solnum, double[] val);

        void setUDot(double[] val);

        void setUDot(int solnum, double[] val);

        void setUDotImag(double[] val);

        void setUDotImag(int solnum, double[] val);

        void createSolution();

        /// <summary>
        /// Block setters take a start index but no stop, unlike the block getters, which take both.
        /// </summary>
        void setUBlock(double[] val, int start);

        void setUBlock(int solnum, double[] val, int start);

        void setUImagBlock(double[] val, int start);

        void setUImagBlock(int solnum, double[] val, int start);

        void setUDotBlock(double[] val, int start);

        void setUDotBlock(int solnum, double[] val, int start);

        void setUDotImagBlock(double[] val, int start);

        void setUDotImagBlock(int solnum, double[] val, int start);

        /// <summary>
        /// getSize, xmeshInfo and getMesh each have a variant that takes an integer iMulti
        /// alongside the plain form, and getSizeMulti returns an int array.
        /// </summary>
        int getDefaultSolnum();

        int[] getSize(int iMulti);

        int[] getSizeMulti();

        XmeshInfo xmeshInfo(int iMulti);

        string getMesh(string geom);

        string getMesh(string geom, int iMulti);

        bool isInitialized();

        void runFromTo(string fstartname, string fstopname);

        string getSequenceType();

        /// <summary>
        /// Returns a SolverFeature, the same type that feature(tag) returns, so a newly created
        /// step can be configured straight away.
        /// </summary>
        SolverFeature create(string tag, string oper);
    }
}
