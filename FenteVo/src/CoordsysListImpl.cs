using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
	/// <summary>
	///  A list container for coordinate systems.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CoordsysListImpl : CoordsysList
	{
		/// <summary>
		/// The engine object that every member of this wrapper forwards to. It is set once in the
		/// constructor and never replaced, so Equals and GetHashCode stay stable for the life of
		/// the wrapper.
		/// </summary>
		private VelteLix.CoordsysList r;

		/// <summary>
		/// Internal so that only this assembly can wrap engine objects. COM clients get instances
		/// only as return values from other wrappers.
		/// </summary>
		internal CoordsysListImpl(VelteLix.CoordsysList r) 
		{
			this.r = r;
		}

		/// <summary>
		/// Creates a property feature node with the given tag and operation.
		/// </summary>
		/// <param name="tag"> The tag to create.</param>
		/// <param name="oper"> The operation name for the node.</param>
		///  <returns>  The property feature node.</returns>
		public  PropFeature create1 ( string tag, string oper) {
			// The cast picks the two-argument create from the generic property-feature list view
			// of the same object. The typed create2 below uses the three-argument overload
			// instead.
			VelteLix.PropFeature __result__ = ((VelteLix.PropFeatureList) r).create ( tag, oper);
			PropFeature __result = new PropFeatureImpl(__result__);
			return (PropFeature) __result;
		}

		/// <summary>
		/// Creates a coordinate system. Specify the geometry sequence tag as a
		/// second argument and the coordinate system type as a third.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="geom"></param>
		/// <param name="type"></param>
		///  <returns>  The new node.</returns>
		public  Coordsys create2 ( string tag, string geom, string type) {
			// The engine returns a Coordsys node. It is wrapped in a new CoordsysImpl so the
			// caller stays inside the COM-visible interface set.
			VelteLix.Coordsys __result__ = r.create( tag, geom, type);
			Coordsys __result = new CoordsysImpl(__result__);
			return (Coordsys) __result;
		}

		/// <summary>
		///  Removes all feature nodes in the list.
		/// </summary>
		public  void clear ( ) {
			((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).clear(  );
		}

		/// <summary>
		///  Copies the feature node tag, including all nodes below that node, and
		/// inserts it after preceding . If no value is given for preceding, then the new node
		/// is added at the end of the list. Returns a reference to the new node.
		/// </summary>
		/// <param name="o1"></param>
		/// <param name="o2"></param>
		/// <param name="o3"></param>
		///  <returns>  The copied feature node.</returns>
		public  PropFeature copy ( [Optional] object o1, [Optional] object o2, [Optional] object o3) {
			// COM passes System.Reflection.Missing for an omitted optional argument. That is how
			// two arguments are told apart from three here. A null argument fails the "as string"
			// test and falls through to the ArgumentException.
			if (o1 as string != null && o2 as string != null && o3 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).copy( (string) o1, (string) o2);
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as string != null && o3 as string != null) {
				VelteLix.PropFeature __result__ = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).copy( (string) o1, (string) o2, (string) o3);
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else {
				// Exactly two or three string arguments are accepted. A single argument or no
				// arguments also ends here.
				throw new System.ArgumentException("Invalid argument type for function: CoordsysList.copy");
			} 
		}

		/// <summary>
		/// Copies the property feature node tag , including all nodes below that
		/// node, giving the new node the tag newTag and inserting it after insertAfter .
		/// Returns a reference to the new node.
		/// </summary>
		/// <param name="newTag"> The new feature tag name to be copied.</param>
		/// <param name="tag"> The tag name to copy.</param>
		/// <param name="insertAfter"> Insert after this tag, or set to "" to append at end.</param>
		///  <returns>  The copied feature node.</returns>
		public  PropFeature copyTo ( string newTag, string tag, string insertAfter) {
			// Per the documentation, an empty insertAfter appends at the end of the list. That
			// handling is left to the engine and is not checked here.
			VelteLix.PropFeature __result__ = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).copyTo( newTag, tag, insertAfter);
			PropFeature __result = new PropFeatureImpl(__result__);
			return (PropFeature) __result;
		}

		/// <summary>
		///  Copies the property feature node tag and gives the copy the tag newTag .
		/// Returns a reference to the new node.
		/// </summary>
		/// <param name="newTag"> The new feature tag name to be copied.</param>
		/// <param name="tag"> The tag name to copy.</param>
		///  <returns>  The copied feature node.</returns>
		public  PropFeature duplicate ( string newTag, string tag) {
			VelteLix.PropFeature __result__ = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).duplicate( newTag, tag);
			PropFeature __result = new PropFeatureImpl(__result__);
			return (PropFeature) __result;
		}

		/// <summary>
		/// Duplicates the property feature node tag , giving it the new tag newTag and inserting
		/// it after insertAfter . Returns a reference to the new node.
		/// </summary>
		/// <param name="newTag"> The new tag to use for the duplicate.</param>
		/// <param name="tag"> The old tag, refers to the node to duplicate.</param>
		/// <param name="insertAfter"> Append a feature after the node referred to by this tag.</param>
		///  <returns>  The new duplicated node.</returns>
		public  PropFeature duplicateTo ( string newTag, string tag, string insertAfter) {
			VelteLix.PropFeature __result__ = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).duplicateTo( newTag, tag, insertAfter);
			PropFeature __result = new PropFeatureImpl(__result__);
			return (PropFeature) __result;
		}

		/// <summary>
		///  Returns a reference to the feature node with the tag tag .
		/// </summary>
		/// <param name="tag"> The tag to find.</param>
		///  <returns>  A reference to the feature node.</returns>
		public  PropFeature get ( string tag) {
			// Every call builds a new wrapper around the returned node. Two gets for the same tag
			// give different wrapper objects that still compare equal through Equals.
			VelteLix.PropFeature __result__ = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).get ( tag);
			PropFeature __result = new PropFeatureImpl(__result__);
			return (PropFeature) __result;
		}

		/// <summary>
		/// Returns the property feature node index of node tag .
		/// </summary>
		/// <param name="tag"> The tag to search for.</param>
		///  <returns>  The index.</returns>
		public  int index ( string tag) {
			// The index comes straight from the engine. What a tag that is not in the list yields
			// is decided there, not here.
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).index ( tag);
		}

		/// <summary>
		///  Removes the property feature node tag .
		/// </summary>
		/// <param name="tag"> The tag to locate.</param>
		public  void remove ( string tag) {
			((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).remove ( tag);
		}

		/// <summary>
		///  Returns the size of the list.
		/// </summary>
		///  <returns>  Size of the list.</returns>
		public  int size ( ) {
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).size (  );
		}

		/// <summary>
		///  Returns a list of the available tags.
		/// </summary>
		///  <returns>  The list of tags.</returns>
		public  string [] tags ( ) {
			// The engine array is returned as is. COM marshals it to the script as a string array.
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).tags (  );
		}

		/// <summary>
		///  Returns a tag that is unique within the context of the current list based on the
		/// argument tag .
		/// </summary>
		/// <param name="tag"> The tag to start with.</param>
		///  <returns>  New unique tag.</returns>
		public  string uniquetag ( string tag) {
			// Only computes a tag. Nothing is added to the list, so a later create with this tag
			// can still conflict if the list changes in between.
			return ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).uniquetag ( tag);
		}

		/// <summary>
		///  Sets whether this node is active.
		/// </summary>
		/// <param name="flag"> True, if the model entity is active.</param>
		///  <returns>  This object.</returns>
		public  ModelEntity active ( bool flag) {
			// The list is cast to ModelEntity because activity, authorship, labels and the other
			// common node data belong to that base interface. The same cast is used by all the
			// accessors below.
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).active ( flag);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Gets the name of the author of the model entity.
		/// </summary>
		///  <returns>  The name of the author.</returns>
		public  string get_author ( ) {
			// Getters and setters share the engine name author. They are split into get_author and
			// author because the COM interface cannot overload on a missing argument.
			return ((VelteLix.ModelEntity) r).author (  );
		}

		/// <summary>
		///  Sets the name of the author of the model entity.
		/// </summary>
		/// <param name="name"> The name of the author.</param>
		///  <returns>  This node.</returns>
		public  ModelEntity author ( string name) {
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).author ( name);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Gets the comment string for the model entity.
		/// </summary>
		///  <returns>  The comment string.</returns>
		public  string get_comments ( ) {
			return ((VelteLix.ModelEntity) r).comments (  );
		}

		/// <summary>
		///  Sets the comment string for the model entity.
		/// </summary>
		/// <param name="comment"> The comment string.</param>
		///  <returns>  This object.</returns>
		public  ModelEntity comments ( string comment) {
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).comments ( comment);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		/// Returns a creation date string for the node.
		/// </summary>
		///  <returns>  The date string.</returns>
		public  string dateCreated ( ) {
			return ((VelteLix.ModelEntity) r).dateCreated (  );
		}

		/// <summary>
		/// Returns a modification date string for the node.
		/// </summary>
		///  <returns>  The date string for the last modification date.</returns>
		public  string dateModified ( ) {
			return ((VelteLix.ModelEntity) r).dateModified (  );
		}

		/// <summary>
		/// Gets the document markers for the model entity.
		/// </summary>
		/// <param name="o1"></param>
		///  <returns>  The document markers for the model entity.</returns>
		public  string docMarker ( [Optional] object o1) {
			// An omitted argument arrives as Missing and selects the overload with no parameters.
			// Null or a non-string value raises ArgumentException rather than being passed on.
			if (o1 is System.Reflection.Missing) {
				string __result__ = ((VelteLix.ModelEntity) r).docMarker (  );
				return (string) __result__;
			} else if (o1 as string != null) {
				string __result__ = ((VelteLix.ModelEntity) r).docMarker ( (string) o1);
				return (string) __result__;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: CoordsysList.docMarker");
			} 
		}

		/// <summary>
		/// Returns the help string.
		/// </summary>
		/// <param name="o1"> The vendor name.</param>
		///  <returns>  The help string.</returns>
		public  string help ( [Optional] object o1) {
			// Same dispatch as docMarker: Missing picks help(), a string picks help(string), and
			// anything else throws.
			if (o1 is System.Reflection.Missing) {
				string __result__ = ((VelteLix.ModelEntity) r).help(  );
				return (string) __result__;
			} else if (o1 as string != null) {
				string __result__ = ((VelteLix.ModelEntity) r).help ( (string) o1);
				return (string) __result__;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: CoordsysList.help");
			} 
		}

		/// <summary>
		/// Returns a string with the path to the icon for this node.
		/// </summary>
		///  <returns>  The path to the icon.</returns>
		public  string icon ( ) {
			return ((VelteLix.ModelEntity) r).icon (  );
		}

		/// <summary>
		///  Returns true if this node is active.
		/// </summary>
		///  <returns>  True if this node is active.</returns>
		public  bool isActive ( ) {
			return ((VelteLix.ModelEntity) r).isActive (  );
		}

		/// <summary>
		///  Gets the label text of the model entity, used as tree node name in the UI.
		/// </summary>
		///  <returns>  The label text.</returns>
		public  string get_label ( ) {
			return ((VelteLix.ModelEntity) r).label (  );
		}

		/// <summary>
		///  Sets the label text for the tree model node.
		/// </summary>
		/// <param name="label"> The label to set.</param>
		///  <returns>  The this model entity.</returns>
		public  ModelEntity label ( string label) {
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).label ( label);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Returns the name of the one who last modified this model entity.
		/// </summary>
		///  <returns>  The name of the one who last modified this model entity.</returns>
		public  string lastModifiedBy ( ) {
			return ((VelteLix.ModelEntity) r).lastModifiedBy (  );
		}

		/// <summary>
		///  Gets the model tag for this model entity.
		/// </summary>
		///  <returns>  This models tag.</returns>
		public  string get_model ( ) {
			return ((VelteLix.ModelEntity) r).model (  );
		}

		/// <summary>
		///  Sets the model tag to model tag .
		/// </summary>
		/// <param name="modelTag"> The tag to set.</param>
		///  <returns>  The model with the tag.</returns>
		public  ModelEntity model ( string modelTag) {
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).model ( modelTag);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Gets the name for the node.
		/// </summary>
		///  <returns>  The name.</returns>
		public  string get_name ( ) {
			return ((VelteLix.ModelEntity) r).name (  );
		}

		/// <summary>
		///  Sets the name for this node.
		/// </summary>
		/// <param name="arg0"></param>
		///  <returns>  The model object.</returns>
		public  ModelEntity name ( string arg0) {
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).name ( arg0);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Set the name of the author of this model entity, and reset the time that this was
		/// authored to now.
		/// </summary>
		/// <param name="name"> The name of the author.</param>
		///  <returns>  This model entity.</returns>
		public  ModelEntity resetAuthor ( string name) {
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).resetAuthor ( name);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		/// Returns the scope for this node.
		/// </summary>
		///  <returns>  The scope of this node.</returns>
		public  string scope ( ) {
			return ((VelteLix.ModelEntity) r).scope (  );
		}

		/// <summary>
		///  Gets the tag for this model entity.
		/// </summary>
		///  <returns>  The tag string.</returns>
		public  string get_tag ( ) {
			return ((VelteLix.ModelEntity) r).tag (  );
		}

		/// <summary>
		///  Sets the tag for this model entity.
		/// </summary>
		///  <returns>  The model entity.</returns>
		/// <param name="tag"></param>
		public  ModelEntity tag ( string tag) {
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).tag ( tag);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		/// Returns the time this node was created, in milliseconds.
		/// </summary>
		///  <returns>  The time created (in milliseconds).</returns>
		public  long timeCreated ( ) {
			// Milliseconds as a long. A 32-bit int would overflow for time values of this size, so
			// the type must not be narrowed.
			return ((VelteLix.ModelEntity) r).timeCreated (  );
		}

		/// <summary>
		/// Returns the time this node was last modified, in milliseconds.
		/// </summary>
		///  <returns>  The time last modified (in milliseconds).</returns>
		public  long timeModified ( ) {
			return ((VelteLix.ModelEntity) r).timeModified (  );
		}

		/// <summary>
		///  Gets the version string for the model entity.
		/// </summary>
		///  <returns>  The version string.</returns>
		public  string get_version ( ) {
			return ((VelteLix.ModelEntity) r).version (  );
		}

		/// <summary>
		///  Sets the version string for the model entity.
		/// </summary>
		/// <param name="version"> The version string.</param>
		///  <returns>  This model.</returns>
		public  ModelEntity version ( string version) {
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).version ( version);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		/// Delegates to the engine object so scripts see the engine's own text for the node.
		/// </summary>
		public override string ToString()
        {
            return r.ToString();
        }

        /// <summary>
        /// Hashes the wrapped object, which keeps the hash consistent with Equals. Two wrappers
        /// around one engine node hash alike.
        /// </summary>
        public override int GetHashCode()
        { 
            return r.GetHashCode();
        }

        /// <summary>
        /// Equality is by wrapped engine object, not by wrapper identity. Every accessor returns a
        /// fresh wrapper, so reference equality would almost never hold.
        /// </summary>
        public override bool Equals(object obj)
        {
			// Only another CoordsysListImpl can be equal. A different wrapper type around the same
			// engine object compares unequal.
			CoordsysListImpl that = obj as CoordsysListImpl;
			if (that == null) {
				return false;
			}
			return r.Equals(that.r);
        }
		/// <summary>
		/// Not marked with a documentation comment, but it is part of the COM surface. It is
		/// reached through the PrimitiveModelEntity view of the list.
		/// </summary>
		public  PrimitiveModelEntity getContainer ( ){
			VelteLix.PrimitiveModelEntity __result__ = ((VelteLix.PrimitiveModelEntity) r).getContainer (  );
			PrimitiveModelEntity __result = new PrimitiveModelEntityImpl(__result__);
			return (PrimitiveModelEntity) __result;
		}

		public  string getDisplayString ( ){
			return ((VelteLix.PrimitiveModelEntity) r).getDisplayString (  );
		}
		/// <summary>
		/// Goes through the IListMove view of the list. The meaning of newPosition and its valid
		/// range are decided by the engine.
		/// </summary>
		public  void move ( string tag, int newPosition){
			((VelteLix.IListMove) r).move ( tag, newPosition);
		}
	}
}
