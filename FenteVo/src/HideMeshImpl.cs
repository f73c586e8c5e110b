/*
 * Lets COM clients work with a VelteLix.HideMesh by wrapping it and passing each call on to the
 * wrapped object r; it adds mesh() alongside the members that HideGeomImpl also forwards. The
 * mesh-control calls cast r to VelteLix.HideGeom and wrap their results as HideGeomImpl, while
 * mesh(string) returns a new HideMeshImpl. The selection and model-entity members cast r to the
 * declaring library type and wrap results as SelectionImpl, LocalSelectionImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl. Optional object parameters are dispatched on runtime type, with
 * System.Reflection.Missing standing for an omitted argument and ArgumentException thrown when
 * nothing matches.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HideMeshImpl : HideMesh
	{
		/// <summary>
		/// The wrapped library object, set once in the constructor; every forwarded call acts on
		/// it.
		/// </summary>
		private VelteLix.HideMesh r;
		/// <summary>
		/// Internal, so only this assembly creates wrappers; r is stored without a check.
		/// </summary>
		internal HideMeshImpl(VelteLix.HideMesh r)
		{
			this.r = r;
		}
		
		/// <summary>
		/// The no-argument read, paired with mesh(string) below, which returns a wrapper instead of
		/// a string.
		/// </summary>
		public string get_mesh()
		{
			return r.mesh();	
		}
		
		/// <summary>
		/// Only this method and no other returns a HideMeshImpl, so a chain keeps the HideMesh
		/// members only through mesh(string).
		/// </summary>
		public HideMesh mesh(string tag)
		{
			VelteLix.HideMesh g = r.mesh(tag);
			HideMesh h = new HideMeshImpl(g);
			return h;
		}
		/// <summary>
		/// Casts r to VelteLix.HideGeom and wraps the result as a HideGeomImpl, so chaining from
		/// here loses mesh(); the same holds for removeMeshControl and setMeshControl.
		/// </summary>
		public HideGeom addMeshControl(ref int[] entities)
		{
			VelteLix.HideGeom g = ((VelteLix.HideGeom)r).addMeshControl(entities);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		/// <summary>
		/// Overload picked from the argument types: an Int32, or an Int16 with nothing after it,
		/// calls the one-argument form; a string then an integer calls the two-argument form. For
		/// example, ("geom1", (short)1) reaches meshControlEntities("geom1", 1) after
		/// Convert.ToInt32.
		/// </summary>
		public int[] meshControlEntities([Optional] object o1, [Optional] object o2)
		{
			if (o1 is int || (o1 is Int16 && o2 is System.Reflection.Missing))
			{
				return ((VelteLix.HideGeom)r).meshControlEntities(Convert.ToInt32(o1));
			}
			else if (o1 is string && o2 is int || (o2 is Int16))
			{
				return ((VelteLix.HideGeom)r).meshControlEntities((string)o1, Convert.ToInt32(o2));
			}
			throw new System.ArgumentException("Invalid argument type for function: HideMesh.meshControlEntities");
		}
		public HideGeom removeMeshControl(ref int[] entities)
		{
			VelteLix.HideGeom g = ((VelteLix.HideGeom)r).removeMeshControl(entities);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		public HideGeom setMeshControl(ref int[] entities)
		{
			VelteLix.HideGeom g = ((VelteLix.HideGeom)r).setMeshControl(entities);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		/// <summary>
		/// The as-cast means a mismatched r fails with NullReferenceException here, not
		/// InvalidCastException.
		/// </summary>
		public string get_named()
		{
			return (r as VelteLix.LocalSelection).named();
		}
		public LocalSelection named(string selTag)
		{
			VelteLix.LocalSelection g = ((VelteLix.LocalSelection)r).named(selTag);
			LocalSelection h = new LocalSelectionImpl(g);
			return h;
		}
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
		/// The integer form is sent through Selection and the string-plus-integer form through
		/// AbstractSelection; an unmatched pattern, such as a lone string, throws.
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
			throw new System.ArgumentException("Invalid argument type for function: HideMesh.entities");
		}
		public string get_geom()
		{
			return (r as VelteLix.AbstractSelection).geom();
		}
		/// <summary>
		/// The branches are tried in order and the first match wins: ("geom1") calls geom(string),
		/// (2) calls geom(int), ("geom1", 2) calls geom(string, int), and ("geom1", 2, 3, names)
		/// calls geom(string, int, int, string[]). Missing fills the positions a COM caller
		/// omitted.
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
			throw new System.ArgumentException("Invalid argument type for function: HideMesh.geom");
		}
		/// <summary>
		/// Like the other Selection setters, this returns a new SelectionImpl, so later calls in
		/// the chain see only Selection members.
		/// </summary>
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
		/// These queries are called on r directly, because VelteLix.HideMesh declares them, and
		/// their plain values need no wrapping.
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
		/// An omitted argument arrives as Missing and throws, although the parameter is marked
		/// optional.
		/// </summary>
		public int[] interiorEntities([Optional] object o1)
		{
			if (o1 is int || o1 is Int16)
			{
				return ((VelteLix.Selection)r).interiorEntities(Convert.ToInt32(o1));
			}
			throw new System.ArgumentException("Invalid argument type for function: HideMesh.interiorEntities");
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
		/// Returns nothing, so it ends a chain, unlike add and remove.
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
		/// The ModelEntity setters from here wrap their results as ModelEntityImpl, not
		/// HideMeshImpl.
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
		/// An omitted argument (Missing) calls docMarker(), a string calls docMarker(string), and
		/// null or any other type throws ArgumentException.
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
			throw new System.ArgumentException("Invalid argument type for function: HideMesh.docMarker");
		}
		/// <summary>
		/// Same dispatch as docMarker: Missing selects help(), a string selects help(string).
		/// </summary>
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
			throw new System.ArgumentException("Invalid argument type for function: HideMesh.help");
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
		 /// Equality is decided by r.Equals on the wrapped objects, so two separate HideMeshImpl
		 /// instances over equal library objects compare equal; null or a non-HideMeshImpl gives
		 /// false.
		 /// </summary>
		 public override Boolean Equals(object obj)
		{
			var o = obj as HideMeshImpl;
			if (ReferenceEquals(o, null))
				return false;
			return r.Equals(o.r);
		}
		/// <summary>
		/// The container is wrapped as a PrimitiveModelEntityImpl, like every other library object
		/// this class returns.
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
