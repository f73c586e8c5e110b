/*
 * Forwards every call of a COM-visible file resource to the VelteLix resource held in r. archive
 * and resource are get/set pairs: get_archive and get_resource read the values, and the same-named
 * methods take a new value and return nothing. The shared entity setters such as label or version
 * instead return a new ModelEntityImpl around the inner result. help and docMarker choose an inner
 * overload by checking whether their optional argument was omitted (System.Reflection.Missing) or
 * is a string. Equality and hashing delegate to the wrapped resource.
 */
using System;
using VelteLix;

namespace FenteVo
{
	#region Wrapper

	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FileResourceImpl : FileResource
	{
		/// <summary>
		/// Only the constructor sets this, and every member dereferences it, so it must not be null
		/// when the wrapper is used.
		/// </summary>
		private VelteLix.FileResource r = null;

		internal FileResourceImpl(VelteLix.FileResource r)
		{
			this.r = r;
		}

		#region Methods

		public string get_archive()
		{
			return r.archive();
		}

		/// <summary>
		/// Unlike the entity setters further down, this setter returns void, so it cannot start a
		/// chained call.
		/// </summary>
		public void archive(string name)
		{
			r.archive(name);
		}

		public string get_resource()
		{
			return r.resource();
		}

		public void resource(string name)
		{
			r.resource(name);
		}

		/// <summary>
		/// Each call wraps the inner result in a new ModelEntityImpl, so the returned wrapper is a
		/// different object on every call.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity modelEnt_0 = r.active(flag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity modelEnt_0 = r.author(name);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity modelEnt_0 = r.comments(comment);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string dateCreated()
		{
			return r.dateCreated();
		}

		public string dateModified()
		{
			return r.dateModified();
		}

		public string docMarker([System.Runtime.InteropServices.Optional]object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.docMarker();
			}
			else if (o1 is string)
			{
				return r.docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: FileResource.docMarker");
		}

		/// <summary>
		/// An omitted argument calls the inner help with no arguments and a string is passed on.
		/// Null or any other type throws ArgumentException.
		/// </summary>
		public string help([System.Runtime.InteropServices.Optional]object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.help();
			}
			else if (o1 is string)
			{
				return r.help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: FileResource.help");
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
			VelteLix.ModelEntity modelEnt_0 = r.label(label);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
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
			VelteLix.ModelEntity modelEnt_0 = r.model(modelTag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity modelEnt_0 = r.name(arg0);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity modelEnt_0 = r.resetAuthor(name);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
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
			VelteLix.ModelEntity modelEnt_0 = r.tag(tag);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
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
			VelteLix.ModelEntity modelEnt_0 = r.version(version);
			ModelEntity modelEnt = new ModelEntityImpl(modelEnt_0);
			return modelEnt;
		}

		public override string ToString()
		{
			return r.ToString();
		}

		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Equality ignores wrapper identity: two FileResourceImpl objects are equal when their
		/// wrapped resources are. GetHashCode also hashes r, so the two agree.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as FileResourceImpl;

			if (other == null)
				return false;

			return r.Equals(other.r);
		}

		/// <summary>
		/// The container always comes back as a generic PrimitiveModelEntityImpl.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity primitiveModelEnt_0 = r.getContainer();
			PrimitiveModelEntity primitiveModelEnt = new PrimitiveModelEntityImpl(primitiveModelEnt_0);
			return primitiveModelEnt;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}
		#endregion
	}
	#endregion
}
