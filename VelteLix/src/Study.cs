/*
 * Declares a study entity holding study features. It has run entry points, generation of solver
 * sequences by type string, a store-solution flag, and the last computation time as a long or as a
 * formatted string.
 */
namespace VelteLix
{
    public interface Study : ModelEntity, StudyContainer
    {
        long getLastComputationTime();

        StudyFeatureList feature();

        StudyFeature feature(string study);

        void run();

        void runNoGen();

        void createAutoSequences(string type);

        void showAutoSequences(string type);

        string[] getSolverSequences(string type);

        StudyFeature create(string tag, string type);

        bool isStoreSolution();

        void setStoreSolution(bool store);

        string getLastComputationTime(string format);

    		 void continueRun();
    }
}
