/*
 * Wraps a VelteLix.Event for COM callers and forwards each member to it. The event-specific
 * members condition, period, start and reinit call the event directly, while shared members go
 * through the ModelEntity or PrimitiveModelEntity view. Each string property has a get_ method
 * that calls the zero-argument overload, and a same-named method that passes a string and wraps
 * the returned event or entity in a new Impl object. Event, init, init list, entity and container
 * results come back wrapped, while strings, longs and bools pass through.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
namespace FenteVo
{
   /// <summary>
   /// ClassInterfaceType.None means COM gets no automatic class interface, so the event is reached
   /// through the implemented interfaces.
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [ComVisible(true)]
   public class EventImpl : Event
   {
      /// <summary>
      /// The wrapped event; every member forwards to it, and the constructor is its only
      /// assignment.
      /// </summary>
      private VelteLix.Event r;
      internal EventImpl(VelteLix.Event r)
      {
         this.r = r;
      }
      /// <summary>
      /// Calls the zero-argument condition(); condition(String) below forwards an expression string
      /// instead. get_period and get_start pair with period and start the same way.
      /// </summary>
      public String get_condition()
      {
         return r.condition();
      }
      /// <summary>
      /// The returned event is wrapped as a new EventImpl, so a chained call keeps the Event
      /// members, unlike the ModelEntity setters further down.
      /// </summary>
      public Event condition(String expr)
      {
         VelteLix.Event p0 = (VelteLix.Event) (r.condition(expr));
         Event v0 = new EventImpl(p0);
         return v0;
      }
      public String get_period()
      {
         return r.period();
      }
      public Event period(String expr)
      {
         VelteLix.Event p0 = (VelteLix.Event) (r.period(expr));
         Event v0 = new EventImpl(p0);
         return v0;
      }
      /// <summary>
      /// Wraps the event's reinit list in a new InitListImpl; get_reinit(String) below fetches a
      /// single Init by tag instead.
      /// </summary>
      public InitList reinit()
      {
         VelteLix.InitList p0 = (VelteLix.InitList) (r.reinit());
         InitList v0 = new InitListImpl(p0);
         return v0;
      }
      /// <summary>
      /// Passes the tag to the one-argument reinit overload and wraps its Init result in a new
      /// InitImpl.
      /// </summary>
      public Init get_reinit(String tag)
      {
         VelteLix.Init p0 = (VelteLix.Init) (r.reinit(tag));
         Init v0 = new InitImpl(p0);
         return v0;
      }
      public String get_start()
      {
         return r.start();
      }
      public Event start(String expr)
      {
         VelteLix.Event p0 = (VelteLix.Event) (r.start(expr));
         Event v0 = new EventImpl(p0);
         return v0;
      }
      /// <summary>
      /// Returns a ModelEntityImpl, not an EventImpl, so members chained on the result are limited
      /// to ModelEntity. The setters for author, comments, label, model, name, tag and version
      /// behave alike.
      /// </summary>
      public ModelEntity active(bool flag)
      {
         VelteLix.ModelEntity p0 = (VelteLix.ModelEntity) (((VelteLix.ModelEntity) r).active(flag));
         ModelEntity v0 = new ModelEntityImpl(p0);
         return v0;
      }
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
      /// An omitted o1 calls docMarker(), a string calls docMarker(String), and any other value,
      /// null included, throws ArgumentException; help below dispatches the same way.
      /// </summary>
      public String docMarker([Optional] Object o1)
      {
         if (o1 is Missing) {
            return ((VelteLix.ModelEntity) r).docMarker();
         } else if (o1 is String) {
            return ((VelteLix.ModelEntity) r).docMarker((String) o1);
         } else {
            throw new System.ArgumentException("Invalid argument type for function: Event.docMarker");
         } 
      }
      public String help([Optional] Object o1)
      {
         if (o1 is Missing) {
            return ((VelteLix.ModelEntity) r).help();
         } else if (o1 is String) {
            return ((VelteLix.ModelEntity) r).help((String) o1);
         } else {
            throw new System.ArgumentException("Invalid argument type for function: Event.help");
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
      /// ToString, GetHashCode and Equals all defer to the wrapped event, so wrappers around the
      /// same event print, hash and compare alike.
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
      /// Only another EventImpl can compare equal; null or another wrapper type returns false.
      /// </summary>
      public override bool Equals(Object obj)
      {
         if (!(obj is EventImpl)) {
            return false;
         } else {
            EventImpl objt = (EventImpl) (obj);
            return ((Object) r).Equals(objt.r);
         } 
      }
      /// <summary>
      /// The container is fetched through the PrimitiveModelEntity view and wrapped in a new
      /// PrimitiveModelEntityImpl.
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
