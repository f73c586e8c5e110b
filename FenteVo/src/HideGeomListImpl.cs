/*
 * Lets COM clients work with a VelteLix.HideGeomList by passing each call on to the wrapped list
 * r. Entries that are created, fetched, copied or duplicated come back wrapped in new HideGeomImpl
 * objects, while index, size, tags and uniquetag return plain values. List operations reach the
 * library by casting r to VelteLix.ModelEntityList<VelteLix.HideGeom>. The ModelEntity members are
 * called on r directly and wrap their results as ModelEntityImpl.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HideGeomListImpl : HideGeomList
	{
		/// <summary>
		/// The wrapped list, set once by the constructor; every call acts on it, so wrappers over
		/// the same list share its contents.
		/// </summary>
		private VelteLix.HideGeomList r;
		internal HideGeomListImpl(VelteLix.HideGeomList r)
		{
			this.r = r;
		}
		
		/// <summary>
		/// The tag is passed on unchanged, and whatever entry the library creates is wrapped in a
		/// new HideGeomImpl.
		/// </summary>
		public HideGeom create(string tag)
		{
			VelteLix.HideGeom g = r.create(tag);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		public void clear()
		{
			((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).clear();
		}
		/// <summary>
		/// Two strings select copy(string, string) and three select copy(string, string, string).
		/// Fewer than two strings, or a third argument that is present but not a string, throws
		/// ArgumentException. For example, ("h2", "h1") calls copy("h2", "h1").
		/// </summary>
		public HideGeom copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
			{
				VelteLix.HideGeom g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).copy((string)o1, (string)o2);
				HideGeom h = new HideGeomImpl(g);
				return h;
			}
			else if (o1 is string && o2 is string && o3 is string)
			{
				VelteLix.HideGeom g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).copy((string)o1, (string)o2, (string)o3);
				HideGeom h = new HideGeomImpl(g);
				return h;
			}
			throw new System.ArgumentException("Invalid argument type for function: HideGeomList.copy");
		}
		/// <summary>
		/// Unlike copy, this takes three fixed string parameters, so no type dispatch is needed.
		/// </summary>
		public HideGeom copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.HideGeom g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).copyTo(newTag, tag, insertAfter);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		public HideGeom duplicate(string newTag, string tag)
		{
			VelteLix.HideGeom g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).duplicate(newTag, tag);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		public HideGeom duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.HideGeom g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).duplicateTo(newTag, tag, insertAfter);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		/// <summary>
		/// The result is wrapped as returned, so whatever the library gives back for an unknown tag
		/// ends up inside the HideGeomImpl.
		/// </summary>
		public HideGeom get(string tag)
		{
			VelteLix.HideGeom g = ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).get(tag);
			HideGeom h = new HideGeomImpl(g);
			return h;
		}
		/// <summary>
		/// Index, size, tags and uniquetag return the library's values directly, with nothing to
		/// wrap.
		/// </summary>
		public int index(string tag)
		{
			return ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).index(tag);
		}
		/// <summary>
		/// Returns nothing, so no wrapper is created and the call cannot be chained.
		/// </summary>
		public void remove(string tag)
		{
			((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).remove(tag);
		}
		public int size()
		{
			return ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).size();
		}
		public string[] tags()
		{
			return ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).tags();
		}
		public string uniquetag(string tag)
		{
			return ((VelteLix.ModelEntityList<VelteLix.HideGeom>)r).uniquetag(tag);
		}
		/// <summary>
		/// Called on r without a cast, because VelteLix.HideGeomList declares the ModelEntity
		/// members. The result is wrapped as a ModelEntityImpl, not a HideGeomListImpl, so a chain
		/// continues only through ModelEntity.
		/// </summary>
		public ModelEntity active(Boolean flag)
		{
			VelteLix.ModelEntity g = r.active(flag);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		/// <summary>
		/// The as-cast turns a type mismatch into a NullReferenceException on the call instead of
		/// an InvalidCastException.
		/// </summary>
		public string get_author()
		{
			return (r as VelteLix.ModelEntity).author();
		}
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity g = r.author(name);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		public string get_comments()
		{
			return (r as VelteLix.ModelEntity).comments();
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
		/// An omitted argument (Missing) selects docMarker(); a string selects docMarker(string);
		/// null or any other type throws.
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
			throw new System.ArgumentException("Invalid argument type for function: HideGeomList.docMarker");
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
			throw new System.ArgumentException("Invalid argument type for function: HideGeomList.help");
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
			return (r as VelteLix.ModelEntity).model();
		}
		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity g = r.model(modelTag);
			ModelEntity h = new ModelEntityImpl(g);
			return h;
		}
		public string get_name()
		{
			return (r as VelteLix.ModelEntity).name();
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
			return (r as VelteLix.ModelEntity).tag();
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
			return (r as VelteLix.ModelEntity).version();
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
		 public override Int32 GetHashCode()
		{
			return r.GetHashCode();
		}
		 /// <summary>
		 /// Equality follows the wrapped lists via r.Equals, and GetHashCode above passes through
		 /// to r so the two stay in step; null or a non-HideGeomListImpl gives false.
		 /// </summary>
		 public override Boolean Equals(object obj)
		{
			var o = obj as HideGeomListImpl;
			if (ReferenceEquals(o, null))
				return false;
			return r.Equals(o.r);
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
	}
}
