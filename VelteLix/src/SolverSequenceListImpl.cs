/*
 * Wraps the collection of solver sequences. Like the single-sequence proxy, each member forwards
 * to APIEngine.RunMethod with this list, a method name and its numbered arguments, and casts the
 * reply.
 */
using System;
using VelteLix.Engine;
using System.Runtime.CompilerServices;

namespace VelteLix {
  /// <summary>
  /// This class holds a list of solver sequence objects
  /// </summary>
  public class SolverSequenceListImpl : ModelEntityListImpl<SolverSequence>, SolverSequenceList {

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="ModelID"></param>
    /// <param name="ObjectID"></param>
    /// <param name="ObjectLocation"></param>
    internal SolverSequenceListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
    public SolverSequence create(System.String tag) {
      return (SolverSequence) APIEngine.RunMethod(this, "create", new Object[] { 0, tag });
    }
    public SolverSequence create(System.String tag, System.String studyTag) {
      return (SolverSequence) APIEngine.RunMethod(this, "create", new Object[] { 0, tag, 0, studyTag });
    }
    /// <summary>
    /// Each extra tag adds a { 0, tag } pair, so this overload sends six elements.
    /// </summary>
    public SolverSequence create(System.String tag, System.String studyTag, System.String variablesTag) {
      return (SolverSequence) APIEngine.RunMethod(this, "create", new Object[] { 0, tag, 0, studyTag, 0, variablesTag });
    }
    public void run() {
      APIEngine.RunMethod(this, "run");
    }
		public string docMarker() {
			return (string) APIEngine.RunMethod(this, "docMarker");
  }
		public string docMarker(string arg1) {
			// The number and argument go straight to RunMethod instead of inside an Object array
			// built here.
			return (string) APIEngine.RunMethod(this, "docMarker", 0, arg1);
  }
		public long timeCreated() {
			// Unboxed to long, so the engine must return a boxed Int64.
			return (long) APIEngine.RunMethod(this, "timeCreated");
  }
		public long timeModified() {
			return (long) APIEngine.RunMethod(this, "timeModified");
  }
  }
}
