using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo 
{
	/// <summary>
	/// <para type="description">Optimization Feature List Interface</para>
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class OptFeatureListImpl : OptFeatureList 
	{
		/// <summary>
		/// The wrapped native list. Members from its base list type are reached through casts to
		/// ModelEntityList of PropFeature.
		/// </summary>
		private VelteLix.OptFeatureList r;

		/// <summary>
		/// Only this assembly creates list wrappers.
		/// </summary>
		internal OptFeatureListImpl(VelteLix.OptFeatureList r) {
			this.r = r;
		}

		/// <summary>
		/// <para type="description">Creates a node with the specified tag tag (String) and type type (as a String), if applicable.</para>
		/// </summary>
		public OptFeature create(string tag) {
			// create is the only member that returns an OptFeatureImpl. Members inherited from the
			// generic list, such as get, copy and duplicate, return PropFeatureImpl, so callers
			// see only PropFeature members on those results.
			VelteLix.OptFeature pres = (r as VelteLix.OptFeatureList).create(tag);
			OptFeature presImpl = new OptFeatureImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Removes all nodes in this list of nodes.</para>
		/// </summary>
		public void clear() {
			(r as VelteLix.ModelEntityList<VelteLix.PropFeature>).clear();
		}

		/// <summary>
		/// <para type="description">copy(String newTag, String tag)</para>
		/// <para type="description">This command makes a copy of a previously created node and adds it to the model as a new node newTag.</para>
		/// <para type="description"></para>
		/// <para type="description">copy(String newTag, String tag, String pos)</para>
		/// <para type="description">Copies a node specified by the parent node and tag string of its location in the model tree to a new position position in the model tree.</para>
		/// </summary>
		public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			// With the third argument omitted, COM passes Missing, and the two-argument copy into
			// a new tag is used.
			if(((o1 is string) && (o2 is string) && (o3 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copy((string)o1, (string)o2);
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// A third string gives the position overload. A third argument of any other type falls
			// through to the ArgumentException.
			if((((o1 is string) && (o2 is string)) && (o3 is string)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copy((string)o1, (string)o2, (string)o3);
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// Reached when either tag is not a string or the third argument is neither Missing nor
			// a string. Nothing is copied in that case.
			throw new ArgumentException("Invalid argument type for function: OptFeatureList.copy");
		}

		/// <summary>
		/// <para type="description">Copies a node specified by the parent node and tag string of its location in the model tree to a new position position in the model tree.</para>
		/// </summary>
		public PropFeature copyTo(string newTag, string tag, string insertAfter) {
			// The insertAfter argument is forwarded unchanged. Where the node ends up when
			// insertAfter is not found is decided by the native list.
			VelteLix.PropFeature pres = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copyTo(newTag, tag, insertAfter);
			PropFeature presImpl = new PropFeatureImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">This command duplicates a prevously created node and adds it to the model as a new node.</para>
		/// </summary>
		public PropFeature duplicate(string newTag, string tag) {
			VelteLix.PropFeature pres = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).duplicate(newTag, tag);
			PropFeature presImpl = new PropFeatureImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Duplicates and inserts a node specified by the tag string of the node to a new position position in the model tree.</para>
		/// </summary>
		public PropFeature duplicateTo(string newTag, string tag, string insertAfter) {
			VelteLix.PropFeature pres = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).duplicateTo(newTag, tag, insertAfter);
			PropFeature presImpl = new PropFeatureImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns a subnode of this list with the given tag tag.</para>
		/// </summary>
		public PropFeature get(string tag) {
			// The result is wrapped whatever the native call returns. An unknown tag's outcome is
			// decided by the native get, not checked here.
			VelteLix.PropFeature pres = (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).get(tag);
			PropFeature presImpl = new PropFeatureImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns the index for a node with the specified tag tag (String) within this list of nodes.</para>
		/// </summary>
		public int index(string tag) {
			// The index is returned unchanged from the native list, with no check for a missing
			// tag here.
			return (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).index(tag);
		}

		/// <summary>
		/// <para type="description">Removes a node with the tag tag from the list of nodes.</para>
		/// </summary>
		public void remove(string tag) {
			(r as VelteLix.ModelEntityList<VelteLix.PropFeature>).remove(tag);
		}

		/// <summary>
		/// <para type="description">Returns the size of this list of nodes.</para>
		/// </summary>
		public int size() {
			// The size is read from the native list on every call and not cached, so it reflects
			// creations and removals made through any wrapper.
			return (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).size();
		}

		/// <summary>
		/// <para type="description">Returns tags (String[]), which is a list containing the tags of all the created nodes in the order they were created.</para>
		/// </summary>
		public string[] tags() {
			// The order follows creation order as reported by the native list, not alphabetical
			// order.
			return (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).tags();
		}

		/// <summary>
		/// <para type="description">Returns tags (String), a unique tag base on the string tag.</para>
		/// </summary>
		public string uniquetag(string tag) {
			// uniquetag returns a tag only and creates no node. The tag is unique only until
			// another node is created, so pass it to create right away.
			return (r as VelteLix.ModelEntityList<VelteLix.PropFeature>).uniquetag(tag);
		}

		/// <summary>
		/// <para type="description">Sets the property local to this node isOn (Boolean).</para>
		/// </summary>
		public ModelEntity active(bool flag) 
		{
			// The list itself is a model entity, so activating or labelling here applies to the
			// list node, not to each feature in it.
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).active(flag);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns author (String) if this node has the author set locally.</para>
		/// </summary>
		public string get_author() 
		{
			return (r as VelteLix.ModelEntity).author();
		}

		/// <summary>
		/// <para type="description">Sets the local author of this node to name.</para>
		/// </summary>
		public ModelEntity author(string name) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).author(name);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns comments (String) if this node has the comments set locally.</para>
		/// </summary>
		public string get_comments() 
		{
			return (r as VelteLix.ModelEntity).comments();
		}

		/// <summary>
		/// <para type="description">Sets the local comments string of this node to comment.</para>
		/// </summary>
		public ModelEntity comments(string comment) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).comments(comment);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Date and time when the feature was created.</para>
		/// </summary>
		public string dateCreated() {
			return (r as VelteLix.ModelEntity).dateCreated();
		}

		/// <summary>
		/// <para type="description">Date and time when the feature was last modified.</para>
		/// </summary>
		public string dateModified() {
			return (r as VelteLix.ModelEntity).dateModified();
		}

		/// <summary>
		/// <para type="description">docMarker()</para>
		/// <para type="description">Returns the documentation marker(s) for the feature.</para>
		/// <para type="description"></para>
		/// <para type="description">docMarker(String separator)</para>
		/// <para type="description">Returns the documentation marker(s) separated by separator.</para>
		/// </summary>
		public string docMarker([Optional] object o1) {
			// Omitted arguments arrive as Missing, which selects the parameterless overload.
			if((o1 is Missing))
			{
				return (r as VelteLix.ModelEntity).docMarker();
			}
			if((o1 is string))
			{
				return (r as VelteLix.ModelEntity).docMarker((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: OptFeatureList.docMarker");
		}

		/// <summary>
		/// <para type="description">help()</para>
		/// <para type="description">Returns the complete help string.</para>
		/// <para type="description"></para>
		/// <para type="description">help(String type)</para>
		/// <para type="description">Returns the help string if it exists for this node.</para>
		/// </summary>
		public string help([Optional] object o1) {
			// Any argument other than Missing or a string throws ArgumentException.
			if((o1 is Missing))
			{
				return (r as VelteLix.ModelEntity).help();
			}
			if((o1 is string))
			{
				return (r as VelteLix.ModelEntity).help((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: OptFeatureList.help");
		}

		/// <summary>
		/// <para type="description">Returns the name of the icon to use in connection with this node.</para>
		/// </summary>
		public string icon() {
			return (r as VelteLix.ModelEntity).icon();
		}

		/// <summary>
		/// <para type="description">Returns true if isActive (Boolean) of this node is set to true.</para>
		/// </summary>
		public bool isActive() {
			return (r as VelteLix.ModelEntity).isActive();
		}

		/// <summary>
		/// <para type="description">Returns label (String) if this node has a label set locally.</para>
		/// </summary>
		public string get_label() 
		{
			return (r as VelteLix.ModelEntity).label();
		}

		/// <summary>
		/// <para type="description">Sets the local label string of this node to label</para>
		/// </summary>
		public ModelEntity label(string label) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).label(label);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Name of last user to modify this feature.</para>
		/// </summary>
		public string lastModifiedBy() {
			return (r as VelteLix.ModelEntity).lastModifiedBy();
		}

		/// <summary>
		/// <para type="description">Returns model (String) if this node has a model tag set locally.</para>
		/// </summary>
		public string get_model() 
		{
			return (r as VelteLix.ModelEntity).model();
		}

		/// <summary>
		/// <para type="description">Sets the tag of the model (tree corresponding to this model object) for this feature.</para>
		/// </summary>
		public ModelEntity model(string modelTag) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).model(modelTag);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns name (String) if this node has a name set locally.</para>
		/// </summary>
		public string get_name() 
		{
			return (r as VelteLix.ModelEntity).name();
		}

		/// <summary>
		/// <para type="description">Sets the local name of this node to arg0.</para>
		/// </summary>
		public ModelEntity name(string arg0) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).name(arg0);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Sets the author of the node to the user with the given name.</para>
		/// </summary>
		public ModelEntity resetAuthor(string name) {
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).resetAuthor(name);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns the node scope (general, local, or global).</para>
		/// </summary>
		public string scope() {
			return (r as VelteLix.ModelEntity).scope();
		}

		/// <summary>
		/// <para type="description">Returns tag (String), useful when you don't know the node type.</para>
		/// </summary>
		public string get_tag() 
		{
			return (r as VelteLix.ModelEntity).tag();
		}

		/// <summary>
		/// <para type="description">Sets the tag string of this node to tag.</para>
		/// </summary>
		public ModelEntity tag(string tag) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).tag(tag);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Date and time when the feature was created.</para>
		/// </summary>
		public long timeCreated() {
			return (r as VelteLix.ModelEntity).timeCreated();
		}

		/// <summary>
		/// <para type="description">Date and time when the feature was last modified.</para>
		/// </summary>
		public long timeModified() {
			return (r as VelteLix.ModelEntity).timeModified();
		}

		/// <summary>
		/// <para type="description">Returns the version string if this node has the version set locally.</para>
		/// </summary>
		public string get_version() 
		{
			return (r as VelteLix.ModelEntity).version();
		}

		/// <summary>
		/// <para type="description">Sets the local version string of this node to version.</para>
		/// </summary>
		public ModelEntity version(string version) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).version(version);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// These members delegate to the native list, so wrappers of the same list compare equal
		/// and hash alike.
		/// </summary>
		public override string ToString() {
			return r.ToString();
		}

		public override int GetHashCode() {
			return r.GetHashCode();
		}

		/// <summary>
		/// Only another OptFeatureListImpl can compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			OptFeatureListImpl objImpl = obj as OptFeatureListImpl;
			if (objImpl == null)
			    return false;
			return r.Equals(objImpl.r);
		}

		/// <summary>
		/// <para type="description">Returns the container (parent node).</para>
		/// </summary>
		public PrimitiveModelEntity getContainer() 
		{
			// The parent node is wrapped as a PrimitiveModelEntity whatever its actual native
			// type.
			VelteLix.PrimitiveModelEntity pres = (r as VelteLix.PrimitiveModelEntity).getContainer();
			PrimitiveModelEntity presImpl = new PrimitiveModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns the display string.</para>
		/// </summary>
		public string getDisplayString() {
			return (r as VelteLix.PrimitiveModelEntity).getDisplayString();
		}
	}
}
