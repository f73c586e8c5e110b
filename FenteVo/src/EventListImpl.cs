/*
 * Wraps a VelteLix.EventList for COM callers and forwards every member to it. create goes to the
 * list directly, while tag-based operations go through the ModelEntityList<Event> view, entity
 * properties through ModelEntity, and container access through PrimitiveModelEntity. Events
 * returned by create, copy, copyTo, duplicate, duplicateTo and get are each wrapped in a new
 * EventImpl, and entity results in ModelEntityImpl or PrimitiveModelEntityImpl. Members with
 * [Optional] Object parameters check for String or Missing before choosing an overload, and throw
 * ArgumentException otherwise.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
namespace FenteVo
{
   /// <summary>
   /// No automatic class interface is generated, so COM clients use the implemented interfaces to
   /// reach these members.
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [ComVisible(true)]
   public class EventListImpl : EventList
   {
      /// <summary>
      /// The wrapped event list; equality, hashing and text below all derive from it.
      /// </summary>
      private VelteLix.EventList r;
      internal EventListImpl(VelteLix.EventList r)
      {
         this.r = r;
      }
      /// <summary>
      /// Both strings are required and go straight to the list's create; the result is wrapped as
      /// an EventImpl so callers receive the FenteVo Event type.
      /// </summary>
      public Event create(String tag, String type)
      {
         VelteLix.Event p0 = (VelteLix.Event) (r.create(tag, type));
         Event v0 = new EventImpl(p0);
         return v0;
      }
      /// <summary>
      /// Casts to ModelEntityList&lt;Event&gt;, like the list operations after it; if the held
      /// object is not of that type, the cast throws InvalidCastException.
      /// </summary>
      public void clear()
      {
         ((VelteLix.ModelEntityList<VelteLix.Event>) r).clear();
      }
      /// <summary>
      /// Two strings with o3 omitted reach the two-argument copy, and three strings reach the
      /// three-argument copy. For example, copy("e1", "e2", 7) fails the String test on o3 and
      /// throws ArgumentException, as does a null anywhere.
      /// </summary>
      public Event copy([Optional] Object o1,[Optional] Object o2,[Optional] Object o3)
      {
         if (o1 is String && o2 is String && o3 is Missing) {
            VelteLix.Event p1p0 = (VelteLix.Event) (((VelteLix.ModelEntityList<VelteLix.Event>) r).copy((String) o1, (String) o2));
            Event v0 = new EventImpl(p1p0);
            return v0;
         } else if (o1 is String && o2 is String && o3 is String) {
            VelteLix.Event p2p0 = (VelteLix.Event) (((VelteLix.ModelEntityList<VelteLix.Event>) r).copy((String) o1, (String) o2, (String) o3));
            Event v1 = new EventImpl(p2p0);
            return v1;
         } else {
            throw new System.ArgumentException("Invalid argument type for function: EventList.copy");
         } 
      }
      public Event copyTo(String newTag, String tag, String insertAfter)
      {
         VelteLix.Event p0 = (VelteLix.Event) (((VelteLix.ModelEntityList<VelteLix.Event>) r).copyTo(newTag, tag, insertAfter));
         Event v0 = new EventImpl(p0);
         return v0;
      }
      public Event duplicate(String newTag, String tag)
      {
         VelteLix.Event p0 = (VelteLix.Event) (((VelteLix.ModelEntityList<VelteLix.Event>) r).duplicate(newTag, tag));
         Event v0 = new EventImpl(p0);
         return v0;
      }
      /// <summary>
      /// All three strings are required, so the call needs no dispatch; the duplicated event comes
      /// back in a new EventImpl.
      /// </summary>
      public Event duplicateTo(String newTag, String tag, String insertAfter)
      {
         VelteLix.Event p0 = (VelteLix.Event) (((VelteLix.ModelEntityList<VelteLix.Event>) r).duplicateTo(newTag, tag, insertAfter));
         Event v0 = new EventImpl(p0);
         return v0;
      }
      /// <summary>
      /// A new EventImpl is built on every lookup, so repeated gets for one tag give separate
      /// wrapper objects.
      /// </summary>
      public Event get(String tag)
      {
         VelteLix.Event p0 = (VelteLix.Event) (((VelteLix.ModelEntityList<VelteLix.Event>) r).get(tag));
         Event v0 = new EventImpl(p0);
         return v0;
      }
      public int index(String tag)
      {
         return ((VelteLix.ModelEntityList<VelteLix.Event>) r).index(tag);
      }
      public void remove(String tag)
      {
         ((VelteLix.ModelEntityList<VelteLix.Event>) r).remove(tag);
      }
      public int size()
      {
         return ((VelteLix.ModelEntityList<VelteLix.Event>) r).size();
      }
      public String[] tags()
      {
         return ((VelteLix.ModelEntityList<VelteLix.Event>) r).tags();
      }
      /// <summary>
      /// Returns the list's string result unchanged; whatever rule uniquetag applies lives in the
      /// wrapped list.
      /// </summary>
      public String uniquetag(String tag)
      {
         return ((VelteLix.ModelEntityList<VelteLix.Event>) r).uniquetag(tag);
      }
      /// <summary>
      /// The result is a ModelEntityImpl, so chained calls lose the EventList members. This also
      /// applies to author, comments, label, model, name, resetAuthor, tag and version.
      /// </summary>
      public ModelEntity active(bool flag)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).active(flag));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
      /// <summary>
      /// Reads via author() with no arguments; the string overload is forwarded by author(String)
      /// below. get_comments, get_label, get_model, get_name, get_tag and get_version follow the
      /// same pairing.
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
      /// Missing calls docMarker(), a string calls docMarker(String), and anything else, including
      /// null, throws ArgumentException naming EventList.docMarker.
      /// </summary>
      public String docMarker([Optional] Object o1)
      {
         if (o1 is Missing) {
            return ((VelteLix.ModelEntity) r).docMarker();
         } else if (o1 is String) {
            return ((VelteLix.ModelEntity) r).docMarker((String) o1);
         } else {
            throw new System.ArgumentException("Invalid argument type for function: EventList.docMarker");
         } 
      }
      /// <summary>
      /// Dispatches exactly as docMarker does, with the error naming EventList.help.
      /// </summary>
      public String help([Optional] Object o1)
      {
         if (o1 is Missing) {
            return ((VelteLix.ModelEntity) r).help();
         } else if (o1 is String) {
            return ((VelteLix.ModelEntity) r).help((String) o1);
         } else {
            throw new System.ArgumentException("Invalid argument type for function: EventList.help");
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
      /// Equal only to another EventListImpl whose wrapped list is equal; null or any other type,
      /// even one wrapping the same list, returns false.
      /// </summary>
      public override bool Equals(Object obj)
      {
         if (!(obj is EventListImpl)) {
            return false;
         } else {
            EventListImpl objt = (EventListImpl) (obj);
            return ((Object) r).Equals(objt.r);
         } 
      }
      /// <summary>
      /// Goes through the PrimitiveModelEntity view; the container is wrapped in a new
      /// PrimitiveModelEntityImpl, and getDisplayString reads through the same view.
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
