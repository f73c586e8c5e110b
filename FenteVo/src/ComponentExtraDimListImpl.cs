/*
 * Exposes one VelteLix extra-dimension list to COM callers by forwarding each call to the wrapped
 * object r. Each member casts r to the VelteLix type that declares the operation and calls it.
 * That type is the extra-dimension list for create, the generic entity list for list editing, the
 * model entity for metadata, the primitive entity for container and display, and the move
 * interface for reordering. VelteLix objects that come back are wrapped in a new FenteVo wrapper,
 * while strings, numbers and arrays are returned as they are. Members with optional object
 * arguments choose an overload from the runtime types COM passed and throw ArgumentException for
 * any other mix.
 */
using System;
using System.Runtime.InteropServices;
using Util;

namespace FenteVo {

  /// <summary>
  /// COM-visible wrapper around one VelteLix extra-dimension list held in r.
  /// ClassInterfaceType.None means COM clients see only the members of the ComponentExtraDimList
  /// interface, not a generated class interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ComponentExtraDimListImpl : ComponentExtraDimList {
    /// <summary>
    /// The wrapped VelteLix object and the only state this wrapper holds; it is set once in the
    /// constructor and only read afterwards.
    /// </summary>
    VelteLix.ComponentExtraDimList r;

    /// <summary>
    /// Internal, so only code in this assembly can build a wrapper; r is stored without a null
    /// check, so a null list fails only when a member first calls through it.
    /// </summary>
    internal ComponentExtraDimListImpl(VelteLix.ComponentExtraDimList r) {
      this.r = r;
    }

    /// <summary>
    /// Creates the feature through the extra-dimension list view of r and returns a fresh
    /// ExtraDimFeatureImpl, so two calls never share one wrapper object.
    /// </summary>
    public virtual ExtraDimFeature create( string tag,  string type) {
      VelteLix.ExtraDimFeature @__result = ((VelteLix.ExtraDimList) this.r).create( tag, type);
      ExtraDimFeatureImpl result = new ExtraDimFeatureImpl(@__result);
      return result;
    }

    /// <summary>
    /// Clears through the generic entity list view of r, typed on PropFeature like the other list
    /// members in this class.
    /// </summary>
    public virtual new  void clear() {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).clear( );
    }

    /// <param name="o1">* [String,String,OptionalBoolean]</param>
    /// <param name="o2">* [String,String,OptionalBoolean]</param>
    /// <param name="o3">* [String,String,OptionalBoolean]</param>
    public virtual new  PropFeature copy([Optional()] object o1, [Optional()] object o2, [Optional()] object o3) {
      // COM fills an omitted optional argument with System.Reflection.Missing, so copy("a", "b")
      // arrives with o3 as Missing and takes this two-argument branch, while copy("a", "b", "c")
      // falls to the next test.
      if( (o1 is String) && (o2 is String) && (o3 is System.Reflection.Missing)) {
        VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).copy( ((String) o1),  ((String) o2));
        PropFeatureImpl result = new PropFeatureImpl(@__result);
        return result;
      }
      else if( (o1 is String) && (o2 is String) && (o3 is String)) {
        VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).copy( ((String) o1),  ((String) o2),  ((String) o3));
        PropFeatureImpl result = new PropFeatureImpl(@__result);
        return result;
      }

      // Any other mix ends here, for example a number in o3, a Missing o2, or a null o1, because
      // null is not a String.
      throw new System.ArgumentException("Invalid argument type for function: ComponentExtraDimList.copy");
    }

    /// <summary>
    /// copyTo, duplicate and duplicateTo take fixed string arguments, so no type dispatch is
    /// needed; each wraps the resulting entity in a new PropFeatureImpl.
    /// </summary>
    public virtual new  PropFeature copyTo( string newTag,  string tag,  string insertAfter) {
       VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).copyTo( newTag, tag, insertAfter);
       PropFeatureImpl result = new PropFeatureImpl(@__result);
      return result;
    }

    public virtual new  PropFeature duplicate( string newTag,  string tag) {
       VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).duplicate( newTag, tag);
       PropFeatureImpl result = new PropFeatureImpl(@__result);
      return result;
    }

    public virtual new  PropFeature duplicateTo( string newTag,  string tag,  string insertAfter) {
       VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).duplicateTo( newTag, tag, insertAfter);
       PropFeatureImpl result = new PropFeatureImpl(@__result);
      return result;
    }

    /// <summary>
    /// Whatever the list returns for the tag, including for an unknown tag, is handed to the
    /// PropFeatureImpl constructor unchanged.
    /// </summary>
    public virtual  PropFeature @get( string tag) {
       VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).@get( tag);
       PropFeatureImpl result = new PropFeatureImpl(@__result);
      return result;
    }

    /// <summary>
    /// index, remove, size, tags and uniquetag return plain values or nothing, so they pass
    /// straight through without wrapping.
    /// </summary>
    public virtual  int index( string tag) {
      return  ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).index( tag);
    }

    public virtual  void @remove( string tag) {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).@remove( tag);
    }

    public virtual  int size() {
      return  ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).size( );
    }

    public virtual  string[] tags() {
      return  ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).tags( );
    }

    public virtual  string uniquetag( string tag) {
      return  ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).uniquetag( tag);
    }

    /// <summary>
    /// This and the other setters return a new ModelEntityImpl around what VelteLix returns, not
    /// this wrapper, so a chained call continues on the ModelEntity interface only.
    /// </summary>
    public virtual  ModelEntity active( bool flag) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).active( flag);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }


    /// <summary>
    /// The get_ prefix keeps this no-argument read apart from the one-argument author(name) setter
    /// below; both call the same method name on the VelteLix side.
    /// </summary>
    public virtual  string get_author() {
      return  ((VelteLix.ModelEntity) this.r).author( );
    }

    public virtual  ModelEntity author( string name) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).author( name);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }


    public virtual  string get_comments() {
      return  ((VelteLix.ModelEntity) this.r).comments( );
    }

    public virtual  ModelEntity comments( string comment) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).comments( comment);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }


    public virtual  string dateCreated() {
      return  ((VelteLix.ModelEntity) this.r).dateCreated( );
    }

    public virtual  string dateModified() {
      return  ((VelteLix.ModelEntity) this.r).dateModified( );
    }

    /// <param name="o1">* [String,OptionalBoolean]</param>
    public virtual  string docMarker([Optional()] object o1) {
      // Same dispatch as copy: an omitted argument selects the no-argument overload, and a string
      // selects the one-argument overload.
      if( (o1 is System.Reflection.Missing)) {
        return  ((VelteLix.ModelEntity) this.r).docMarker( );
      }
      else if( (o1 is String)) {
        return  ((VelteLix.ModelEntity) this.r).docMarker( ((String) o1));
      }

      // Reached for a null argument or any value that is not a string.
      throw new System.ArgumentException("Invalid argument type for function: ComponentExtraDimList.docMarker");
    }

    /// <param name="o1">* [String,OptionalBoolean]</param>
    public virtual  string help([Optional()] object o1) {
      if( (o1 is System.Reflection.Missing)) {
        return  ((VelteLix.ModelEntity) this.r).help( );
      }
      else if( (o1 is String)) {
        return  ((VelteLix.ModelEntity) this.r).help( ((String) o1));
      }

      throw new System.ArgumentException("Invalid argument type for function: ComponentExtraDimList.help");
    }

    public virtual  string icon() {
      return  ((VelteLix.ModelEntity) this.r).icon( );
    }

    public virtual  bool isActive() {
      return  ((VelteLix.ModelEntity) this.r).isActive( );
    }


    public virtual  string get_label() {
      return  ((VelteLix.ModelEntity) this.r).label( );
    }

    public virtual  ModelEntity label( string label) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).label( label);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }


    public virtual  string lastModifiedBy() {
      return  ((VelteLix.ModelEntity) this.r).lastModifiedBy( );
    }


    public virtual  string get_model() {
      return  ((VelteLix.ModelEntity) this.r).model( );
    }

    public virtual  ModelEntity model( string modelTag) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).model( modelTag);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }


    public virtual  string get_name() {
      return  ((VelteLix.ModelEntity) this.r).name( );
    }

    public virtual  ModelEntity name( string arg0) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).name( arg0);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }

    public virtual  ModelEntity resetAuthor( string name) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).resetAuthor( name);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }

    public virtual  string scope() {
      return  ((VelteLix.ModelEntity) this.r).scope( );
    }

    public virtual  string get_tag() {
      return  ((VelteLix.ModelEntity) this.r).tag( );
    }

    public virtual  ModelEntity tag( string tag) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).tag( tag);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }

    public virtual  long timeCreated() {
      return  ((VelteLix.ModelEntity) this.r).timeCreated( );
    }

    public virtual  long timeModified() {
      return  ((VelteLix.ModelEntity) this.r).timeModified( );
    }

    public virtual  string get_version() {
      return  ((VelteLix.ModelEntity) this.r).version( );
    }

    public virtual  ModelEntity version( string version) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).version( version);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }

    /// <summary>
    /// ToString and GetHashCode forward to r, so two wrappers around the same VelteLix object print
    /// and hash alike, which keeps hashing consistent with Equals below.
    /// </summary>
    public override  string ToString() {
      return  ((System.Object) this.r).ToString( );
    }

    public override  int GetHashCode() {
      return  ((System.Object) this.r).GetHashCode( );
    }

    /// <summary>
    /// Equal only to another ComponentExtraDimListImpl whose wrapped object equals this r; null or
    /// any other type gives false.
    /// </summary>
    public override  bool Equals( object obj) {
      ComponentExtraDimListImpl r2 = (  obj as ComponentExtraDimListImpl);
      if( r2  ==  null) {
        return false;
      }

      return  this.r.Equals( r2.r);
    }

    /// <summary>
    /// Wraps the container in a new PrimitiveModelEntityImpl, so callers get a fresh wrapper object
    /// on each call.
    /// </summary>
    public virtual PrimitiveModelEntity getContainer() {
       VelteLix.PrimitiveModelEntity @__result = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
       PrimitiveModelEntityImpl result = new PrimitiveModelEntityImpl(@__result);
       return result;
    }

    public virtual  string getDisplayString() {
      return  ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString( );
    }

    /// <summary>
    /// The cast to IListMove throws InvalidCastException if r does not implement it; otherwise the
    /// tag and position pass through unchanged.
    /// </summary>
    public virtual  void move(string tag, int newPosition) {
      ((VelteLix.IListMove)this.r).move(tag, newPosition);
    }
  }
}
