/*
 * Declares the solver-sequence list. Its create takes a tag and optionally a study tag and a
 * variables tag, and run takes no arguments. It also returns docMarker strings and created and
 * modified times as longs.
 */
namespace VelteLix
{
    public interface SolverSequenceList : ModelEntityList<SolverSequence>
    {
        new SolverSequence create(string tag);

        SolverSequence create(string tag, string studyTag);

        SolverSequence create(string tag, string studyTag, string variablesTag);

        void run();

    		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
    }
}
