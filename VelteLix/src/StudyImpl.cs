/*
 * Proxy for a study. Each member hands APIEngine.RunMethod a method name and, for arguments, a
 * type tag before each value, then casts the returned object to the declared type. The class adds
 * no fields; the model, object and location IDs go straight to the base constructor.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class StudyImpl: ModelEntityImpl, Study {

  internal StudyImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region Study interface
  /// <summary>
  /// The reply is unboxed with a cast to long, so a reply that is null or not a boxed long throws
  /// at this line.
  /// </summary>
  public long getLastComputationTime() { return (long) APIEngine.RunMethod(this, "getLastComputationTime"); }
  public StudyFeatureList feature() { return (StudyFeatureList) APIEngine.RunMethod(this, "feature"); }
  public StudyFeature feature(string study) { return (StudyFeature) APIEngine.RunMethod(this, "feature", TYPE_String, study); }
  public void run() { APIEngine.RunMethod(this, "run"); }
  public void runNoGen() { APIEngine.RunMethod(this, "runNoGen"); }
  public void createAutoSequences(string type) { APIEngine.RunMethod(this, "createAutoSequences", TYPE_String, type); }
  public void showAutoSequences(string type) { APIEngine.RunMethod(this, "showAutoSequences", TYPE_String, type); }
  public string[] getSolverSequences(string type) { return (string[]) APIEngine.RunMethod(this, "getSolverSequences", TYPE_String, type); }
  public StudyFeature create(string tag, string type) { return (StudyFeature) APIEngine.RunMethod(this, "create", TYPE_String, tag, TYPE_String, type); }
  public bool isStoreSolution() { return (bool) APIEngine.RunMethod(this, "isStoreSolution"); }
  public void setStoreSolution(bool store) { APIEngine.RunMethod(this, "setStoreSolution", TYPE_Boolean, store); }
  /// <summary>
  /// Same remote name as the parameterless overload, but the extra format string changes the call,
  /// and the reply is cast to string rather than long.
  /// </summary>
  public string getLastComputationTime(string format) { return (string) APIEngine.RunMethod(this, "getLastComputationTime", TYPE_String, format); }
  #endregion Study interface
		/// <summary>
		/// Sends continueRun with no arguments and discards any reply.
		/// </summary>
		public void continueRun() {
			APIEngine.RunMethod(this, "continueRun");
		}
	} //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
