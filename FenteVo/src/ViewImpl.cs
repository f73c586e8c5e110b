/*
 * Wraps one VelteLix.View and exposes it to COM clients through the View interface, forwarding
 * every call to the wrapped object held in r. Results that are themselves VelteLix objects come
 * back wrapped in a new matching Impl instance on each call, so a caller never receives a raw
 * VelteLix reference. Methods that take [Optional] object arguments inspect the runtime types of
 * what arrived and pick the matching VelteLix overload or throw ArgumentException. Omitted
 * arguments show up as Missing. Two-dimensional values cross the boundary through
 * ConvertUtils.ja2a and ConvertUtils.a2ja, and equality and hashing are delegated to the wrapped
 * view.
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
   /// <summary>
   /// ClassInterfaceType.None stops COM interop from generating a class interface, so COM clients
   /// reach this object only through the interfaces it implements, here View.
   /// </summary>
   [ClassInterface(ClassInterfaceType.None)]
   [ComVisible(true)]
   public class ViewImpl : View
   {
      /// <summary>
      /// The wrapped view that every member reads from or forwards to; it is set once in the
      /// constructor and never reassigned.
      /// </summary>
      private VelteLix.View r;

      /// <summary>
      /// Internal, so only code in this assembly can wrap a VelteLix.View. r is stored without a
      /// null check, so a null here surfaces as a NullReferenceException on the first member call
      /// rather than at construction.
      /// </summary>
      internal ViewImpl(VelteLix.View r)
      {
         this.r = r;
      }

      /// <summary>
      /// Wraps the returned sequence in a new GeomSequenceImpl each time, so two calls give two
      /// distinct wrapper objects around whatever r.geom() returned.
      /// </summary>
      public GeomSequence geom()
      {
         VelteLix.GeomSequence g = r.geom();
         GeomSequence h = new GeomSequenceImpl(g);
         return h;
      }

      public int getSDim()
      {
         return r.getSDim();
      }

      public bool isCurrent()
      {
         return r.isCurrent();
      }

      public string[] getAllowedPropertyValues(string name)
      {
         return r.getAllowedPropertyValues(name);
      }

      public bool getBoolean(string name)
      {
         return r.getBoolean(name);
      }

      public bool[] getBooleanArray(string name)
      {
         return r.getBooleanArray(name);
      }

      /// <summary>
      /// The wrapped view returns its matrix in the form ConvertUtils.ja2a accepts, and ja2a turns
      /// it into the rectangular bool[,] this interface promises. getDoubleMatrix, getIntMatrix and
      /// getStringMatrix follow the same route.
      /// </summary>
      public bool[,] getBooleanMatrix(string name)
      {
         return ConvertUtils.ja2a(r.getBooleanMatrix(name));
      }

      public double getDouble(string name)
      {
         return r.getDouble(name);
      }

      public double[] getDoubleArray(string name)
      {
         return r.getDoubleArray(name);
      }

      public double[,] getDoubleMatrix(string name)
      {
         return ConvertUtils.ja2a(r.getDoubleMatrix(name));
      }

      public int getEntryKeyIndex(string name, string key)
      {
         return r.getEntryKeyIndex(name, key);
      }

      public string[] getEntryKeys(string name)
      {
         return r.getEntryKeys(name);
      }

      public int getInt(string name)
      {
         return r.getInt(name);
      }

      public int[] getIntArray(string name)
      {
         return r.getIntArray(name);
      }

      public int[,] getIntMatrix(string name)
      {
         return ConvertUtils.ja2a(r.getIntMatrix(name));
      }

      /// <summary>
      /// Chooses among four VelteLix overloads by the runtime types of the arguments, testing for
      /// Missing to count how many were really given. Example: getString("a") matches the first
      /// branch. getString("a", 2) skips the second branch because 2 is not a string and matches
      /// the third, which forwards the int 2. Arguments must be filled from the left, so a given o3
      /// with a missing o2 matches nothing and throws.
      /// </summary>
      public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
      {
         if (o1 is string && o2 is Missing && o3 is Missing)
            return r.getString((string)o1);
         if (o1 is string && o2 is string && o3 is Missing)
            return r.getString((string)o1, (string)o2);
         // short is accepted beside int so 16-bit integer arguments also match, and
         // Convert.ToInt32 widens either one without loss. Other numeric types such as long or
         // double fall through to the exception.
         if (o1 is string && o2 is int or short && o3 is Missing)
            return r.getString((string)o1, Convert.ToInt32(o2));
         if (o1 is string && o2 is int or short && o3 is int or short)
            return r.getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
         // Reached for any combination not matched above, including a non-string or missing o1.
         throw new System.ArgumentException("Invalid argument type for function: View.getString");
      }

      public string[] getStringArray(string name)
      {
         return r.getStringArray(name);
      }

      public string[,] getStringMatrix(string name)
      {
         return ConvertUtils.ja2a(r.getStringMatrix(name));
      }

      public string getType()
      {
         return r.getType();
      }

      public string getValueType(string name)
      {
         return r.getValueType(name);
      }

      public bool hasProperty(string name)
      {
         return r.hasProperty(name);
      }

      public bool hasSelection()
      {
         return r.hasSelection();
      }

      public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
      {
         VelteLix.PropFeature g = r.move(name, firstIndex, lastIndex, newPosition);
         PropFeature h = new PropFeatureImpl(g);
         return h;
      }

      public string[] properties()
      {
         return r.properties();
      }

      public PropFeature remove(string name, int index)
      {
         VelteLix.PropFeature g = r.remove(name, index);
         PropFeature h = new PropFeatureImpl(g);
         return h;
      }

      public LocalSelection selection()
      {
         VelteLix.LocalSelection g = r.selection();
         LocalSelection h = new LocalSelectionImpl(g);
         return h;
      }

      /// <summary>
      /// Calls the named r.selection(name) overload, which returns an AbstractSelection, wrapped in
      /// AbstractSelectionImpl, rather than the LocalSelection that selection() gives.
      /// </summary>
      public AbstractSelection get_selection(string name)
      {
         VelteLix.AbstractSelection g = r.selection(name);
         AbstractSelection h = new AbstractSelectionImpl(g);
         return h;
      }

      /// <summary>
      /// Dispatches on the runtime type of o2 to the matching typed r.set overload, and o1 must be
      /// a string in every branch. Each tested type is exact, so a float, long, object[] or missing
      /// value matches nothing and throws. Rectangular arrays go through ConvertUtils.a2ja before
      /// forwarding, the reverse of the matrix getters. Example: set("n", (short)3) reaches the int
      /// or short branch and forwards r.set("n", 3).
      /// </summary>
      public void set([Optional] object o1, [Optional] object o2)
      {
         // The branches test disjoint types, so their order does not change which overload is
         // chosen.
         if (o1 is string && o2 is string)
            r.set((string)o1, (string)o2);
         else if (o1 is string && o2 is string[])
            r.set((string)o1, (string[])o2);
         else if (o1 is string && o2 is string[,])
            r.set((string)o1, ConvertUtils.a2ja((string[,])o2));
         else if (o1 is string && o2 is bool)
            r.set((string)o1, (bool)o2);
         else if (o1 is string && o2 is bool[])
            r.set((string)o1, (bool[])o2);
         else if (o1 is string && o2 is bool[,])
            r.set((string)o1, ConvertUtils.a2ja((bool[,])o2));
         else if (o1 is string && o2 is double)
            r.set((string)o1, (double)o2);
         else if (o1 is string && o2 is double[])
            r.set((string)o1, (double[])o2);
         else if (o1 is string && o2 is double[,])
            r.set((string)o1, ConvertUtils.a2ja((double[,])o2));
         else if (o1 is string && o2 is int or short)
            r.set((string)o1, Convert.ToInt32(o2));
         else if (o1 is string && o2 is int[])
            r.set((string)o1, (int[])o2);
         else if (o1 is string && o2 is int[,])
            r.set((string)o1, ConvertUtils.a2ja((int[,])o2));
         else
            throw new System.ArgumentException("Invalid argument type for function: View.set");
      }

      /// <summary>
      /// Dispatches on o3, the entry value, to a typed r.setEntry overload, and o1 and o2 must both
      /// be strings. All three arguments are required, since a Missing o3 matches no branch. Each
      /// branch wraps the returned VelteLix.PropFeature in a new PropFeatureImpl.
      /// </summary>
      public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
      {
         if (o1 is string && o2 is string && o3 is string)
         {
            VelteLix.PropFeature g = r.setEntry((string)o1, (string)o2, (string)o3);
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is string && o3 is bool)
         {
            VelteLix.PropFeature g = r.setEntry((string)o1, (string)o2, (bool)o3);
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is string && o3 is double)
         {
            VelteLix.PropFeature g = r.setEntry((string)o1, (string)o2, (double)o3);
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is string && o3 is int or short)
         {
            VelteLix.PropFeature g = r.setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         throw new System.ArgumentException("Invalid argument type for function: View.setEntry");
      }

      /// <summary>
      /// Dispatches on the runtime type of o2, the value, and on whether o4 was supplied. With o4
      /// omitted, o3 is the single index and o2 may be a scalar or one-dimensional array of string,
      /// bool, double or int. With o4 given, o3 and o4 are both indices and only scalar values are
      /// accepted. Example: setIndex("p", 1.5, 2) takes the double branch with index 2, while
      /// setIndex("p", new double[]{1}, 2, 3) matches nothing and throws.
      /// </summary>
      public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3,
                                  [Optional] object o4)
      {
         if (o1 is string && o2 is string && o3 is int or short && o4 is Missing)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is string[] && o3 is int or short && o4 is Missing)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is bool && o3 is int or short && o4 is Missing)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is bool[] && o3 is int or short && o4 is Missing)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is double && o3 is int or short && o4 is Missing)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is double[] && o3 is int or short && o4 is Missing)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is int or short && o3 is int or short && o4 is Missing)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is int[] && o3 is int or short && o4 is Missing)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is string && o3 is int or short && o4 is int or short)
         {
            // Four-argument form: o3 and o4 are both converted to int and passed as two indices.
            VelteLix.PropFeature g = r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is bool && o3 is int or short && o4 is int or short)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is double && o3 is int or short && o4 is int or short)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         else if (o1 is string && o2 is int or short && o3 is int or short && o4 is int or short)
         {
            VelteLix.PropFeature g = r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3),
                                                 Convert.ToInt32(o4));
            PropFeature h = new PropFeatureImpl(g);
            return h;
         }
         // Also reached when any index is not an int or short, or when o1 is not a string.
         throw new System.ArgumentException("Invalid argument type for function: View.setIndex");
      }

      /// <summary>
      /// Forwards the flag and wraps the returned VelteLix.ModelEntity in a new ModelEntityImpl.
      /// The methods below that return ModelEntity follow the same pattern.
      /// </summary>
      public ModelEntity active(bool flag)
      {
         VelteLix.ModelEntity g = r.active(flag);
         ModelEntity h = new ModelEntityImpl(g);
         return h;
      }

      /// <summary>
      /// Calls the no-argument r.author(), while the one-argument author(name) below is the
      /// overload that returns a ModelEntity. get_comments, get_label, get_model, get_name, get_tag
      /// and get_version pair with their overloads the same way.
      /// </summary>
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
      /// A Missing o1 means the caller left the argument out and selects the no-argument
      /// r.docMarker(), and a string selects the one-argument form. Anything else, including null,
      /// throws. help below dispatches identically.
      /// </summary>
      public string docMarker([Optional] object o1)
      {
         if (o1 is Missing)
            return r.docMarker();
         else if (o1 is string)
            return r.docMarker((string)o1);
         throw new System.ArgumentException("Invalid argument type for function: View.docMarker");
      }

      public string help([Optional] object o1)
      {
         if (o1 is Missing)
            return r.help();
         else if (o1 is string)
            return r.help((string)o1);
         throw new System.ArgumentException("Invalid argument type for function: View.help");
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

      /// <summary>
      /// Uses the wrapped view's hash so that it agrees with Equals, which compares wrapped views;
      /// two ViewImpl instances around equal views hash alike.
      /// </summary>
      public override int GetHashCode()
      {
         return r.GetHashCode();
      }

      public override bool Equals(object obj)
      {
         // Only another ViewImpl can be equal, so any other type, or null, yields false. Two
         // separate wrappers around equal views compare equal, because the comparison is delegated
         // to r.Equals.
         ViewImpl rhs = obj as ViewImpl;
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
      /// Returns a new ViewFeatureImpl around r.axis(), and camera() works the same way.
      /// </summary>
      public ViewFeature axis()
      {
         VelteLix.ViewFeature g = r.axis();
         ViewFeature h = new ViewFeatureImpl(g);
         return h;
      }

      public ViewFeature camera()
      {
         VelteLix.ViewFeature g = r.camera();
         ViewFeature h = new ViewFeatureImpl(g);
         return h;
      }

      public HideGeomList hideEntities()
      {
         VelteLix.HideGeomList g = r.hideEntities();
         HideGeomList h = new HideGeomListImpl(g);
         return h;
      }

      /// <summary>
      /// The tag-taking form returns a single HideGeom wrapped in HideGeomImpl, while
      /// hideEntities() with no tag returns the wrapped list. get_hideMesh, get_hideObjects and
      /// get_light pair with their list methods the same way.
      /// </summary>
      public HideGeom get_hideEntities(string tag)
      {
         VelteLix.HideGeom g = r.hideEntities(tag);
         HideGeom h = new HideGeomImpl(g);
         return h;
      }

      public HideMeshList hideMesh()
      {
         VelteLix.HideMeshList g = r.hideMesh();
         HideMeshList h = new HideMeshListImpl(g);
         return h;
      }

      public HideMesh get_hideMesh(string tag)
      {
         VelteLix.HideMesh g = r.hideMesh(tag);
         HideMesh h = new HideMeshImpl(g);
         return h;
      }

      public HideDrawList hideObjects()
      {
         VelteLix.HideDrawList g = r.hideObjects();
         HideDrawList h = new HideDrawListImpl(g);
         return h;
      }

      public HideDraw get_hideObjects(string tag)
      {
         VelteLix.HideDraw g = r.hideObjects(tag);
         HideDraw h = new HideDrawImpl(g);
         return h;
      }

      public ViewFeatureList light()
      {
         VelteLix.ViewFeatureList g = r.light();
         ViewFeatureList h = new ViewFeatureListImpl(g);
         return h;
      }

      public ViewFeature get_light(string tag)
      {
         VelteLix.ViewFeature g = r.light(tag);
         ViewFeature h = new ViewFeatureImpl(g);
         return h;
      }
   }
}
