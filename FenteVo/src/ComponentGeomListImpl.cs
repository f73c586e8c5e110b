/*
 * Presents one VelteLix geometry list to COM callers, forwarding each member to the wrapped object
 * r after casting it to the VelteLix interface that declares that member. Geometry operations such
 * as create, link, load and run go through the geometry list, and list editing goes through the
 * generic entity list typed on GeomSequence. Metadata goes through the model entity, container and
 * display text through the primitive entity, and reordering through the move interface. Returned
 * VelteLix sequences and entities are wrapped in new FenteVo wrappers, while plain values pass
 * through. create, copy, docMarker and help pick an overload from the runtime types of their
 * optional object arguments, and throw ArgumentException when no branch matches.
 */
using System;
using System.Runtime.InteropServices;
using Util;

namespace FenteVo {

  /// <summary>
  /// COM-visible wrapper around one VelteLix geometry list held in r. With ClassInterfaceType.None
  /// set, COM sees only the ComponentGeomList interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ComponentGeomListImpl : ComponentGeomList {
    /// <summary>
    /// The wrapped geometry list; it is assigned once by the constructor and read by every member.
    /// </summary>
    VelteLix.ComponentGeomList r;

    /// <summary>
    /// Internal constructor, so wrappers are made only inside this assembly; r is kept without a
    /// null check.
    /// </summary>
    internal ComponentGeomListImpl(VelteLix.ComponentGeomList r) {
      this.r = r;
    }

    /// <param name="o1">* [String,Int,OptionalInt]</param>
    /// <param name="o2">* [String,Int,OptionalInt]</param>
    /// <param name="o3">* [String,Int,OptionalInt]</param>
    public virtual new  GeomSequence create([Optional()] object o1, [Optional()] object o2, [Optional()] object o3) {
      // Accepts o2 as int or short and widens it with Convert.ToInt32, so create("g1", 2) works
      // whether the 2 arrives as a 32-bit or a 16-bit integer; a long or double in o2 matches no
      // branch.
      if( (o1 is String) && (o2 is int ||o2 is short) && (o3 is System.Reflection.Missing)) {
        VelteLix.GeomSequence @__result = ((VelteLix.GeomList) this.r).create( ((String) o1), Convert.ToInt32( o2));
        GeomSequenceImpl result = new GeomSequenceImpl(@__result);
        return result;
      }
      else if( (o1 is String) && (o2 is String) && (o3 is String)) {
        // Three strings select the string overload; create("g1", "a", "b") fails the first test on
        // o2 and lands here.
        VelteLix.GeomSequence @__result = ((VelteLix.GeomList) this.r).create( ((String) o1),  ((String) o2),  ((String) o3));
        GeomSequenceImpl result = new GeomSequenceImpl(@__result);
        return result;
      }
      else if( (o1 is String) && (o2 is String) && (o3 is int ||o3 is short)) {
        // Two strings and an int or short in o3 select the last overload, with o3 widened the same
        // way; create("g1", "a", 3) reaches this branch.
        VelteLix.GeomSequence @__result = ((VelteLix.GeomList) this.r).create( ((String) o1),  ((String) o2), Convert.ToInt32( o3));
        GeomSequenceImpl result = new GeomSequenceImpl(@__result);
        return result;
      }

      // Reached by any other mix, for example two strings with a Missing o3, a null o1, or a long
      // in o2 or o3.
      throw new System.ArgumentException("Invalid argument type for function: ComponentGeomList.create");
    }

    /// <summary>
    /// The ref arrays are passed on without ref, so link receives the array objects but cannot
    /// replace the caller's variables; only changes to elements of those same arrays could be seen
    /// by the caller.
    /// </summary>
    public virtual  void link( ref string[] arg0,  string arg1,  ref string[] arg2) {
      ((VelteLix.GeomList) this.r).link( arg0, arg1, arg2);
    }

    /// <summary>
    /// Same ref handling as link: tags and partTagsInFile go to load as plain array references,
    /// together with the file name.
    /// </summary>
    public virtual  void load( ref string[] tags,  string filename,  ref string[] partTagsInFile) {
      ((VelteLix.GeomList) this.r).load( tags, filename, partTagsInFile);
    }

    /// <summary>
    /// Forwards run to the geometry list with no arguments and returns nothing.
    /// </summary>
    public virtual  void run() {
      ((VelteLix.GeomList) this.r).run( );
    }

    /// <summary>
    /// List editing here uses the entity list view of r typed on GeomSequence, so results wrap as
    /// GeomSequenceImpl.
    /// </summary>
    public virtual new  void clear() {
      ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).clear( );
    }

    /// <param name="o1">* [String,String,OptionalBoolean]</param>
    /// <param name="o2">* [String,String,OptionalBoolean]</param>
    /// <param name="o3">* [String,String,OptionalBoolean]</param>
    public virtual new  GeomSequence copy([Optional()] object o1, [Optional()] object o2, [Optional()] object o3) {
      // An omitted o3 arrives as System.Reflection.Missing, so two strings select the two-argument
      // copy and three strings select the next branch.
      if( (o1 is String) && (o2 is String) && (o3 is System.Reflection.Missing)) {
        VelteLix.GeomSequence @__result = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).copy( ((String) o1),  ((String) o2));
        GeomSequenceImpl result = new GeomSequenceImpl(@__result);
        return result;
      }
      else if( (o1 is String) && (o2 is String) && (o3 is String)) {
        VelteLix.GeomSequence @__result = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).copy( ((String) o1),  ((String) o2),  ((String) o3));
        GeomSequenceImpl result = new GeomSequenceImpl(@__result);
        return result;
      }

      // Any other combination, such as a null or numeric argument, throws here.
      throw new System.ArgumentException("Invalid argument type for function: ComponentGeomList.copy");
    }

    /// <summary>
    /// Fixed string parameters need no dispatch; this member, duplicate and duplicateTo each wrap
    /// the resulting sequence in a new GeomSequenceImpl.
    /// </summary>
    public virtual new  GeomSequence copyTo( string newTag,  string tag,  string insertAfter) {
       VelteLix.GeomSequence @__result = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).copyTo( newTag, tag, insertAfter);
       GeomSequenceImpl result = new GeomSequenceImpl(@__result);
      return result;
    }

    public virtual new  GeomSequence duplicate( string newTag,  string tag) {
       VelteLix.GeomSequence @__result = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).duplicate( newTag, tag);
       GeomSequenceImpl result = new GeomSequenceImpl(@__result);
      return result;
    }

    public virtual new  GeomSequence duplicateTo( string newTag,  string tag,  string insertAfter) {
       VelteLix.GeomSequence @__result = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).duplicateTo( newTag, tag, insertAfter);
       GeomSequenceImpl result = new GeomSequenceImpl(@__result);
      return result;
    }

    /// <summary>
    /// The sequence found for the tag is wrapped as returned, so the outcome for an unknown tag is
    /// whatever VelteLix and GeomSequenceImpl do with it.
    /// </summary>
    public virtual  GeomSequence @get( string tag) {
       VelteLix.GeomSequence @__result = ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).@get( tag);
       GeomSequenceImpl result = new GeomSequenceImpl(@__result);
      return result;
    }

    /// <summary>
    /// index, remove, size, tags and uniquetag hand back plain values or nothing, so nothing is
    /// wrapped.
    /// </summary>
    public virtual  int index( string tag) {
      return  ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).index( tag);
    }

    public virtual  void @remove( string tag) {
      ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).@remove( tag);
    }

    public virtual  int size() {
      return  ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).size( );
    }

    public virtual  string[] tags() {
      return  ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).tags( );
    }

    public virtual  string uniquetag( string tag) {
      return  ((VelteLix.ModelEntityList<VelteLix.GeomSequence>) this.r).uniquetag( tag);
    }

    /// <summary>
    /// Setters return a new ModelEntityImpl around the VelteLix result rather than this wrapper, so
    /// chained calls see only the ModelEntity interface.
    /// </summary>
    public virtual  ModelEntity active( bool flag) {
       VelteLix.ModelEntity @__result = ((VelteLix.ModelEntity) this.r).active( flag);
       ModelEntityImpl result = new ModelEntityImpl(@__result);
      return result;
    }


    /// <summary>
    /// The get_ prefix separates this no-argument read from the author(name) setter, which takes
    /// the plain name.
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
      // An omitted argument selects the no-argument docMarker and a string selects the
      // one-argument form; help below follows the same rule.
      if( (o1 is System.Reflection.Missing)) {
        return  ((VelteLix.ModelEntity) this.r).docMarker( );
      }
      else if( (o1 is String)) {
        return  ((VelteLix.ModelEntity) this.r).docMarker( ((String) o1));
      }

      // A null argument or any non-string value ends here.
      throw new System.ArgumentException("Invalid argument type for function: ComponentGeomList.docMarker");
    }

    /// <param name="o1">* [String,OptionalBoolean]</param>
    public virtual  string help([Optional()] object o1) {
      if( (o1 is System.Reflection.Missing)) {
        return  ((VelteLix.ModelEntity) this.r).help( );
      }
      else if( (o1 is String)) {
        return  ((VelteLix.ModelEntity) this.r).help( ((String) o1));
      }

      throw new System.ArgumentException("Invalid argument type for function: ComponentGeomList.help");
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
    /// ToString and GetHashCode forward to r, so wrappers around one geometry list print and hash
    /// alike, in step with Equals.
    /// </summary>
    public override  string ToString() {
      return  ((System.Object) this.r).ToString( );
    }

    public override  int GetHashCode() {
      return  ((System.Object) this.r).GetHashCode( );
    }

    /// <summary>
    /// Returns false for null or for any type other than ComponentGeomListImpl; otherwise equality
    /// is decided by the two wrapped lists.
    /// </summary>
    public override  bool Equals( object obj) {
      ComponentGeomListImpl r2 = (  obj as ComponentGeomListImpl);
      if( r2  ==  null) {
        return false;
      }

      return  this.r.Equals( r2.r);
    }

    /// <summary>
    /// The container comes back wrapped in a new PrimitiveModelEntityImpl each time.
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
    /// move requires r to implement IListMove; otherwise the cast throws InvalidCastException, and
    /// on success tag and newPosition pass through unchanged.
    /// </summary>
    public virtual  void move(string tag, int newPosition) {
      ((VelteLix.IListMove)this.r).move(tag, newPosition);
    }
  }
}
