/*
 * Wraps one VelteLix.ViewList for COM clients through the ViewList interface, passing every call
 * to the wrapped list in r. Calls that yield a view, such as create, copy, duplicate and get,
 * return a new ViewImpl around the VelteLix.View that came back, so the caller keeps working
 * through ViewImpl. Overloads reached through [Optional] object arguments are chosen by runtime
 * type, with omitted arguments arriving as Missing, and unmatched combinations throw
 * ArgumentException. The ModelEntity-returning members, the get_ readers and Equals follow the
 * same pattern as in ViewImpl.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using VelteLix;
using Debugger = System.Diagnostics.Debugger;

namespace FenteVo
{
   [ClassInterface(ClassInterfaceType.None)]
   [ComVisible(true)]
   public class ViewListImpl : ViewList
   {
      /// <summary>
      /// The wrapped list. It is set once by the internal constructor with no null check and never
      /// reassigned.
      /// </summary>
      private VelteLix.ViewList r;

      internal ViewListImpl(VelteLix.ViewList r)
      {
         this.r = r;
      }

      /// <summary>
      /// Forwards newTag, tag and geom unchanged and wraps the resulting view. copyToWorkPlane adds
      /// a workPlane argument and wraps the same way.
      /// </summary>
      public View copyToGeometry(string newTag, string tag, string geom)
      {
         VelteLix.View g = r.copyToGeometry(newTag, tag, geom);
         View h = new ViewImpl(g);
         return h;
      }

      public View copyToWorkPlane(string newTag, string tag, string geom, string workPlane)
      {
         VelteLix.View g = r.copyToWorkPlane(newTag, tag, geom, workPlane);
         View h = new ViewImpl(g);
         return h;
      }

      /// <summary>
      /// Chooses a VelteLix create overload by argument types: two strings, a string and an
      /// integer, or three strings. Example: create("a", "b") matches the first branch because o3
      /// is Missing, and create("a", "b", "c") falls to the third. A string o1 with a missing o2
      /// matches none and throws.
      /// </summary>
      public View create([Optional] object o1, [Optional] object o2, [Optional] object o3)
      {
         if (o1 is string && o2 is string && o3 is Missing)
         {
            VelteLix.View g = r.create((string)o1, (string)o2);
            View h = new ViewImpl(g);
            return h;
         }
         else if (o1 is string && o2 is int or short && o3 is Missing)
         {
            // short is accepted beside int and widened by Convert.ToInt32, while other numeric
            // types such as long or double throw. No three-argument form takes an integer second
            // argument.
            VelteLix.View g = r.create((string)o1, Convert.ToInt32(o2));
            View h = new ViewImpl(g);
            return h;
         }
         else if (o1 is string && o2 is string && o3 is string)
         {
            VelteLix.View g = r.create((string)o1, (string)o2, (string)o3);
            View h = new ViewImpl(g);
            return h;
         }
         throw new System.ArgumentException("Invalid argument type for function: ViewList.create");
      }

      public void clear()
      {
         r.clear();
      }

      /// <summary>
      /// Two strings select the two-argument r.copy and three strings the three-argument one. Any
      /// non-string or a missing second argument throws.
      /// </summary>
      public View copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
      {
         if (o1 is string && o2 is string && o3 is Missing)
         {
            VelteLix.View g = r.copy((string)o1, (string)o2);
            View h = new ViewImpl(g);
            return h;
         }
         else if (o1 is string && o2 is string && o3 is string)
         {
            VelteLix.View g = r.copy((string)o1, (string)o2, (string)o3);
            View h = new ViewImpl(g);
            return h;
         }
         throw new System.ArgumentException("Invalid argument type for function: ViewList.copy");
      }

      public View copyTo(string newTag, string tag, string insertAfter)
      {
         VelteLix.View g = r.copyTo(newTag, tag, insertAfter);
         View h = new ViewImpl(g);
         return h;
      }

      public View duplicate(string newTag, string tag)
      {
         VelteLix.View g = r.duplicate(newTag, tag);
         View h = new ViewImpl(g);
         return h;
      }

      public View duplicateTo(string newTag, string tag, string insertAfter)
      {
         VelteLix.View g = r.duplicateTo(newTag, tag, insertAfter);
         View h = new ViewImpl(g);
         return h;
      }

      /// <summary>
      /// Returns a new ViewImpl on every call, so two calls with the same tag give distinct
      /// wrappers. These still compare equal through ViewImpl.Equals when the list returns equal
      /// views.
      /// </summary>
      public View get(string tag)
      {
         VelteLix.View g = r.get(tag);
         View h = new ViewImpl(g);
         return h;
      }

      public int index(string tag)
      {
         return r.index(tag);
      }

      public void remove(string tag)
      {
         r.remove(tag);
      }

      public int size()
      {
         return r.size();
      }

      public string[] tags()
      {
         return r.tags();
      }

      public string uniquetag(string tag)
      {
         return r.uniquetag(tag);
      }

      public ModelEntity active(bool flag)
      {
         VelteLix.ModelEntity g = r.active(flag);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public string get_author()
      {
         return r.author();
      }

      public ModelEntity author(string name)
      {
         VelteLix.ModelEntity g = r.author(name);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public string get_comments()
      {
         return r.comments();
      }

      public ModelEntity comments(string comment)
      {
         VelteLix.ModelEntity g = r.comments(comment);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public string dateCreated()
      {
         return r.dateCreated();
      }

      public string dateModified()
      {
         return r.dateModified();
      }

      /// <summary>
      /// Missing selects the no-argument overload and a string the one-argument one, while null or
      /// any other type throws. help follows the same rule.
      /// </summary>
      public string docMarker([Optional] object o1)
      {
         if (o1 is Missing)
            return r.docMarker();
         else if (o1 is string)
            return r.docMarker((string)o1);
         throw new System.ArgumentException("Invalid argument type for function: ViewList.docMarker");
      }

      public string help([Optional] object o1)
      {
         if (o1 is Missing)
            return r.help();
         else if (o1 is string)
            return r.help((string)o1);
         throw new System.ArgumentException("Invalid argument type for function: ViewList.help");
      }

      public string icon()
      {
         return r.icon();
      }

      public bool isActive()
      {
         return r.isActive();
      }

      public string get_label()
      {
         return r.label();
      }

      public ModelEntity label(string label)
      {
         VelteLix.ModelEntity g = r.label(label);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public string lastModifiedBy()
      {
         return r.lastModifiedBy();
      }

      public string get_model()
      {
         return r.model();
      }

      public ModelEntity model(string modelTag)
      {
         VelteLix.ModelEntity g = r.model(modelTag);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public string get_name()
      {
         return r.name();
      }

      public ModelEntity name(string arg0)
      {
         VelteLix.ModelEntity g = r.name(arg0);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public ModelEntity resetAuthor(string name)
      {
         VelteLix.ModelEntity g = r.resetAuthor(name);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public string scope()
      {
         return r.scope();
      }

      public string get_tag()
      {
         return r.tag();
      }

      public ModelEntity tag(string tag)
      {
         VelteLix.ModelEntity g = r.tag(tag);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public long timeCreated()
      {
         return r.timeCreated();
      }

      public long timeModified()
      {
         return r.timeModified();
      }

      public string get_version()
      {
         return r.version();
      }

      public ModelEntity version(string version)
      {
         VelteLix.ModelEntity g = r.version(version);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      public override string ToString()
      {
         return r.ToString();
      }

      public override int GetHashCode()
      {
         return r.GetHashCode();
      }

      public override bool Equals(object obj)
      {
         // Equal only to another ViewListImpl whose wrapped list equals this one's, so a null or
         // differently typed object gives false. GetHashCode above uses the same wrapped list,
         // which keeps the two consistent.
         ViewListImpl rhs = obj as ViewListImpl;
         if (rhs == null)
            return false;
         return r.Equals(rhs.r);
      }

      public PrimitiveModelEntity getContainer()
      {
         VelteLix.PrimitiveModelEntity g = r.getContainer();
         PrimitiveModelEntity h = new PrimitiveModelEntityImpl(g);
         return h;
      }

      public string getDisplayString()
      {
         return r.getDisplayString();
      }

      /// <summary>
      /// Unlike ViewImpl.move, which acts on a property and returns a PropFeature, this passes a
      /// tag and new position to r.move and returns nothing.
      /// </summary>
      public void move(string tag, int newPosition)
      {
         r.move(tag, newPosition);
      }
   }
}
