/*
 * Gives COM callers access to one VelteLix function-feature list by casting the wrapped object r
 * to the VelteLix interface for each operation and calling it. create goes through the
 * function-feature list and list editing goes through the generic entity list typed on
 * PropFeature. Metadata goes through the model entity, container and display text go through the
 * primitive entity, and reordering goes through the move interface. Returned VelteLix objects are
 * wrapped in new FenteVo wrappers, and plain values are returned as they are. Members with
 * optional object arguments inspect the runtime types that COM delivered to pick an overload, and
 * throw ArgumentException otherwise.
 */
using System;
using System.Runtime.InteropServices;
using Util;

namespace FenteVo {

  /// <summary>
  /// COM-visible wrapper around one VelteLix function-feature list held in r. Because
  /// ClassInterfaceType.None is set, COM sees only the ComponentFunctionFeatureList interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ComponentFunctionFeatureListImpl : ComponentFunctionFeatureList {
    /// <summary>
    /// Holds the wrapped list; no member reassigns it after the constructor, so each call acts on
    /// the same VelteLix object.
    /// </summary>
    VelteLix.ComponentFunctionFeatureList r;

    /// <summary>
    /// Only this assembly can construct the wrapper; the argument is stored as given, with no null
    /// check.
    /// </summary>
    internal ComponentFunctionFeatureListImpl(VelteLix.ComponentFunctionFeatureList r) {
      this.r = r;
    }

    /// <summary>
    /// Passes tag and oper to the function-feature list and wraps the new feature in a fresh
    /// FunctionFeatureImpl.
    /// </summary>
    public virtual FunctionFeature create( string tag,  string oper) {
      VelteLix.FunctionFeature @__result = ((VelteLix.FunctionFeatureList) this.r).create( tag, oper);
      FunctionFeatureImpl result = new FunctionFeatureImpl(@__result);
      return result;
    }

    /// <summary>
    /// Clears through the entity list view of r that the other list members in this class also use.
    /// </summary>
    public virtual new  void clear() {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).clear( );
    }

    /// <param name="o1">* [String,String,OptionalBoolean]</param>
    /// <param name="o2">* [String,String,OptionalBoolean]</param>
    /// <param name="o3">* [String,String,OptionalBoolean]</param>
    public virtual new  PropFeature copy([Optional()] object o1, [Optional()] object o2, [Optional()] object o3) {
      // An argument left out by a COM caller arrives as System.Reflection.Missing, so two strings
      // plus a Missing o3 pick the two-argument copy.
      if( (o1 is String) && (o2 is String) && (o3 is System.Reflection.Missing)) {
        VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).copy( ((String) o1),  ((String) o2));
        PropFeatureImpl result = new PropFeatureImpl(@__result);
        return result;
      }
      else if( (o1 is String) && (o2 is String) && (o3 is String)) {
        // Three strings pick the three-argument copy; for example copy("a", "b", "c") fails the
        // first test on o3 and lands here.
        VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).copy( ((String) o1),  ((String) o2),  ((String) o3));
        PropFeatureImpl result = new PropFeatureImpl(@__result);
        return result;
      }

      // Any other combination lands here, such as a null or numeric argument or a Missing o1.
      throw new System.ArgumentException("Invalid argument type for function: ComponentFunctionFeatureList.copy");
    }

    /// <summary>
    /// Fixed string parameters need no dispatch; the copied entity is wrapped in a new
    /// PropFeatureImpl, as in duplicate and duplicateTo below.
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
    /// The looked-up entity is wrapped as returned, so the result for an unmatched tag depends on
    /// VelteLix and PropFeatureImpl.
    /// </summary>
    public virtual  PropFeature @get( string tag) {
       VelteLix.PropFeature @__result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) this.r).@get( tag);
       PropFeatureImpl result = new PropFeatureImpl(@__result);
      return result;
    }

    /// <summary>
    /// These list queries return ints, strings or string arrays straight from r, with no wrapping.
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
    /// Each setter returns a new ModelEntityImpl around the VelteLix result instead of this object,
    /// so chaining goes on through the ModelEntity interface.
    /// </summary>
    public virtual  ModelEntity active( bool flag) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).active( flag);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }


    /// <summary>
    /// A get_ prefix marks the read form; the write form author(name) below keeps the plain name
    /// and returns an entity.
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
      // A Missing argument selects the no-argument docMarker, a string selects the one-argument
      // form, and the help member below uses the same pattern.
      if( (o1 is System.Reflection.Missing)) {
        return  ((VelteLix.ModelEntity) this.r).docMarker( );
      }
      else if( (o1 is String)) {
        return  ((VelteLix.ModelEntity) this.r).docMarker( ((String) o1));
      }

      // A null argument ends here as well, because null fails the String type test.
      throw new System.ArgumentException("Invalid argument type for function: ComponentFunctionFeatureList.docMarker");
    }

    /// <param name="o1">* [String,OptionalBoolean]</param>
    public virtual  string help([Optional()] object o1) {
      if( (o1 is System.Reflection.Missing)) {
        return  ((VelteLix.ModelEntity) this.r).help( );
      }
      else if( (o1 is String)) {
        return  ((VelteLix.ModelEntity) this.r).help( ((String) o1));
      }

      throw new System.ArgumentException("Invalid argument type for function: ComponentFunctionFeatureList.help");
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
    /// Forwarding ToString and GetHashCode to r makes wrappers around one VelteLix object print and
    /// hash the same.
    /// </summary>
    public override  string ToString() {
      return  ((System.Object) this.r).ToString( );
    }

    public override  int GetHashCode() {
      return  ((System.Object) this.r).GetHashCode( );
    }

    /// <summary>
    /// The `as` cast yields null for null or for any type other than this wrapper class, and that
    /// case returns false; otherwise the wrapped objects decide equality.
    /// </summary>
    public override  bool Equals( object obj) {
      ComponentFunctionFeatureListImpl r2 = (  obj as ComponentFunctionFeatureListImpl);
      if( r2  ==  null) {
        return false;
      }

      return  this.r.Equals( r2.r);
    }

    /// <summary>
    /// The container is wrapped in a new PrimitiveModelEntityImpl on every call.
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
    /// Reordering needs r to implement IListMove; if it does not, the cast throws
    /// InvalidCastException before move runs.
    /// </summary>
    public virtual  void move(string tag, int newPosition) {
      ((VelteLix.IListMove)this.r).move(tag, newPosition);
    }
  }
}
