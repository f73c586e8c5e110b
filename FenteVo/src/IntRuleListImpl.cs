/*
 * Wraps a VelteLix.IntRuleList for COM callers, forwarding list operations such as creating,
 * copying, duplicating, looking up and removing rules by tag. List operations reach the wrapped
 * object through a cast to VelteLix.ModelEntityList<VelteLix.IntRule>. Entity metadata goes
 * through casts to ModelEntity and PrimitiveModelEntity. Each returned rule is wrapped in a new
 * IntRuleImpl and each returned ModelEntity in a new ModelEntityImpl, so results stay usable
 * through the FenteVo interfaces. Overloaded VelteLix methods appear as single COM methods with
 * optional object parameters, dispatched on the run-time types of the arguments.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo {
/// <summary>
/// With ClassInterfaceType.None, COM clients bind only to the IntRuleList interface members.
/// </summary>
[ComVisible(true), ClassInterfaceAttribute(ClassInterfaceType.None)]
public class IntRuleListImpl : IntRuleList {
	
	/// <summary>
	/// The wrapped list. It is stored once under its own type and cast to its base types inside
	/// each member that needs them.
	/// </summary>
	VelteLix.IntRuleList r;
	
	/// <summary>
	/// Internal constructor, so instances come only from FenteVo code. No null check is made on the
	/// list passed in.
	/// </summary>
	internal IntRuleListImpl(VelteLix.IntRuleList r) {
		this.r = r;
	}
	
	/// <summary>
	/// The only list operation called on r without a cast. It passes both the new rule's tag and
	/// frameTag through, and wraps the created rule in a new IntRuleImpl.
	/// </summary>
	public IntRule create(string tag, string frameTag)
	{
		VelteLix.IntRule temp1 = r.create(tag, frameTag)  ;
		IntRule temp2 = new IntRuleImpl(temp1)  ;
		return temp2  ;
	}
	
	/// <summary>
	/// clear and remove return nothing, so there is no wrapper to continue from after them.
	/// </summary>
	public void clear()
	{
		((VelteLix.ModelEntityList<VelteLix.IntRule>)r).clear();
	}
	
	/// <summary>
	/// Two VelteLix overloads share this COM entry point, tested in order. Two strings with the
	/// third argument omitted (Missing) call the two-argument copy. Three strings call the
	/// three-argument copy. For example, copy("a", "b") from COM takes the first branch because o3
	/// arrives as Missing. A null or non-string argument, or only o1 supplied, matches neither
	/// branch and throws ArgumentException.
	/// </summary>
	public IntRule copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
	{
		if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
			VelteLix.IntRule temp1 = ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).copy((string)o1, (string)o2)  ;
			IntRule temp2 = new IntRuleImpl(temp1)  ;
			return temp2  ;
		} else if (o1 is string && o2 is string && o3 is string) {
			VelteLix.IntRule temp1 = ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).copy((string)o1, (string)o2, (string)o3)  ;
			IntRule temp2 = new IntRuleImpl(temp1)  ;
			return temp2  ;
		} else {
			throw new System.ArgumentException("Invalid argument type for function: IntRuleList.copy");
		}
	}
	
	/// <summary>
	/// copyTo, duplicate and duplicateTo take plain strings, so there is no run-time dispatch. Each
	/// wraps the returned rule in a new IntRuleImpl.
	/// </summary>
	public IntRule copyTo(string newTag, string tag, string insertAfter)
	{
		VelteLix.IntRule temp1 = ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).copyTo(newTag, tag, insertAfter)  ;
		IntRule temp2 = new IntRuleImpl(temp1)  ;
		return temp2  ;
	}
	
	public IntRule duplicate(string newTag, string tag)
	{
		VelteLix.IntRule temp1 = ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).duplicate(newTag, tag)  ;
		IntRule temp2 = new IntRuleImpl(temp1)  ;
		return temp2  ;
	}
	
	public IntRule duplicateTo(string newTag, string tag, string insertAfter)
	{
		VelteLix.IntRule temp1 = ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).duplicateTo(newTag, tag, insertAfter)  ;
		IntRule temp2 = new IntRuleImpl(temp1)  ;
		return temp2  ;
	}
	
	/// <summary>
	/// The rule found by tag is wrapped without a null test on the VelteLix result.
	/// </summary>
	public IntRule get(string tag)
	{
		VelteLix.IntRule temp1 = ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).get(tag)  ;
		IntRule temp2 = new IntRuleImpl(temp1)  ;
		return temp2  ;
	}
	
	/// <summary>
	/// index and size return the VelteLix integers unchanged. No range is checked in this wrapper.
	/// </summary>
	public int index(string tag)
	{
		return ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).index(tag);
	}
	
	public void remove(string tag)
	{
		((VelteLix.ModelEntityList<VelteLix.IntRule>)r).remove(tag);
	}
	
	public int size()
	{
		return ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).size();
	}
	
	public string[] tags()
	{
		return ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).tags();
	}
	
	/// <summary>
	/// Forwards the requested tag to VelteLix and returns its string result with no change here.
	/// </summary>
	public string uniquetag(string tag)
	{
		return ((VelteLix.ModelEntityList<VelteLix.IntRule>)r).uniquetag(tag);
	}
	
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
	/// A Missing argument calls the parameterless docMarker, and a string calls the one-argument
	/// form. Null or any other type throws ArgumentException naming IntRuleList.docMarker.
	/// </summary>
	public string docMarker([Optional] object o1)
	{
		if (o1 is System.Reflection.Missing) {
			return ((VelteLix.ModelEntity)r).docMarker();
		} else if (o1 is string) {
			return ((VelteLix.ModelEntity)r).docMarker((string)o1);
		} else {
			throw new System.ArgumentException("Invalid argument type for function: IntRuleList.docMarker");
		}
	}
	
	/// <summary>
	/// Same dispatch as docMarker, but for help. The exception message names IntRuleList.help.
	/// </summary>
	public string help([Optional] object o1)
	{
		if (o1 is System.Reflection.Missing) {
			return ((VelteLix.ModelEntity)r).help();
		} else if (o1 is string) {
			return ((VelteLix.ModelEntity)r).help((string)o1);
		} else {
			throw new System.ArgumentException("Invalid argument type for function: IntRuleList.help");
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
	/// Equality follows the wrapped VelteLix list, matching GetHashCode. A wrapper of any other
	/// class, or null, is never equal.
	/// </summary>
	public override bool Equals(object obj) {
		IntRuleListImpl target = obj as IntRuleListImpl;
		if (target == null) {
			return false;
		}
		return r.Equals(target.r);
	}

		/// <summary>
		/// The container is reached through a PrimitiveModelEntity cast and wrapped in a new
		/// PrimitiveModelEntityImpl.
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
