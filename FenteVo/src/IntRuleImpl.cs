/*
 * Exposes a VelteLix.IntRule to COM callers through the FenteVo.IntRule interface. It holds the
 * wrapped rule and forwards each call to it. When a call returns a VelteLix entity, the result is
 * wrapped in a new FenteVo wrapper (IntRuleFeatureImpl, IntRuleImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl), so COM code never handles a VelteLix type directly. Inherited members
 * reach the wrapped rule by casting it to VelteLix.ModelEntity or VelteLix.PrimitiveModelEntity at
 * each call. Optional COM arguments are resolved at run time: an omitted one arrives as
 * System.Reflection.Missing and selects the parameterless overload.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo {
/// <summary>
/// ClassInterfaceType.None means COM clients see only the members of the implemented interfaces,
/// not a generated class interface.
/// </summary>
[ComVisible(true), ClassInterfaceAttribute(ClassInterfaceType.None)]
public class IntRuleImpl : IntRule {
	
	/// <summary>
	/// The wrapped VelteLix rule. Every member forwards through it, and Equals and GetHashCode are
	/// defined by it.
	/// </summary>
	VelteLix.IntRule r;
	
	/// <summary>
	/// Internal, so only FenteVo code can wrap a VelteLix rule. The argument is stored as given,
	/// with no null check.
	/// </summary>
	internal IntRuleImpl(VelteLix.IntRule r) {
		this.r = r;
	}
	
	/// <summary>
	/// The feature returned by VelteLix is wrapped in a new IntRuleFeatureImpl, so each call yields
	/// a distinct wrapper object.
	/// </summary>
	public IntRuleFeature create(string tag)
	{
		VelteLix.IntRuleFeature temp1 = r.create(tag)  ;
		IntRuleFeature temp2 = new IntRuleFeatureImpl(temp1)  ;
		return temp2  ;
	}
	
	public IntRuleFeatureList feature()
	{
		VelteLix.IntRuleFeatureList temp1 = r.feature()  ;
		IntRuleFeatureList temp2 = new IntRuleFeatureListImpl(temp1)  ;
		return temp2  ;
	}
	
	/// <summary>
	/// The get_ prefix separates this single-tag lookup from the parameterless feature() list
	/// accessor. Both forward to overloads of r.feature.
	/// </summary>
	public IntRuleFeature get_feature(string tag)
	{
		VelteLix.IntRuleFeature temp1 = r.feature(tag)  ;
		IntRuleFeature temp2 = new IntRuleFeatureImpl(temp1)  ;
		return temp2  ;
	}
	
	public string get_frame() {
		return r.frame();
	}
	
	/// <summary>
	/// Pairs with get_frame as a setter-style call. It returns a new IntRuleImpl around whatever
	/// VelteLix returns, not this instance.
	/// </summary>
	public IntRule frame(string frameTag)
	{
		VelteLix.IntRule temp1 = r.frame(frameTag)  ;
		IntRule temp2 = new IntRuleImpl(temp1)  ;
		return temp2  ;
	}
	
	/// <summary>
	/// Setter-style calls that return a ModelEntity wrap the result in a new ModelEntityImpl, so
	/// chained calls continue through the ModelEntity interface only.
	/// </summary>
	public ModelEntity active(bool flag)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).active(flag)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string get_author() {
		return ((VelteLix.ModelEntity)r).author();
	}
	
	public ModelEntity author(string name)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).author(name)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string get_comments() {
		return ((VelteLix.ModelEntity)r).comments();
	}
	
	public ModelEntity comments(string comment)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).comments(comment)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string dateCreated()
	{
		return ((VelteLix.ModelEntity)r).dateCreated();
	}
	
	public string dateModified()
	{
		return ((VelteLix.ModelEntity)r).dateModified();
	}
	
	/// <summary>
	/// An omitted COM argument arrives as System.Reflection.Missing and selects the parameterless
	/// overload. A string selects the one-argument overload. Any other value, including null,
	/// matches neither test and throws ArgumentException.
	/// </summary>
	public string docMarker([Optional] object o1)
	{
		if (o1 is System.Reflection.Missing) {
			return ((VelteLix.ModelEntity)r).docMarker();
		} else if (o1 is string) {
			return ((VelteLix.ModelEntity)r).docMarker((string)o1);
		} else {
			throw new System.ArgumentException("Invalid argument type for function: IntRule.docMarker");
		}
	}
	
	/// <summary>
	/// Dispatches like docMarker: Missing calls help(), a string calls help(string), and anything
	/// else throws.
	/// </summary>
	public string help([Optional] object o1)
	{
		if (o1 is System.Reflection.Missing) {
			return ((VelteLix.ModelEntity)r).help();
		} else if (o1 is string) {
			return ((VelteLix.ModelEntity)r).help((string)o1);
		} else {
			throw new System.ArgumentException("Invalid argument type for function: IntRule.help");
		}
	}
	
	public string icon()
	{
		return ((VelteLix.ModelEntity)r).icon();
	}
	
	public bool isActive()
	{
		return ((VelteLix.ModelEntity)r).isActive();
	}
	
	public string get_label() {
		return ((VelteLix.ModelEntity)r).label();
	}
	
	public ModelEntity label(string label)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).label(label)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string lastModifiedBy()
	{
		return ((VelteLix.ModelEntity)r).lastModifiedBy();
	}
	
	public string get_model() {
		return ((VelteLix.ModelEntity)r).model();
	}
	
	public ModelEntity model(string modelTag)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).model(modelTag)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string get_name() {
		return ((VelteLix.ModelEntity)r).name();
	}
	
	public ModelEntity name(string arg0)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).name(arg0)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public ModelEntity resetAuthor(string name)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).resetAuthor(name)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public string scope()
	{
		return ((VelteLix.ModelEntity)r).scope();
	}
	
	public string get_tag() {
		return ((VelteLix.ModelEntity)r).tag();
	}
	
	public ModelEntity tag(string tag)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).tag(tag)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public long timeCreated()
	{
		return ((VelteLix.ModelEntity)r).timeCreated();
	}
	
	public long timeModified()
	{
		return ((VelteLix.ModelEntity)r).timeModified();
	}
	
	public string get_version() {
		return ((VelteLix.ModelEntity)r).version();
	}
	
	public ModelEntity version(string version)
	{
		VelteLix.ModelEntity temp1 = ((VelteLix.ModelEntity)r).version(version)  ;
		ModelEntity temp2 = new ModelEntityImpl(temp1)  ;
		return temp2  ;
	}
	
	public override string ToString() {
		return r.ToString();
	}
	
	public override int GetHashCode() {
		return r.GetHashCode();
	}
	
	/// <summary>
	/// Two wrappers are equal when their wrapped rules are equal, so separate wrappers created for
	/// one rule compare equal. GetHashCode uses the same wrapped object to stay consistent with
	/// this.
	/// </summary>
	public override bool Equals(object obj) {
		IntRuleImpl target = obj as IntRuleImpl;
		if (target == null) {
			return false;
		}
		return r.Equals(target.r);
	}

		/// <summary>
		/// Reaches the wrapped rule as a PrimitiveModelEntity. The container is returned wrapped in
		/// PrimitiveModelEntityImpl, whatever its VelteLix subtype.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity temp1 = ((VelteLix.PrimitiveModelEntity)r).getContainer()  ;
			PrimitiveModelEntity temp2 = new PrimitiveModelEntityImpl(temp1)  ;
			return temp2  ;
		}

		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}

}
}
