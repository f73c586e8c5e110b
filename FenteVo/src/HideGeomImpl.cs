/*
 * Lets COM clients work with a VelteLix.HideGeom by wrapping it and passing each call on to the
 * single wrapped object r. Each member casts r to the VelteLix type that declares it (Selection,
 * AbstractSelection, LocalSelection, ModelEntity or PrimitiveModelEntity) and calls through.
 * Library objects that come back are wrapped in new FenteVo objects (HideGeomImpl, SelectionImpl,
 * LocalSelectionImpl, ModelEntityImpl, PrimitiveModelEntityImpl), while strings, arrays and
 * numbers are returned as they are. Methods with optional object parameters pick a library
 * overload from the runtime types of their arguments, read System.Reflection.Missing as an omitted
 * argument, and throw ArgumentException when no pattern fits.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// With ClassInterfaceType.None, COM sees only the members of the HideGeom interface this class
	/// implements, not a generated class interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class HideGeomImpl : HideGeom
	{
		/// <summary>
		/// The wrapped library object, set once by the constructor; every forwarded call acts on
		/// it, so wrappers over the same object share its state.
		/// </summary>
		private VelteLix.HideGeom r;
		/// <summary>
		/// Internal, so only this assembly builds wrappers; r is stored as given, and a null here
		/// surfaces later as a NullReferenceException on the first forwarded call.
		/// </summary>
		internal HideGeomImpl(VelteLix.HideGeom r)
		{
			this.r = r;
		}

		/// <summary>
		/// Passes the IDs on and wraps the library's result in a new HideGeomImpl, so a chained
		/// call gets a fresh wrapper rather than this one; compare wrappers with Equals, not by
		/// reference. The ref parameter is never reassigned here.
		/// </summary>
		public HideGeom addMeshControl(ref int[] entities)
		{
			VelteLix.HideGeom g = r.addMeshControl(entities);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		/// <summary>
		/// Overload chosen from the argument types: an Int32 first argument, or an Int16 with
		/// nothing after it, calls the one-argument form; a string then an integer calls the
		/// two-argument form. For example, (2) gives meshControlEntities(2) and ("geom1", (short)1)
		/// gives meshControlEntities("geom1", 1), with Convert.ToInt32 widening the Int16 that some
		/// COM clients pass for small integers.
		/// </summary>
		public int[] meshControlEntities([Optional] object o1, [Optional] object o2)
		{
			if (o1 is int || (o1 is Int16 && o2 is System.Reflection.Missing))
			{
				return r.meshControlEntities(Convert.ToInt32(o1));
			}
			else if (o1 is string && o2 is int || (o2 is Int16))
			{
				return r.meshControlEntities((string)o1, Convert.ToInt32(o2));
			}
			// Reached when neither branch matched, for example a lone string with the second
			// argument omitted, or a double.
			throw new System.ArgumentException("Invalid argument type for function: HideGeom.meshControlEntities");
		}
		public HideGeom removeMeshControl(ref int[] entities)
		{
			VelteLix.HideGeom g = r.removeMeshControl(entities);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		public HideGeom setMeshControl(ref int[] entities)
		{
			VelteLix.HideGeom g = r.setMeshControl(entities);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		/// <summary>
		/// Uses an as-cast, so if r is not a VelteLix.LocalSelection the call fails with
		/// NullReferenceException, where the explicit casts elsewhere throw InvalidCastException.
		/// </summary>
		public string get_named()
		{
			return (r as VelteLix.LocalSelection).named();
		}
		/// <summary>
		/// Wraps the result as a LocalSelectionImpl rather than a HideGeomImpl, so a chained call
		/// continues through the LocalSelection interface.
		/// </summary>
		public LocalSelection named(string selTag)
		{
			VelteLix.LocalSelection g = ((VelteLix.LocalSelection)r).named(selTag);
			LocalSelection h = new LocalSelectionImpl(g);
			return h;
		}
		/// <summary>
		/// Returns a new SelectionImpl, as all, allGeom, allVoids, global, inherit and remove below
		/// also do, so chaining from these leaves the HideGeom members behind.
		/// </summary>
		public Selection add(ref int[] entities)
		{
			VelteLix.Selection g = ((VelteLix.Selection)r).add(entities);
			Selection h = new SelectionImpl(g);
			return h;
		}
		public Selection all()
		{
			VelteLix.Selection g = ((VelteLix.Selection)r).all();
			Selection h = new SelectionImpl(g);
			return h;
		}
		public Selection allGeom()
		{
			VelteLix.Selection g = ((VelteLix.Selection)r).allGeom();
			Selection h = new SelectionImpl(g);
			return h;
		}
		public Selection allVoids()
		{
			VelteLix.Selection g = ((VelteLix.Selection)r).allVoids();
			Selection h = new SelectionImpl(g);
			return h;
		}
		/// <summary>
		/// Same type dispatch as meshControlEntities, but the integer form goes through Selection
		/// and the string-plus-integer form through AbstractSelection.
		/// </summary>
		public int[] entities([Optional] object o1, [Optional] object o2)
		{
			if (o1 is int || (o1 is Int16 && o2 is System.Reflection.Missing))
			{
				return ((VelteLix.Selection)r).entities(Convert.ToInt32(o1));
			}
			else if (o1 is string && o2 is int || (o2 is Int16))
			{
				return ((VelteLix.AbstractSelection)r).entities((string)o1, Convert.ToInt32(o2));
			}
			throw new System.ArgumentException("Invalid argument type for function: HideGeom.entities");
		}
		/// <summary>
		/// The no-argument read, separate from the geom overloads below, which return a new
		/// Selection wrapper.
		/// </summary>
		public string get_geom()
		{
			return (r as VelteLix.AbstractSelection).geom();
		}
		/// <summary>
		/// The first matching branch wins, so their order matters: ("geom1") calls geom(string),
		/// (2) calls geom(int), ("geom1", 2) calls geom(string, int), and ("geom1", 2, 3, names)
		/// calls geom(string, int, int, string[]). Missing marks the trailing arguments a COM
		/// caller left out.
		/// </summary>
		public Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				VelteLix.Selection g = ((VelteLix.Selection)r).geom((string)o1);
				Selection h = new SelectionImpl(g);
				return h;
			}
			else if (o1 is int || (o1 is Int16 && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing))
			{
				VelteLix.Selection g = ((VelteLix.Selection)r).geom(Convert.ToInt32(o1));
				Selection h = new SelectionImpl(g);
				return h;
			}
			else if (o1 is string && (o2 is int || o2 is Int16) && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
			{
				VelteLix.Selection g = ((VelteLix.Selection)r).geom((string)o1, Convert.ToInt32(o2));
				Selection h = new SelectionImpl(g);
				return h;
			}
			else if (o1 is string && o2 is int || (o2 is Int16 && o3 is int || (o3 is Int16 && o4 is string[])))
			{
				VelteLix.Selection g = ((VelteLix.Selection)r).geom((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), (string[])o4);
				Selection h = new SelectionImpl(g);
				return h;
			}
			throw new System.ArgumentException("Invalid argument type for function: HideGeom.geom");
		}
		public Selection global()
		{
			VelteLix.Selection g = ((VelteLix.Selection)r).global();
			Selection h = new SelectionImpl(g);
			return h;
		}
		public Selection inherit(Boolean flag)
		{
			VelteLix.Selection g = ((VelteLix.Selection)r).inherit(flag);
			Selection h = new SelectionImpl(g);
			return h;
		}
		/// <summary>
		/// These plain-value queries are called on r without a cast, because VelteLix.HideGeom
		/// declares them, and their results need no wrapping.
		/// </summary>
		public int inputDimension()
		{
			return r.inputDimension();
		}
		public int[] inputEntities()
		{
			return r.inputEntities();
		}
		/// <summary>
		/// The parameter is optional in the signature, yet an omitted argument arrives as Missing,
		/// passes neither type test and throws.
		/// </summary>
		public int[] interiorEntities([Optional] object o1)
		{
			if (o1 is int || o1 is Int16)
			{
				return ((VelteLix.Selection)r).interiorEntities(Convert.ToInt32(o1));
			}
			throw new System.ArgumentException("Invalid argument type for function: HideGeom.interiorEntities");
		}
		public Boolean isGeom()
		{
			return r.isGeom();
		}
		public Boolean isGlobal()
		{
			return r.isGlobal();
		}
		public Boolean isInheriting()
		{
			return r.isInheriting();
		}
		public Selection remove(ref int[] entities)
		{
			VelteLix.Selection g = ((VelteLix.Selection)r).remove(entities);
			Selection h = new SelectionImpl(g);
			return h;
		}
		/// <summary>
		/// Returns nothing, unlike add and remove, so it ends a chain of calls.
		/// </summary>
		public void set(ref int[] entities)
		{
			((VelteLix.Selection)r).set(entities);
		}
		public int[] dimension()
		{
			return ((VelteLix.AbstractSelection)r).dimension();
		}
		public string[] objects()
		{
			return ((VelteLix.AbstractSelection)r).objects();
		}
		/// <summary>
		/// From here on the setters return ModelEntityImpl wrappers, so a chained call sees only
		/// the ModelEntity members.
		/// </summary>
		public ModelEntity active(Boolean flag)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		public string get_author()
		{
			return (r as VelteLix.ModelEntity).author();
		}
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		public string get_comments()
		{
			return (r as VelteLix.ModelEntity).comments();
		}
		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).comments(comment);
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
		/// An omitted argument (Missing) selects the parameterless overload and a string selects
		/// the one-argument one; null matches neither test and throws ArgumentException.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.docMarker();
			}
			else if (o1 is string)
			{
				return r.docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: HideGeom.docMarker");
		}
		public string help([Optional] object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.help();
			}
			else if (o1 is string)
			{
				return r.help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: HideGeom.help");
		}
		public string icon()
		{
			return r.icon();
		}
		public Boolean isActive()
		{
			return r.isActive();
		}
		public string get_label()
		{
			return (r as VelteLix.ModelEntity).label();
		}
		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		public string lastModifiedBy()
		{
			return r.lastModifiedBy();
		}
		public string get_model()
		{
			return (r as VelteLix.ModelEntity).model();
		}
		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		public string get_name()
		{
			return (r as VelteLix.ModelEntity).name();
		}
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		public string scope()
		{
			return r.scope();
		}
		public string get_tag()
		{
			return (r as VelteLix.ModelEntity).tag();
		}
		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).tag(tag);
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
			return (r as VelteLix.ModelEntity).version();
		}
		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		 public override string ToString()
		{
			return r.ToString();
		}
		 /// <summary>
		 /// Passes through to r so that wrappers which are Equal hash alike, in step with Equals
		 /// below.
		 /// </summary>
		 public override Int32 GetHashCode()
		{
			return r.GetHashCode();
		}
		 /// <summary>
		 /// Two wrappers are equal when r.Equals holds for their wrapped objects, so separate
		 /// wrappers returned by chained calls can compare equal. Null, or anything that is not a
		 /// HideGeomImpl, gives false.
		 /// </summary>
		 public override Boolean Equals(object obj)
		{
			var o = obj as HideGeomImpl;
			if (ReferenceEquals(o, null))
				return false;
			return r.Equals(o.r);
		}
		/// <summary>
		/// The container comes back wrapped as a PrimitiveModelEntityImpl.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity g = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity h = new PrimitiveModelEntityImpl(g);
			return h;
		}
		public string getDisplayString()
		{
			return r.getDisplayString();
		}
	}
}
