/*
 * Wraps a VelteLix.ElemList for COM callers and forwards each member to it. Each call goes through
 * whichever VelteLix view declares the member: the list for create, ModelEntityList<Element> for
 * the tag-based list operations, ModelEntity for entity properties, and PrimitiveModelEntity for
 * the container and display text. Returned elements and entities are wrapped in new ElementImpl,
 * ModelEntityImpl or PrimitiveModelEntityImpl objects, while strings, ints, longs, bools and
 * string arrays pass through unchanged. Optional Object arguments are dispatched by checking for
 * String or Missing, and any other value throws ArgumentException.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
namespace FenteVo
{
   /// <summary>
   /// COM clients see only the implemented interfaces, not an automatic interface for the class.
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [ComVisible(true)]
   public class ElemListImpl : ElemList
   {
      /// <summary>
      /// The held list; equality, hash code and ToString below are all taken from it.
      /// </summary>
      private VelteLix.ElemList r;
      internal ElemListImpl(VelteLix.ElemList r)
      {
         this.r = r;
      }
      /// <summary>
      /// Unlike ElemFeatureList.create, both arguments are required strings, so there is no
      /// overload dispatch; the created element is wrapped in a new ElementImpl.
      /// </summary>
      public Element create(String tag, String type)
      {
         VelteLix.Element p0 = (VelteLix.Element) (r.create(tag, type));
         Element v0 = new ElementImpl(p0);
         return v0;
      }
      /// <summary>
      /// Goes through the ModelEntityList&lt;Element&gt; view, as do copy through uniquetag below.
      /// If the held object's runtime type is not that type, the cast throws InvalidCastException.
      /// </summary>
      public void clear()
      {
         ((VelteLix.ModelEntityList<VelteLix.Element>) r).clear();
      }
      /// <summary>
      /// o3 decides the overload: omitted gives the two-argument copy, and a string gives the
      /// three-argument copy. For example, copy("a", "b") takes the first branch and copy("a", "b",
      /// "c") the second. copy("a") throws because o2 is Missing rather than a string.
      /// </summary>
      public Element copy([Optional] Object o1,[Optional] Object o2,[Optional] Object o3)
      {
         if (o1 is String && o2 is String && o3 is Missing) {
            VelteLix.Element p1p0 = (VelteLix.Element) (((VelteLix.ModelEntityList<VelteLix.Element>) r).copy((String) o1, (String) o2));
            Element v0 = new ElementImpl(p1p0);
            return v0;
         } else if (o1 is String && o2 is String && o3 is String) {
            VelteLix.Element p2p0 = (VelteLix.Element) (((VelteLix.ModelEntityList<VelteLix.Element>) r).copy((String) o1, (String) o2, (String) o3));
            Element v1 = new ElementImpl(p2p0);
            return v1;
         } else {
            throw new System.ArgumentException("Invalid argument type for function: ElemList.copy");
         } 
      }
      public Element copyTo(String newTag, String tag, String insertAfter)
      {
         VelteLix.Element p0 = (VelteLix.Element) (((VelteLix.ModelEntityList<VelteLix.Element>) r).copyTo(newTag, tag, insertAfter));
         Element v0 = new ElementImpl(p0);
         return v0;
      }
      public Element duplicate(String newTag, String tag)
      {
         VelteLix.Element p0 = (VelteLix.Element) (((VelteLix.ModelEntityList<VelteLix.Element>) r).duplicate(newTag, tag));
         Element v0 = new ElementImpl(p0);
         return v0;
      }
      public Element duplicateTo(String newTag, String tag, String insertAfter)
      {
         VelteLix.Element p0 = (VelteLix.Element) (((VelteLix.ModelEntityList<VelteLix.Element>) r).duplicateTo(newTag, tag, insertAfter));
         Element v0 = new ElementImpl(p0);
         return v0;
      }
      /// <summary>
      /// Wraps whatever element get returns in a fresh ElementImpl, so repeated lookups of one tag
      /// yield separate wrapper objects.
      /// </summary>
      public Element get(String tag)
      {
         VelteLix.Element p0 = (VelteLix.Element) (((VelteLix.ModelEntityList<VelteLix.Element>) r).get(tag));
         Element v0 = new ElementImpl(p0);
         return v0;
      }
      public int index(String tag)
      {
         return ((VelteLix.ModelEntityList<VelteLix.Element>) r).index(tag);
      }
      public void remove(String tag)
      {
         ((VelteLix.ModelEntityList<VelteLix.Element>) r).remove(tag);
      }
      public int size()
      {
         return ((VelteLix.ModelEntityList<VelteLix.Element>) r).size();
      }
      /// <summary>
      /// Returns the list's array without wrapping, since its items are strings rather than
      /// entities.
      /// </summary>
      public String[] tags()
      {
         return ((VelteLix.ModelEntityList<VelteLix.Element>) r).tags();
      }
      public String uniquetag(String tag)
      {
         return ((VelteLix.ModelEntityList<VelteLix.Element>) r).uniquetag(tag);
      }
      /// <summary>
      /// The entity returned by active is wrapped as a ModelEntityImpl, so a chained call sees
      /// ModelEntity members, not ElemList ones. author, comments, label, model, name, resetAuthor,
      /// tag and version work the same way.
      /// </summary>
      public ModelEntity active(bool flag)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).active(flag));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      /// <summary>
      /// Reads through the zero-argument author(); the string overload is reached through
      /// author(String) below.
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
      /// Dispatch on o1: omitted calls docMarker(), a string calls docMarker(String), and anything
      /// else, null included, throws ArgumentException naming ElemList.docMarker.
      /// </summary>
      public String docMarker([Optional] Object o1)
      {
         if (o1 is Missing) {
            return ((VelteLix.ModelEntity) r).docMarker();
         } else if (o1 is String) {
            return ((VelteLix.ModelEntity) r).docMarker((String) o1);
         } else {
            throw new System.ArgumentException("Invalid argument type for function: ElemList.docMarker");
         } 
      }
      /// <summary>
      /// Same three-way dispatch as docMarker, with the error naming ElemList.help.
      /// </summary>
      public String help([Optional] Object o1)
      {
         if (o1 is Missing) {
            return ((VelteLix.ModelEntity) r).help();
         } else if (o1 is String) {
            return ((VelteLix.ModelEntity) r).help((String) o1);
         } else {
            throw new System.ArgumentException("Invalid argument type for function: ElemList.help");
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
      public override String ToString()
      {
         return ((Object) r).ToString();
      }
      public override int GetHashCode()
      {
         return ((Object) r).GetHashCode();
      }
      /// <summary>
      /// Returns false for null and for any object that is not an ElemListImpl, even another
      /// wrapper around the same list; otherwise the two wrapped lists decide.
      /// </summary>
      public override bool Equals(Object obj)
      {
         if (!(obj is ElemListImpl)) {
            return false;
         } else {
            ElemListImpl objt = (ElemListImpl) (obj);
            return ((Object) r).Equals(objt.r);
         } 
      }
      /// <summary>
      /// Uses the PrimitiveModelEntity view and wraps the container in a new
      /// PrimitiveModelEntityImpl; getDisplayString below reads through the same view.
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
