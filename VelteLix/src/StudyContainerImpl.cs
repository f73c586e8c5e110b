using System;
using System.Linq;
using VelteLix.Engine;

namespace VelteLix {
  /// <summary>
  /// A study object can be a study or a sequence of solvers
  /// </summary>
	public class StudyContainerImpl : StudyContainer {

    /// <summary>
		/// A constructor that accepts an Id that points to a unique object within Rennetor Mirror
		/// </summary>
		/// <param name="ModelID"></param>
		/// <param name="ObjectID"></param>
    /// <param name="ObjectLocation"></param>
		internal StudyContainerImpl(int ModelID, int ObjectID, int [] ObjectLocation) {
			// The ids are stored unchanged and the setters are private, so Equals and GetHashCode
			// stay stable for the object's lifetime.
			this.ModelID = ModelID;
			this.ObjectID = ObjectID;
      this.ObjectLocation = ObjectLocation;
		}

    /// <summary>
    /// Get Model ID
    /// </summary>
    public int ModelID { get; private set; }
    /// <summary>
    /// Get Object ID
    /// </summary>
    public int ObjectID { get; private set; }

    /// <summary>
    /// Object Location
    /// </summary>
    public int[] ObjectLocation { get; private set; }

    /// <summary>
    /// Determine if a study object is the same as another object
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj) {
      var other = obj as StudyContainerImpl;
      // The location arrays are compared item by item, so two copies with equal contents count as
      // equal, and a null ObjectLocation on either side throws from SequenceEqual.
      return (other != null) && (ModelID == other.ModelID) && (ObjectID == other.ObjectID) && ObjectLocation.SequenceEqual(other.ObjectLocation);
    }

    /// <summary>
    /// Returns a hash code for this object.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode() {
      // Multiplication binds tighter than XOR, giving (ModelID * 8191) ^ ObjectID; for example, 1
      // and 2 give 8191 ^ 2 = 8189. ObjectLocation is not used, which is allowed because equal
      // objects still get equal hashes.
      return ModelID * 8191 ^ ObjectID;
    }

    /// <summary>
    /// String that says what kind of object this is.
    /// </summary>
    /// <returns></returns>
    public override String ToString() {
      // The text comes from the engine on every call, so printing or debugging this object makes a
      // remote call.
      return (String)APIEngine.RunMethod(this, "toString");
    }
  }
}
