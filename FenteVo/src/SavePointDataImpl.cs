/*
 * Wraps one VelteLix.SavePointData for COM callers, handing out its geometry list and single
 * geometries by tag inside new wrappers and forwarding metadata calls. String, bool and long
 * results pass back unchanged, and entity results are rewrapped on every call, so repeated calls
 * yield distinct wrapper instances.
 */
namespace FenteVo
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;


	/// <summary>
	/// COM-visible wrapper around VelteLix.SavePointData. It has no overload dispatch beyond
	/// docMarker and help, and the rest forwards directly.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class SavePointDataImpl : SavePointData
	{
		/// <summary>
		/// Assigned once by the constructor without a null check; a null value makes each member
		/// throw NullReferenceException.
		/// </summary>
		private VelteLix.SavePointData r;

		internal SavePointDataImpl(VelteLix.SavePointData r)
		{
			this.r = r;
		}

		/// <summary>
		/// The parameterless form returns the whole geometry list in a SavePointGeomListImpl, while
		/// get_geom wraps the single geometry found by tag in a SavePointGeomImpl.
		/// </summary>
		public SavePointGeomList geom()
		{
			VelteLix.SavePointGeomList a0 = r.geom();
			SavePointGeomList t0 = new SavePointGeomListImpl(a0);
			return t0;
		}

		public SavePointGeom get_geom(string tag)
		{
			VelteLix.SavePointGeom a0 = r.geom(tag);
			SavePointGeom t0 = new SavePointGeomImpl(a0);
			return t0;
		}

		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity a0 = r.active(flag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity a0 = r.author(name);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity a0 = r.comments(comment);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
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
		/// Missing selects the parameterless overload and a string the tagged one; null or other
		/// types throw ArgumentException.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.docMarker();
			}
			if (o1 is string) {
				return r.docMarker((string)o1);
			}

			throw new System.ArgumentException("Invalid argument type for function: SavePointData.docMarker");
		}

		public string help([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.help();
			}
			if (o1 is string) {
				return r.help((string)o1);
			}

			throw new System.ArgumentException("Invalid argument type for function: SavePointData.help");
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
			VelteLix.ModelEntity a0 = r.label(label);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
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
			VelteLix.ModelEntity a0 = r.model(modelTag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity a0 = r.name(arg0);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity a0 = r.resetAuthor(name);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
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
			VelteLix.ModelEntity a0 = r.tag(tag);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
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
			VelteLix.ModelEntity a0 = r.version(version);
			ModelEntity t0 = new ModelEntityImpl(a0);
			return t0;
		}

		public override string ToString()
		{
			return r.ToString();
		}

		/// <summary>
		/// Delegating to the wrapped object keeps hashing consistent with Equals for wrappers
		/// created by separate calls.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		public override bool Equals(System.Object obj)
		{
			// Only another SavePointDataImpl can compare equal; equality then depends on the two
			// wrapped objects, and null or other types return false.
			SavePointDataImpl r2 = obj as SavePointDataImpl;
			if (r2 == null) {
				return false;
			}
			return r.Equals(r2.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity a0 = r.getContainer();
			PrimitiveModelEntity t0 = new PrimitiveModelEntityImpl(a0);
			return t0;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}
	}
}
