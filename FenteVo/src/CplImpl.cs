using System;
using System.Linq;
using System.Runtime.InteropServices;
namespace FenteVo
{
	/// <summary>
	///  A couple operator node with its properties, feature nodes and selection.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class CplImpl : Cpl
	{
		/// <summary>
		/// Wrapped engine couple operator. All property, feature and selection calls forward to it.
		/// </summary>
		private VelteLix.Cpl r;

		/// <summary>
		/// Constructed only inside this assembly, from engine results.
		/// </summary>
		internal CplImpl(VelteLix.Cpl r) 
		{
			this.r = r;
		}
		/// <summary>
		/// Creates a child node under this operator and wraps the returned engine Cpl. The caller
		/// receives a new CplImpl, not this instance.
		/// </summary>
		public  Cpl create ( string tag, string oper){
			VelteLix.Cpl __result__ = r.create( tag, oper);
			Cpl __result = new CplImpl(__result__);
			return (Cpl) __result;
		}

		/// <summary>
		///  Returns the list of couple feature nodes.
		/// </summary>
		///  <returns>  The set of couple feature node.</returns>
		public  CplList feature ( ){
			// The engine feature list is wrapped in CplListImpl, so list operations stay
			// COM-visible.
			VelteLix.CplList __result__ = r.feature(  );
			CplList __result = new CplListImpl(__result__);
			return (CplList) __result;
		}

		/// <summary>
		///  Returns a reference to the feature node with the tag tag .
		/// </summary>
		/// <param name="tag"> The tag of the feature node to return.</param>
		///  <returns>  The feature node.</returns>
		public  Cpl get_feature ( string tag){
			// Named get_feature because COM cannot tell it apart from the no-argument feature() by
			// overloading alone.
			VelteLix.Cpl __result__ = r.feature( tag);
			Cpl __result = new CplImpl(__result__);
			return (Cpl) __result;
		}

		/// <summary>
		///  Returns a reference to the selection of this node.
		/// </summary>
		///  <returns>  The selection.</returns>
		public  LocalSelection selection ( ){
			// The cast selects the parameterless selection from the SelectionEntity view. The
			// named overload below is called directly on Cpl.
			VelteLix.LocalSelection __result__ = ((VelteLix.SelectionEntity) r).selection(  );
			LocalSelection __result = new LocalSelectionImpl(__result__);
			return (LocalSelection) __result;
		}

		/// <summary>
		///  Returns a reference to the selection with the name name .
		/// </summary>
		/// <param name="name"> The name of the selection to return.</param>
		///  <returns>  The selection.</returns>
		public  LocalSelection get_selection ( string name){
			VelteLix.LocalSelection __result__ = r.selection( name);
			LocalSelection __result = new LocalSelectionImpl(__result__);
			return (LocalSelection) __result;
		}

		/// <summary>
		///  Returns the couple feature type.
		/// </summary>
		///  <returns>  The type String.</returns>
		public  string type ( ){
			return r.type(  );
		}

		/// <summary>
		///  Returns an array of the allowed values for the property name .
		/// </summary>
		/// <param name="name"> The name of the property.</param>
		///  <returns>  The allowed values for this property.</returns>
		public  string [] getAllowedPropertyValues ( string name){
			return ((VelteLix.PropFeature) r).getAllowedPropertyValues( name);
		}

		/// <summary>
		///  Returns the value for the property name .
		/// </summary>
		/// <param name="name"> The property names.</param>
		///  <returns>  The property boolean value.</returns>
		public  bool getBoolean ( string name){
			return ((VelteLix.PropFeature) r).getBoolean( name);
		}

		/// <summary>
		///  Returns an array of booleans containing the value for the property name .
		/// </summary>
		/// <param name="name"> The name of the property.</param>
		///  <returns>  An array of values for the property name .</returns>
		public  bool [] getBooleanArray ( string name){
			return ((VelteLix.PropFeature) r).getBooleanArray( name);
		}

		/// <summary>
		///  Returns a matrix containing the value of the property name .
		/// </summary>
		/// <param name="name"> The name of the property.</param>
		///  <returns>  The properties matrix.</returns>
		public  bool [,] getBooleanMatrix ( string name){
			// The engine returns a jagged array. ja2a turns it into a rectangular [,] array, which
			// COM can marshal to scripts as a two-dimensional SAFEARRAY.
			return ConvertUtils.ja2a(((VelteLix.PropFeature) r).getBooleanMatrix( name));
		}

		/// <summary>
		///  Returns the value of the double property with the name name .
		/// </summary>
		/// <param name="name"> The property name.</param>
		///  <returns>  The double property value.</returns>
		public  double getDouble ( string name){
			return ((VelteLix.PropFeature) r).getDouble( name);
		}

		/// <summary>
		///  Returns an array of doubles containing the value of the property with the name
		/// name .
		/// </summary>
		/// <param name="name"> The array name.</param>
		///  <returns>  Array double containing the value of the property with the name name .</returns>
		public  double [] getDoubleArray ( string name){
			return ((VelteLix.PropFeature) r).getDoubleArray( name);
		}

		/// <summary>
		///  Returns a matrix of doubles containing the value of the property with the name
		/// name .
		/// </summary>
		/// <param name="name"> The name of the property value matrix.</param>
		///  <returns>  The property value matrix.</returns>
		public  double [,] getDoubleMatrix ( string name){
			// Same jagged-to-rectangular conversion as getBooleanMatrix.
			return ConvertUtils.ja2a(((VelteLix.PropFeature) r).getDoubleMatrix( name));
		}

		/// <summary>
		///  Returns the entry index in the property array name for the entry key key .
		/// </summary>
		/// <param name="name"> Array name.</param>
		/// <param name="key"> Entry key.</param>
		///  <returns>  A number representing the entry index in the property array for the
		///  entry key key .</returns>
		public  int getEntryKeyIndex ( string name, string key){
			return ((VelteLix.PropFeature) r).getEntryKeyIndex( name, key);
		}

		/// <summary>
		///  Returns an array containing all the keys in the property array name .
		/// </summary>
		/// <param name="name"> Name of the property array.</param>
		///  <returns>  Array of entry keys.</returns>
		public  string [] getEntryKeys ( string name){
			return ((VelteLix.PropFeature) r).getEntryKeys( name);
		}

		/// <summary>
		///  Returns the value for the integer property with the name name .
		/// </summary>
		/// <param name="name"> The name of the integer property.</param>
		///  <returns>  The int property value.</returns>
		public  int getInt ( string name){
			return ((VelteLix.PropFeature) r).getInt( name);
		}

		/// <summary>
		///  Returns an array of integers containing the value for the property name .
		/// </summary>
		/// <param name="name"> The array name.</param>
		///  <returns>  Array of integers containing the value for the property name .</returns>
		public  int [] getIntArray ( string name){
			return ((VelteLix.PropFeature) r).getIntArray( name);
		}

		/// <summary>
		///  Returns a matrix containing the value of the integer matrix property name .
		/// </summary>
		/// <param name="name"> The property matrix name.</param>
		///  <returns>  A 2D integer array.</returns>
		public  int [,] getIntMatrix ( string name){
			// Same jagged-to-rectangular conversion as getBooleanMatrix.
			return ConvertUtils.ja2a(((VelteLix.PropFeature) r).getIntMatrix( name));
		}

		/// <summary>
		///  Returns the value of the (string) property name .
		///  Returns the string property at the specified index.
		/// </summary>
		/// <param name="o1"></param>
		/// <param name="o2"></param>
		/// <param name="o3"></param>
		///  <returns>  The property value as a string.</returns>
		public  string getString ( [Optional] object o1, [Optional] object o2, [Optional] object o3){
			// The overload is chosen by the runtime types of the arguments, and omitted trailing
			// arguments arrive as Missing. Accepted forms are: (name), (name, key), (name, index)
			// and (name, row, column).
			if (o1 as string != null && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
				string __result__ = ((VelteLix.PropFeature) r).getString( (string) o1);
				return (string) __result__;
			} else if (o1 as string != null && o2 as string != null && o3 is System.Reflection.Missing) {
				string __result__ = ((VelteLix.PropFeature) r).getString( (string) o1, (string) o2);
				return (string) __result__;
			} else if (o1 as string != null && (o2 is int || o2 is short) && o3 is System.Reflection.Missing) {
				string __result__ = ((VelteLix.PropFeature) r).getString( (string) o1, System.Convert.ToInt32(o2));
				return (string) __result__;
			} else if (o1 as string != null && (o2 is int || o2 is short) && (o3 is int || o3 is short)) {
				string __result__ = ((VelteLix.PropFeature) r).getString( (string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				return (string) __result__;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Cpl.getString");
			} 
		}

		/// <summary>
		///  Returns an array of strings containing the values of the property with the name
		/// name .
		/// </summary>
		/// <param name="name"> The array name.</param>
		///  <returns>  Array of values of the property with the name name .</returns>
		public  string [] getStringArray ( string name){
			return ((VelteLix.PropFeature) r).getStringArray( name);
		}

		/// <summary>
		///  Returns a matrix containing the value of the property name .
		/// </summary>
		/// <param name="name"> The property values.</param>
		///  <returns>  A matrix containing the value of the property name .</returns>
		public  string [,] getStringMatrix ( string name){
			// Same jagged-to-rectangular conversion as getBooleanMatrix.
			return ConvertUtils.ja2a(((VelteLix.PropFeature) r).getStringMatrix( name));
		}

		/// <summary>
		/// Returns the type of this node.
		/// </summary>
		///  <returns>  The type.</returns>
		public  string getType ( ){
			return ((VelteLix.PropFeature) r).getType(  );
		}

		/// <summary>
		/// Return the value type for the property.
		/// </summary>
		/// <param name="name"> The name of the property full name.</param>
		///  <returns>  A string containg the value type.</returns>
		public  string getValueType ( string name){
			return ((VelteLix.PropFeature) r).getValueType( name);
		}

		/// <summary>
		///  Returns true if the property name is found.
		/// </summary>
		/// <param name="name"> The full property name.</param>
		///  <returns>  True if has property.</returns>
		public  bool hasProperty ( string name){
			return ((VelteLix.PropFeature) r).hasProperty( name);
		}

		/// <summary>
		///  Returns true if the node has a selection.
		/// </summary>
		///  <returns>  True if the node has a selection.</returns>
		public  bool hasSelection ( ){
			return ((VelteLix.PropFeature) r).hasSelection(  );
		}

		/// <summary>
		/// Moves the part firstIndex to lastIndex of the property array name to the new position
		/// newPosition .
		/// </summary>
		/// <param name="name"> The array name.</param>
		/// <param name="firstIndex"> First index.</param>
		/// <param name="lastIndex"> Last index name.</param>
		/// <param name="newPosition"> New position.</param>
		///  <returns>  The property node.</returns>
		public  PropFeature move ( string name, int firstIndex, int lastIndex, int newPosition){
			// The range firstIndex to lastIndex is moved as a block. Index validity is checked by
			// the engine, not here.
			VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).move( name, firstIndex, lastIndex, newPosition);
			PropFeature __result = new PropFeatureImpl(__result__);
			return (PropFeature) __result;
		}

		/// <summary>
		///  Returns a String array with all available property names.
		/// </summary>
		///  <returns>  The property array.</returns>
		public  string [] properties ( ){
			return ((VelteLix.PropFeature) r).properties(  );
		}

		/// <summary>
		///  Removes entry index from the property array name .
		/// </summary>
		/// <param name="name"> The name of the property.</param>
		/// <param name="index"> The index.</param>
		///  <returns>  The feature model node.</returns>
		public  PropFeature remove ( string name, int index){
			// Returns a new PropFeature wrapper around the engine result rather than this CplImpl.
			VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).remove( name, index);
			PropFeature __result = new PropFeatureImpl(__result__);
			return (PropFeature) __result;
		}

		/// <summary>
		///  Assigns the value value to the property name .
		/// </summary>
		/// <param name="o1"></param>
		/// <param name="o2"></param>
		public  void set ( [Optional] object o1, [Optional] object o2){
			// Dispatch relies on the exact boxed runtime type. A whole number sent as double, such
			// as 5.0, takes the double branch, not the int branch. There is no branch for long,
			// float or arrays of short, so those end in the ArgumentException.
			if (o1 as string != null && o2 as string != null) {
				((VelteLix.PropFeature) r).set( (string) o1, (string) o2);
			} else if (o1 as string != null && o2 as string [] != null) {
				((VelteLix.PropFeature) r).set( (string) o1, (string []) o2);
			} else if (o1 as string != null && o2 as string [,] != null) {
				((VelteLix.PropFeature) r).set( (string) o1, ConvertUtils.a2ja((string [,]) o2));
			} else if (o1 as string != null && o2 is bool) {
				((VelteLix.PropFeature) r).set( (string) o1, (bool) o2);
			} else if (o1 as string != null && o2 as bool [] != null) {
				((VelteLix.PropFeature) r).set( (string) o1, (bool []) o2);
			} else if (o1 as string != null && o2 as bool [,] != null) {
				((VelteLix.PropFeature) r).set( (string) o1, ConvertUtils.a2ja((bool [,]) o2));
			} else if (o1 as string != null && o2 is double) {
				((VelteLix.PropFeature) r).set( (string) o1, (double) o2);
			} else if (o1 as string != null && o2 as double [] != null) {
				((VelteLix.PropFeature) r).set( (string) o1, (double []) o2);
			} else if (o1 as string != null && o2 as double [,] != null) {
				((VelteLix.PropFeature) r).set( (string) o1, ConvertUtils.a2ja((double [,]) o2));
			} else if (o1 as string != null && o2 is int || o2 is short) {
				((VelteLix.PropFeature) r).set( (string) o1, System.Convert.ToInt32(o2));
			} else if (o1 as string != null && o2 as int [] != null) {
				((VelteLix.PropFeature) r).set( (string) o1, (int []) o2);
			} else if (o1 as string != null && o2 as int [,] != null) {
				((VelteLix.PropFeature) r).set( (string) o1, ConvertUtils.a2ja((int [,]) o2));
			} else {
				// Reached for a null or non-string name, or for a value type that has no branch
				// above.
				throw new System.ArgumentException("Invalid argument type for function: Cpl.set");
			} 
		}

		/// <summary>
		///  Sets the entry key of the property array name to value .
		/// </summary>
		/// <param name="o1"></param>
		/// <param name="o2"></param>
		/// <param name="o3"></param>
		///  <returns>  This node.</returns>
		public  PropFeature setEntry ( [Optional] object o1, [Optional] object o2, [Optional] object o3){
			// The key must be a string. The value's boxed type then selects the string, bool,
			// double or integer overload.
			if (o1 as string != null && o2 as string != null && o3 as string != null) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setEntry( (string) o1, (string) o2, (string) o3);
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as string != null && o3 is bool) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setEntry( (string) o1, (string) o2, (bool) o3);
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as string != null && o3 is double) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setEntry( (string) o1, (string) o2, (double) o3);
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as string != null && o3 is int || o3 is short) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setEntry( (string) o1, (string) o2, System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Cpl.setEntry");
			} 
		}

		/// <summary>
		///  Sets the value of the property name at the index specified to the value value .
		/// </summary>
		/// <param name="o1"></param>
		/// <param name="o2"></param>
		/// <param name="o3"></param>
		/// <param name="o4"></param>
		///  <returns>  This node.</returns>
		public  PropFeature setIndex ( [Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4){
			// Branches with Missing in o4 take a single index. The later branches require o4 to be
			// int or short as well.
			if (o1 as string != null && o2 as string != null && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (string) o2, System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as string [] != null && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (string []) o2, System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (bool) o2, System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as bool [] != null && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (bool []) o2, System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (double) o2, System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as double [] != null && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (double []) o2, System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as int [] != null && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (int []) o2, System.Convert.ToInt32(o3));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 as string != null && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (string) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (bool) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, (double) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else if (o1 as string != null && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
				VelteLix.PropFeature __result__ = ((VelteLix.PropFeature) r).setIndex( (string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature __result = new PropFeatureImpl(__result__);
				return (PropFeature) __result;
			} else {
				// Reached when the combination of value type and index count matches none of the
				// branches above, including short or int arrays given with two indices.
				throw new System.ArgumentException("Invalid argument type for function: Cpl.setIndex");
			} 
		}

		/// <summary>
		///  Sets whether this node is active.
		/// </summary>
		/// <param name="flag"> True, if the model entity is active.</param>
		///  <returns>  This object.</returns>
		public  ModelEntity active ( bool flag){
			// The casts to ModelEntity reach the common node data, such as authorship, labels and
			// timestamps, shared with the other wrappers.
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).active( flag);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Gets the name of the author of the model entity.
		/// </summary>
		///  <returns>  The name of the author.</returns>
		public  string get_author ( ){
			return ((VelteLix.ModelEntity) r).author(  );
		}

		/// <summary>
		///  Sets the name of the author of the model entity.
		/// </summary>
		/// <param name="name"> The name of the author.</param>
		///  <returns>  This node.</returns>
		public  ModelEntity author ( string name){
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).author( name);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Gets the comment string for the model entity.
		/// </summary>
		///  <returns>  The comment string.</returns>
		public  string get_comments ( ){
			return ((VelteLix.ModelEntity) r).comments(  );
		}

		/// <summary>
		///  Sets the comment string for the model entity.
		/// </summary>
		/// <param name="comment"> The comment string.</param>
		///  <returns>  This object.</returns>
		public  ModelEntity comments ( string comment){
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).comments( comment);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		/// Returns a creation date string for the node.
		/// </summary>
		///  <returns>  The date string.</returns>
		public  string dateCreated ( ){
			return ((VelteLix.ModelEntity) r).dateCreated(  );
		}

		/// <summary>
		/// Returns a modification date string for the node.
		/// </summary>
		///  <returns>  The date string for the last modification date.</returns>
		public  string dateModified ( ){
			return ((VelteLix.ModelEntity) r).dateModified(  );
		}

		/// <summary>
		/// Gets the document markers for the model entity.
		/// </summary>
		/// <param name="o1"></param>
		///  <returns>  The document markers for the model entity.</returns>
		public  string docMarker ( [Optional] object o1){
			// Missing selects the parameterless overload. A string selects docMarker(string), and
			// null or other types throw.
			if (o1 is System.Reflection.Missing) {
				string __result__ = ((VelteLix.ModelEntity) r).docMarker(  );
				return (string) __result__;
			} else if (o1 as string != null) {
				string __result__ = ((VelteLix.ModelEntity) r).docMarker( (string) o1);
				return (string) __result__;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Cpl.docMarker");
			} 
		}

		/// <summary>
		/// Returns the help string.
		/// </summary>
		/// <param name="o1"> The vendor name.</param>
		///  <returns>  The help string.</returns>
		public  string help ( [Optional] object o1){
			// Missing selects help(). A string is passed through as the argument, and any other
			// value throws.
			if (o1 is System.Reflection.Missing) {
				string __result__ = ((VelteLix.ModelEntity) r).help(  );
				return (string) __result__;
			} else if (o1 as string != null) {
				string __result__ = ((VelteLix.ModelEntity) r).help( (string) o1);
				return (string) __result__;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: Cpl.help");
			} 
		}

		/// <summary>
		/// Returns a string with the path to the icon for this node.
		/// </summary>
		///  <returns>  The path to the icon.</returns>
		public  string icon ( ){
			return ((VelteLix.ModelEntity) r).icon(  );
		}

		/// <summary>
		///  Returns true if this node is active.
		/// </summary>
		///  <returns>  True if this node is active.</returns>
		public  bool isActive ( ){
			return ((VelteLix.ModelEntity) r).isActive(  );
		}

		/// <summary>
		///  Gets the label text of the model entity, used as tree node name in the UI.
		/// </summary>
		///  <returns>  The label text.</returns>
		public  string get_label ( ){
			return ((VelteLix.ModelEntity) r).label(  );
		}

		/// <summary>
		///  Sets the label text for the tree model node.
		/// </summary>
		/// <param name="label"> The label to set.</param>
		///  <returns>  The this model entity.</returns>
		public  ModelEntity label ( string label){
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).label( label);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Returns the name of the one who last modified this model entity.
		/// </summary>
		///  <returns>  The name of the one who last modified this model entity.</returns>
		public  string lastModifiedBy ( ){
			return ((VelteLix.ModelEntity) r).lastModifiedBy(  );
		}

		/// <summary>
		///  Gets the model tag for this model entity.
		/// </summary>
		///  <returns>  This models tag.</returns>
		public  string get_model ( ){
			return ((VelteLix.ModelEntity) r).model(  );
		}

		/// <summary>
		///  Sets the model tag to model tag .
		/// </summary>
		/// <param name="modelTag"> The tag to set.</param>
		///  <returns>  The model with the tag.</returns>
		public  ModelEntity model ( string modelTag){
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).model( modelTag);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Gets the name for the node.
		/// </summary>
		///  <returns>  The name.</returns>
		public  string get_name ( ){
			return ((VelteLix.ModelEntity) r).name(  );
		}

		/// <summary>
		///  Sets the name for this node.
		/// </summary>
		/// <param name="arg0"></param>
		///  <returns>  The model object.</returns>
		public  ModelEntity name ( string arg0){
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).name( arg0);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		///  Set the name of the author of this model entity, and reset the time that this was
		/// authored to now.
		/// </summary>
		/// <param name="name"> The name of the author.</param>
		///  <returns>  This model entity.</returns>
		public  ModelEntity resetAuthor ( string name){
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).resetAuthor( name);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		/// Returns the scope for this node.
		/// </summary>
		///  <returns>  The scope of this node.</returns>
		public  string scope ( ){
			return ((VelteLix.ModelEntity) r).scope(  );
		}

		/// <summary>
		///  Gets the tag for this model entity.
		/// </summary>
		///  <returns>  The tag string.</returns>
		public  string get_tag ( ){
			return ((VelteLix.ModelEntity) r).tag(  );
		}

		/// <summary>
		///  Sets the tag for this model entity.
		/// </summary>
		///  <returns>  The model entity.</returns>
		/// <param name="tag"></param>
		public  ModelEntity tag ( string tag){
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).tag( tag);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		/// <summary>
		/// Returns the time this node was created, in milliseconds.
		/// </summary>
		///  <returns>  The time created (in milliseconds).</returns>
		public  long timeCreated ( ){
			// Milliseconds as a long. It must not be narrowed to int.
			return ((VelteLix.ModelEntity) r).timeCreated(  );
		}

		/// <summary>
		/// Returns the time this node was last modified, in milliseconds.
		/// </summary>
		///  <returns>  The time last modified (in milliseconds).</returns>
		public  long timeModified ( ){
			return ((VelteLix.ModelEntity) r).timeModified(  );
		}

		/// <summary>
		///  Gets the version string for the model entity.
		/// </summary>
		///  <returns>  The version string.</returns>
		public  string get_version ( ){
			return ((VelteLix.ModelEntity) r).version(  );
		}

		/// <summary>
		///  Sets the version string for the model entity.
		/// </summary>
		/// <param name="version"> The version string.</param>
		///  <returns>  This model.</returns>
		public  ModelEntity version ( string version){
			VelteLix.ModelEntity __result__ = ((VelteLix.ModelEntity) r).version( version);
			ModelEntity __result = new ModelEntityImpl(__result__);
			return (ModelEntity) __result;
		}

		public override string ToString()
        {
            return r.ToString();
        }

        public override int GetHashCode()
        { 
            return r.GetHashCode();
        }

        /// <summary>
        /// Equality follows the wrapped engine object, because each accessor hands out a fresh
        /// wrapper.
        /// </summary>
        public override bool Equals(object obj)
        {
			// Only CplImpl instances can be equal. A CplListImpl or PropFeatureImpl around a
			// related node compares unequal.
			CplImpl that = obj as CplImpl;
			if (that == null) {
				return false;
			}
			return r.Equals(that.r);
        }
		/// <summary>
		/// Reached through the PrimitiveModelEntity view of the operator. The container is wrapped
		/// anew on every call.
		/// </summary>
		public  PrimitiveModelEntity getContainer ( ){
			VelteLix.PrimitiveModelEntity __result__ = ((VelteLix.PrimitiveModelEntity) r).getContainer (  );
			PrimitiveModelEntity __result = new PrimitiveModelEntityImpl(__result__);
			return (PrimitiveModelEntity) __result;
		}

		public  string getDisplayString ( ){
			return ((VelteLix.PrimitiveModelEntity) r).getDisplayString (  );
		}
	}
}
