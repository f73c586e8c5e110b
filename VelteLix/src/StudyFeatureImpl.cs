using System;
using VelteLix.Engine;

namespace VelteLix {
  /// <summary>
  /// This class holds a feature  in an study 
  /// </summary>
	public class StudyFeatureImpl : PropFeatureImpl, StudyFeature {

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="ModelID"></param>
    /// <param name="ObjectID"></param>
    /// <param name="ObjectLocation"></param>
    internal StudyFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }

    /// <summary>
    /// Return the feature type. 
    /// </summary>
    /// <returns></returns>
    public System.String type() {
      // Sent with no arguments, so the engine uses its method that takes none.
      return (System.String)APIEngine.RunMethod(this, "type");
    }

    /// <summary>
    /// With one argument this reads the mesh assigned to geom; the two-argument overload sets it.
    /// </summary>
    public System.String mesh(System.String geom) {
      return (System.String)APIEngine.RunMethod(this, "mesh", new Object[] { 0, geom });
    }
    public StudyFeature mesh(System.String geom, System.String mesh) {
      // The setter returns a StudyFeature so that calls can be chained.
      return (StudyFeature)APIEngine.RunMethod(this, "mesh", new Object[] { 0, geom, 0, mesh });
    }

    public MultigridLevelList mglevel() {
      return (MultigridLevelList)APIEngine.RunMethod(this, "mglevel");
    }
    public MultigridLevel mglevel(System.String level) {
      // The level name is sent as one string pair.
      return (MultigridLevel)APIEngine.RunMethod(this, "mglevel", new Object[] { 0, level });
    }
    /// <summary>
    /// Activate or deactivate the physics interface
    /// </summary>
    /// <param name="physics"></param>
    /// <param name="state"></param>
    /// <returns></returns>
    public StudyFeature activate(System.String physics, System.Boolean state) {
      // Code 3 marks a Boolean argument, which separates this setter from the one-argument getter
      // with the same remote name.
      return (StudyFeature)APIEngine.RunMethod(this, "activate", new Object[] { 0, physics, 3, state });
    }

    /// <summary>
    /// Get Physics interface activation
    /// </summary>
    /// <param name="physics"></param>
    /// <returns></returns>
    public System.Boolean activate(System.String physics) {
      // The boolean reply is unboxed directly, so a reply of any other type throws
      // InvalidCastException.
      return (System.Boolean) APIEngine.RunMethod(this, "activate", new Object[] { 0, physics });
    }

    /// <summary>
    /// Set physics interface discretization
    /// </summary>
    /// <param name="physics"></param>
    /// <param name="disc"></param>
    /// <returns></returns>
    public StudyFeature discretization(System.String physics, System.String disc) {
      // physics and disc are sent in that order, both as strings.
      return (StudyFeature)APIEngine.RunMethod(this, "discretization", new Object[] { 0, physics, 0, disc });
    }

    public System.String discretization(System.String physics) {
      // The getter sends only physics and returns the current discretization name as a string.
      return (System.String)APIEngine.RunMethod(this, "discretization", new Object[] { 0, physics });
    }

  }
}
