/*
 * Exposes a VelteLix.ElemFeatureList to COM callers by holding it and forwarding each call to it.
 * Each method casts the held list to the VelteLix type that declares the member: the list itself,
 * ModelEntityList<ElemFeature>, ModelEntity or PrimitiveModelEntity. It then makes the call and
 * wraps any entity result in a new FenteVo Impl object, so no VelteLix type is returned. Methods
 * with [Optional] Object parameters pick an overload from which arguments are strings and which
 * are Missing, and throw ArgumentException for any other mix. The only state is the wrapped list,
 * which also supplies equality, hashing and text.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
namespace FenteVo
{
   /// <summary>
   /// ClassInterfaceType.None generates no automatic class interface, so COM clients reach these
   /// members through the implemented interfaces rather than through the class itself.
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [ComVisible(true)]
   public class ElemFeatureListImpl : ElemFeatureList
   {
      /// <summary>
      /// The wrapped list behind every member; the constructor sets it and nothing here reassigns
      /// it.
      /// </summary>
      private VelteLix.ElemFeatureList r;
      internal ElemFeatureListImpl(VelteLix.ElemFeatureList r)
      {
         this.r = r;
      }
      /// <summary>
      /// Chooses the overload from the runtime types: one string calls the one-argument create, and
      /// two strings call the two-argument one. For example, create("f1") leaves o2 as Missing and
      /// takes the first branch. create("f1", 3), create() or a null argument matches neither
      /// branch and throws ArgumentException.
      /// </summary>
      public ElemFeature create([Optional] Object o1,[Optional] Object o2)
      {
         if (o1 is String && o2 is Missing) {
            VelteLix.ElemFeature p1p0 = (VelteLix.ElemFeature) (r.create((String) o1));
            ElemFeature v0 = new ElemFeatureImpl(p1p0);
            return v0;
         } else if (o1 is String && o2 is String) {
            VelteLix.ElemFeature p2p0 = (VelteLix.ElemFeature) (r.create((String) o1, (String) o2));
            ElemFeature v1 = new ElemFeatureImpl(p2p0);
            return v1;
         } else {
            throw new System.ArgumentException("Invalid argument type for function: ElemFeatureList.create");
         } 
      }
      /// <summary>
      /// This member and the list members below go through the ModelEntityList&lt;ElemFeature&gt;
      /// view, so the held object's runtime type must be one; otherwise the cast throws
      /// InvalidCastException.
      /// </summary>
      public void clear()
      {
         ((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).clear();
      }
      /// <summary>
      /// Two strings with o3 omitted select the two-argument copy, and three strings select the
      /// three-argument one. A number or null in any position, or an omitted o2, matches neither
      /// branch and throws.
      /// </summary>
      public ElemFeature copy([Optional] Object o1,[Optional] Object o2,[Optional] Object o3)
      {
         if (o1 is String && o2 is String && o3 is Missing) {
            VelteLix.ElemFeature p1p0 = (VelteLix.ElemFeature) (((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).copy((String) o1, (String) o2));
            ElemFeature v0 = new ElemFeatureImpl(p1p0);
            return v0;
         } else if (o1 is String && o2 is String && o3 is String) {
            VelteLix.ElemFeature p2p0 = (VelteLix.ElemFeature) (((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).copy((String) o1, (String) o2, (String) o3));
            ElemFeature v1 = new ElemFeatureImpl(p2p0);
            return v1;
         } else {
            throw new System.ArgumentException("Invalid argument type for function: ElemFeatureList.copy");
         } 
      }
      /// <summary>
      /// All three parameters are plain strings, so unlike copy there is no overload choice and the
      /// call goes straight through.
      /// </summary>
      public ElemFeature copyTo(String newTag, String tag, String insertAfter)
      {
         VelteLix.ElemFeature p0 = (VelteLix.ElemFeature) (((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).copyTo(newTag, tag, insertAfter));
         ElemFeature v0 = new ElemFeatureImpl(p0);
         return v0;
      }
      public ElemFeature duplicate(String newTag, String tag)
      {
         VelteLix.ElemFeature p0 = (VelteLix.ElemFeature) (((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).duplicate(newTag, tag));
         ElemFeature v0 = new ElemFeatureImpl(p0);
         return v0;
      }
      public ElemFeature duplicateTo(String newTag, String tag, String insertAfter)
      {
         VelteLix.ElemFeature p0 = (VelteLix.ElemFeature) (((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).duplicateTo(newTag, tag, insertAfter));
         ElemFeature v0 = new ElemFeatureImpl(p0);
         return v0;
      }
      /// <summary>
      /// Each call builds a new ElemFeatureImpl, so two calls for the same tag return distinct
      /// wrapper objects.
      /// </summary>
      public ElemFeature get(String tag)
      {
         VelteLix.ElemFeature p0 = (VelteLix.ElemFeature) (((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).get(tag));
         ElemFeature v0 = new ElemFeatureImpl(p0);
         return v0;
      }
      public int index(String tag)
      {
         return ((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).index(tag);
      }
      public void remove(String tag)
      {
         ((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).remove(tag);
      }
      public int size()
      {
         return ((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).size();
      }
      public String[] tags()
      {
         return ((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).tags();
      }
      public String uniquetag(String tag)
      {
         return ((VelteLix.ModelEntityList<VelteLix.ElemFeature>) r).uniquetag(tag);
      }
      /// <summary>
      /// Returns a ModelEntityImpl rather than an ElemFeatureListImpl, so a call chained on the
      /// result offers only ModelEntity members. Every setter below that returns ModelEntity
      /// behaves the same way.
      /// </summary>
      public ModelEntity active(bool flag)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).active(flag));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      /// <summary>
      /// Calls the zero-argument author(); the string overload is forwarded by author(String)
      /// below. The get_ prefix pairs the same way with comments, label, model, name, tag and
      /// version.
      /// </summary>
      public String get_author()
      {
         return ((VelteLix.ModelEntity) r).author();
      }
      public ModelEntity author(String name)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).author(name));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      public String get_comments()
      {
         return ((VelteLix.ModelEntity) r).comments();
      }
      public ModelEntity comments(String comment)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).comments(comment));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      public String dateCreated()
      {
         return ((VelteLix.ModelEntity) r).dateCreated();
      }
      public String dateModified()
      {
         return ((VelteLix.ModelEntity) r).dateModified();
      }
      /// <summary>
      /// No argument runs the zero-argument overload, and a string runs the one-argument overload;
      /// any other value, including null, throws ArgumentException. help below uses the same
      /// dispatch.
      /// </summary>
      public String docMarker([Optional] Object o1)
      {
         if (o1 is Missing) {
            return ((VelteLix.ModelEntity) r).docMarker();
         } else if (o1 is String) {
            return ((VelteLix.ModelEntity) r).docMarker((String) o1);
         } else {
            throw new System.ArgumentException("Invalid argument type for function: ElemFeatureList.docMarker");
         } 
      }
      public String help([Optional] Object o1)
      {
         if (o1 is Missing) {
            return ((VelteLix.ModelEntity) r).help();
         } else if (o1 is String) {
            return ((VelteLix.ModelEntity) r).help((String) o1);
         } else {
            throw new System.ArgumentException("Invalid argument type for function: ElemFeatureList.help");
         } 
      }
      public String icon()
      {
         return ((VelteLix.ModelEntity) r).icon();
      }
      public bool isActive()
      {
         return ((VelteLix.ModelEntity) r).isActive();
      }
      public String get_label()
      {
         return ((VelteLix.ModelEntity) r).label();
      }
      public ModelEntity label(String label)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).label(label));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      public String lastModifiedBy()
      {
         return ((VelteLix.ModelEntity) r).lastModifiedBy();
      }
      public String get_model()
      {
         return ((VelteLix.ModelEntity) r).model();
      }
      public ModelEntity model(String modelTag)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).model(modelTag));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      public String get_name()
      {
         return ((VelteLix.ModelEntity) r).name();
      }
      public ModelEntity name(String arg0)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).name(arg0));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      public ModelEntity resetAuthor(String name)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).resetAuthor(name));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      public String scope()
      {
         return ((VelteLix.ModelEntity) r).scope();
      }
      public String get_tag()
      {
         return ((VelteLix.ModelEntity) r).tag();
      }
      public ModelEntity tag(String tag)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).tag(tag));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      public long timeCreated()
      {
         return ((VelteLix.ModelEntity) r).timeCreated();
      }
      public long timeModified()
      {
         return ((VelteLix.ModelEntity) r).timeModified();
      }
      public String get_version()
      {
         return ((VelteLix.ModelEntity) r).version();
      }
      public ModelEntity version(String version)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).version(version));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      /// <summary>
      /// Text, hash code and equality all come from the wrapped list, so two wrappers around one
      /// list print, hash and compare alike.
      /// </summary>
      public override String ToString()
      {
         return ((Object) r).ToString();
      }
      public override int GetHashCode()
      {
         return ((Object) r).GetHashCode();
      }
      /// <summary>
      /// Only another ElemFeatureListImpl can be equal; null, or a different wrapper class around
      /// the same list, returns false.
      /// </summary>
      public override bool Equals(Object obj)
      {
         if (!(obj is ElemFeatureListImpl)) {
            return false;
         } else {
            ElemFeatureListImpl objt = (ElemFeatureListImpl) (obj);
            // Comparing the wrapped lists keeps Equals in line with GetHashCode, which is also
            // taken from r.
            return ((Object) r).Equals(objt.r);
         } 
      }
      /// <summary>
      /// Reached through the PrimitiveModelEntity view, as is getDisplayString; the container comes
      /// back in a new PrimitiveModelEntityImpl.
      /// </summary>
      public PrimitiveModelEntity getContainer()
      {
         VelteLix.PrimitiveModelEntity p0 = (VelteLix.PrimitiveModelEntity) (((VelteLix.PrimitiveModelEntity) r).getContainer());
         PrimitiveModelEntity v0 = new PrimitiveModelEntityImpl(p0);
         return v0;
      }
      public String getDisplayString()
      {
         return ((VelteLix.PrimitiveModelEntity) r).getDisplayString();
      }
   }
}
