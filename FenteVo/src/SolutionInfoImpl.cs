using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
	/// <summary>
	/// COM-wrapper
	/// </summary>
	[ComVisible(true)]
		[ClassInterface(ClassInterfaceType.None)]
	public class SolutionInfoImpl : SolutionInfo {
		/// <summary>
		/// This is the solution information every member forwards to. It is fixed at construction
		/// and never reassigned.
		/// </summary>
		private VelteLix.SolutionInfo r;
		internal SolutionInfoImpl(VelteLix.SolutionInfo r) {
			this.r = r;
		}

		public int[] getIndices(int level, ref int[] levels)
		{
			// levels is declared ref only to fit the COM signature. The reference is passed on as
			// it is and never reassigned here, so the caller's variable is left pointing to the
			// same array.
			int[] ret = r.getIndices(level, levels);
			int[] ret2 = ret;
			return ret2;

		}
		/// <summary>
		/// This forwards to the differently spelled getIndicies of the underlying API, kept as its
		/// own member next to getIndices.
		/// </summary>
		public int[] getIndicies(int arg0, ref int[] arg1)
		{
			// arg1 is forwarded the same way as levels in getIndices. The wrapper never replaces
			// the array reference.
			int[] ret = r.getIndicies(arg0, arg1);
			int[] ret2 = ret;
			return ret2;

		}
		public string getLevelDescription(int level)
		{
			string ret = r.getLevelDescription(level);
			string ret2 = ret;
			return ret2;

		}
		public string[] getLevelNames()
		{
			string[] ret = r.getLevelNames();
			string[] ret2 = ret;
			return ret2;

		}
		public int getLevels()
		{
			int ret = r.getLevels();
			int ret2 = ret;
			return ret2;

		}
		public int getMaxInner(ref int[] outersolnum)
		{
			// outersolnum is declared ref for COM marshalling only. The array reference is passed
			// on as it is.
			int ret = r.getMaxInner(outersolnum);
			int ret2 = ret;
			return ret2;

		}
		public int getMaxLevels()
		{
			int ret = r.getMaxLevels();
			int ret2 = ret;
			return ret2;

		}
		public string getName(int level)
		{
			string ret = r.getName(level);
			string ret2 = ret;
			return ret2;

		}
		public int[] getOuterSolnum()
		{
			int[] ret = r.getOuterSolnum();
			int[] ret2 = ret;
			return ret2;

		}
		public string[] getPNamesOuter()
		{
			string[] ret = r.getPNamesOuter();
			string[] ret2 = ret;
			return ret2;

		}
		public string[] getPUnitsOuter()
		{
			string[] ret = r.getPUnitsOuter();
			string[] ret2 = ret;
			return ret2;

		}
		public string getSol(int outersolnum)
		{
			string ret = r.getSol(outersolnum);
			string ret2 = ret;
			return ret2;

		}
		public string[] getSolDescriptions(int level, ref int[] levels, bool paramInclusion, bool indexInclusion)
		{
			// The two flags are passed through in order, paramInclusion first and then
			// indexInclusion, so they must keep this order to match the underlying signature.
			string[] ret = r.getSolDescriptions(level, levels, paramInclusion, indexInclusion);
			string[] ret2 = ret;
			return ret2;

		}
		public int[] getSolnum(int outersolnum, bool strict)
		{
			int[] ret = r.getSolnum(outersolnum, strict);
			int[] ret2 = ret;
			return ret2;

		}
		public string[] getSplitLevelDescriptions()
		{
			string[] ret = r.getSplitLevelDescriptions();
			string[] ret2 = ret;
			return ret2;

		}
		public string[] getSplitLevelNames()
		{
			string[] ret = r.getSplitLevelNames();
			string[] ret2 = ret;
			return ret2;

		}
		public string[] getSplitLevelUnits()
		{
			string[] ret = r.getSplitLevelUnits();
			string[] ret2 = ret;
			return ret2;

		}
		public string[] getSplitName(int level)
		{
			string[] ret = r.getSplitName(level);
			string[] ret2 = ret;
			return ret2;

		}
		public string[] getSplitUnit(int level)
		{
			string[] ret = r.getSplitUnit(level);
			string[] ret2 = ret;
			return ret2;

		}
		public string getUnit(string name)
		{
			string ret = r.getUnit(name);
			string ret2 = ret;
			return ret2;

		}
		public double[,] getVals(int level, ref int[] levels)
		{
			// The underlying API returns an array of arrays. ja2a converts it to a rectangular
			// double[,] for COM clients, so a result with three rows of four values arrives as a
			// 3x4 array.
			double[,] ret = ConvertUtils.ja2a(r.getVals(level, levels));
			double[,] ret2 = ret;
			return ret2;

		}
		public double[,] getValsImag(int level, ref int[] levels)
		{
			// The imaginary parts are converted the same way as getVals, so both results index
			// rows and columns alike.
			double[,] ret = ConvertUtils.ja2a(r.getValsImag(level, levels));
			double[,] ret2 = ret;
			return ret2;

		}
		public bool isStructured()
		{
			bool ret = r.isStructured();
			bool ret2 = ret;
			return ret2;

		}
		public bool isValid([Optional] object o1) {
			// Missing calls the getter with no argument. A boxed bool is unboxed and passed on.
			// Any other type, including an int a script might send for true, throws.
			if ( o1 is System.Reflection.Missing ) {
			bool ret = r.isValid();
			bool ret2 = ret;
          	return ret2;
			}
			if ( o1 is bool ) {
			bool ret = r.isValid((bool) o1);
			bool ret2 = ret;
          	return ret2;
			}
          throw new System.ArgumentException("Invalid argument type for function: SolutionInfo.isValid");
		}
		/// <summary>
		/// There are two overloads, told apart by the fourth argument. The first three must always
		/// be int[], int[] and bool, and a fourth bool selects the longer overload.
		/// </summary>
		public int[,] mapToLevel([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4) {
			// Script arrays must arrive as int[]. A variant array of another element type fails
			// every check and reaches the exception.
			if ( o1 is int[] && o2 is int[] && o3 is bool && o4 is System.Reflection.Missing ) {
			// The jagged int result is reshaped into int[,] before it is returned.
			int[,] ret = ConvertUtils.ja2a(r.mapToLevel((int[]) o1, (int[]) o2, (bool) o3));
			int[,] ret2 = ret;
          	return ret2;
			}
			if ( o1 is int[] && o2 is int[] && o3 is bool && o4 is bool ) {
			int[,] ret = ConvertUtils.ja2a(r.mapToLevel((int[]) o1, (int[]) o2, (bool) o3, (bool) o4));
			int[,] ret2 = ret;
          	return ret2;
			}
          // Reached when any of the first three arguments is missing or has the wrong runtime
          // type.
          throw new System.ArgumentException("Invalid argument type for function: SolutionInfo.mapToLevel");
		}
		public int[,] mapToSolnum(ref int[,] levelSetting, bool expandInput)
		{
			// This converts in both directions. The rectangular levelSetting becomes jagged for
			// the call, and the jagged result becomes rectangular again. Each row of levelSetting
			// becomes one inner array.
			int[,] ret = ConvertUtils.ja2a(r.mapToSolnum(ConvertUtils.a2ja(levelSetting), expandInput));
			int[,] ret2 = ret;
			return ret2;

		}
		#region PrimitiveModelEntity members
		/// <summary>
		/// Allows to toggle the active state of this model
		/// entity.
		/// </summary>
		/// <param name="flag">The new active state flag.</param>
		/// <returns>This model entity.</returns>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the author of this model entity.
		/// </summary>
		/// <returns>The author of this model entity.</returns>
		public string get_author()
		{
			string ret = ((VelteLix.ModelEntity)r).author();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Sets the author of this model entity.
		/// </summary>
		/// <param name="name">The new author of this model entity.</param>
		/// <returns>This model entity.</returns>
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the comments of this model entity.
		/// </summary>
		/// <returns>The comments of this model entity.</returns>
		public string get_comments()
		{
			string ret = ((VelteLix.ModelEntity)r).comments();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Sets the comments of this model entity.
		/// </summary>
		/// <param name="comment">The new comments of this model entity.</param>
		/// <returns>This model entity.</returns>
		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the creation date of this model entity.
		/// </summary>
		/// <returns>The creation date of this model entity.</returns>
		public string dateCreated()
		{
			string ret = ((VelteLix.ModelEntity)r).dateCreated();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Returns the last modification date of this model entity.
		/// </summary>
		/// <returns>The last modification date of this model entity.</returns>
		public string dateModified()
		{
			string ret = ((VelteLix.ModelEntity)r).dateModified();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Sets and gets the reference manual markdown id of this model entity.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if ( o1 is System.Reflection.Missing ) {
			string ret = ((VelteLix.ModelEntity)r).docMarker();
			string ret2 = ret;
          	return ret2;
			}
			if ( o1 is string ) {
			string ret = ((VelteLix.ModelEntity)r).docMarker((string) o1);
			string ret2 = ret;
          	return ret2;
			}
          throw new System.ArgumentException("Invalid argument type for function: SolutionInfo.docMarker");
		}
		public string help([Optional] object o1) {
			if ( o1 is System.Reflection.Missing ) {
			string ret = ((VelteLix.ModelEntity)r).help();
			string ret2 = ret;
          	return ret2;
			}
			if ( o1 is string ) {
			string ret = ((VelteLix.ModelEntity)r).help((string) o1);
			string ret2 = ret;
          	return ret2;
			}
          throw new System.ArgumentException("Invalid argument type for function: SolutionInfo.help");
		}
		/// <summary>
		/// Returns the unique icon name of this model entity.
		/// </summary>
		/// <returns>The unique icon name of this model entity.</returns>
		public string icon()
		{
			string ret = ((VelteLix.ModelEntity)r).icon();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Returns true if this model entity is active and false otherwise.
		/// </summary>
		/// <returns>True if this model entity is active and false otherwise.</returns>
		public bool isActive()
		{
			bool ret = ((VelteLix.ModelEntity)r).isActive();
			bool ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Returns the label (i.e. GUI name) of this model entity.
		/// </summary>
		/// <returns>The label (i.e. the GUI name) of this model entity.</returns>
		public string get_label()
		{
			string ret = ((VelteLix.ModelEntity)r).label();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Sets the label (i.e. GUI name) of this model entity.
		/// </summary>
		/// <param name="label">The new label (i.e. GUI name) of this model entity.</param>
		/// <returns>This model entity.</returns>
		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the name of the user that did last modify this model entity.
		/// </summary>
		/// <returns>Returns the name of the user that did last modify this model entity.</returns>
		public string lastModifiedBy()
		{
			string ret = ((VelteLix.ModelEntity)r).lastModifiedBy();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Returns the tag (i.e. unique name) of the current model of this model
		/// entity.
		/// </summary>
		/// <returns>The tag (i.e unique name) of the current model of this model entity.</returns>
		public string get_model()
		{
			string ret = ((VelteLix.ModelEntity)r).model();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Sets the model of this model entity.
		/// </summary>
		/// <param name="modelTag">The new tag of the model of this model entity.</param>
		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the (model) namespace prefix of this model entity.
		/// </summary>
		/// <returns>The namespace prefix (similar to the tag) of this model entity.</returns>
		public string get_name()
		{
			string ret = ((VelteLix.ModelEntity)r).name();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Sets the (model) namespace prefix of this model entity.
		/// </summary>
		/// <param name="arg0">Model namespace prefix (similar to the tag) of this model entity.</param>
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Resets the author of this model entity.
		/// </summary>
		/// <returns>This model entity.</returns>
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the scope of this model entity.
		/// </summary>
		/// <returns>The scope of this model entity.</returns>
		public string scope()
		{
			string ret = ((VelteLix.ModelEntity)r).scope();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Returns the tag (i.e. unique name) of this model entity.
		/// </summary>
		/// <returns>The tag (i.e. unique name) of this model entity.</returns>
		public string get_tag()
		{
			string ret = ((VelteLix.ModelEntity)r).tag();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Sets the tag (i.e. unique name) of this model entity.
		/// </summary>
		/// <param name="tag">The new tag of this model entity.</param>
		/// <returns>This model entity.</returns>
		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		/// <summary>
		/// Returns the creation time of this model entity.
		/// </summary>
		/// <returns>The creation time of this model entity.</returns>
		public long timeCreated()
		{
			long ret = ((VelteLix.ModelEntity)r).timeCreated();
			long ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Returns the last modification time of this model entity.
		/// </summary>
		/// <returns>The last modification time of this model entity.</returns>
		public long timeModified()
		{
			long ret = ((VelteLix.ModelEntity)r).timeModified();
			long ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Returns the version of this model entity.
		/// </summary>
		/// <returns>The version of this model entity.</returns>
		public string get_version()
		{
			string ret = ((VelteLix.ModelEntity)r).version();
			string ret2 = ret;
			return ret2;
		}
		/// <summary>
		/// Sets the version of this model entity.
		/// </summary>
		/// <param name="version">The new version of this model entity.</param>
		/// <returns>This model entity.</returns>
		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity ret2 = new ModelEntityImpl(ret);
			return ret2;
		}
		#endregion

		#region Equals & hashcode
		public override string ToString()
		{
			return ((Object)r).ToString();
		}
		public override int GetHashCode()
		{
			return ((Object)r).GetHashCode();
		}
		public override bool Equals(Object obj)
		{
			// Only another SolutionInfoImpl can be equal, decided by the wrapped objects' own
			// Equals.
			SolutionInfoImpl wrapper = obj as SolutionInfoImpl;
      if (wrapper == null)
				return false;
			return ((Object)r).Equals(wrapper.r);
		}
		#endregion
		public PrimitiveModelEntity getContainer()
		{
			// The parent comes back as a generic PrimitiveModelEntity wrapper, whatever its actual
			// type.
			VelteLix.PrimitiveModelEntity ret = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity ret2 = new PrimitiveModelEntityImpl(ret);
			return ret2;
		}
		public string getDisplayString()
		{
			string ret = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
			string ret2 = ret;
			return ret2;
		}
	}
}
