/*
 * Wraps a VelteLix list of file resources for COM clients, forwarding every call to the inner list
 * r. Creation, lookup, copy and duplicate calls return the inner resource wrapped in a new
 * FileResourceImpl, so callers stay on the FenteVo side. index, size, tags and uniquetag pass
 * inner values through unchanged. The shared entity setters return the inner result wrapped as
 * ModelEntityImpl. copy, help and docMarker take optional object arguments and choose an inner
 * overload by their runtime types, treating System.Reflection.Missing as an omitted argument.
 */
using System;
using VelteLix;

namespace FenteVo
{
	#region Wrapper

	/// <summary>
	/// With ClassInterfaceType.None, COM clients reach this class only through the FileResourceList
	/// interface it implements.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FileResourceListImpl : FileResourceList
	{
		private VelteLix.FileResourceList r = null;

		/// <summary>
		/// Only code in this assembly builds these wrappers, and each one keeps its single inner
		/// list for its whole lifetime.
		/// </summary>
		internal FileResourceListImpl(VelteLix.FileResourceList r)
		{
			this.r = r;
		}

		#region Methods

		/// <summary>
		/// The inner list creates the resource, and the wrapper only adapts the returned object to
		/// the FenteVo FileResource interface.
		/// </summary>
		public FileResource create(string tag)
		{
			VelteLix.FileResource modelEnt_0 = r.create(tag);
			FileResource modelEnt = new FileResourceImpl(modelEnt_0);
			return modelEnt;
		}

		public void clear()
		{
			r.clear();
		}

		/// <summary>
		/// Each optional parameter is an object so that a COM caller may omit o3. An omitted
		/// argument arrives as System.Reflection.Missing, not null.
		/// </summary>
		public FileResource copy([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2, [System.Runtime.InteropServices.Optional]object o3)
		{
			// For example, copy("a", "b") from COM gives o3 as Missing and takes this branch,
			// while copy("a", "b", "c") takes the next one.
			if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
			{
				VelteLix.FileResource modelEnt_0 = r.copy((string)o1, (string)o2);
				FileResource modelEnt = new FileResourceImpl(modelEnt_0);
				return modelEnt;
			}
			else if (o1 is string && o2 is string && o3 is string)
			{
				VelteLix.FileResource modelEnt_1 = r.copy((string)o1, (string)o2, (string)o3);
				FileResource modelEnt_2 = new FileResourceImpl(modelEnt_1);
				return modelEnt_2;
			}
			// Reached when o1 or o2 is not a string (including null or omitted), or when o3 is
			// neither omitted nor a string.
			throw new System.ArgumentException("Invalid argument type for function: FileResourceList.copy");
		}

		public FileResource copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.FileResource modelEnt_0 = r.copyTo(newTag, tag, insertAfter);
			FileResource modelEnt = new FileResourceImpl(modelEnt_0);
			return modelEnt;
		}

		public FileResource duplicate(string newTag, string tag)
		{
			VelteLix.FileResource modelEnt_0 = r.duplicate(newTag, tag);
			FileResource modelEnt = new FileResourceImpl(modelEnt_0);
			return modelEnt;
		}

		public FileResource duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.FileResource modelEnt_0 = r.duplicateTo(newTag, tag, insertAfter);
			FileResource modelEnt = new FileResourceImpl(modelEnt_0);
			return modelEnt;
		}

		public FileResource get(string tag)
		{
			VelteLix.FileResource modelEnt_0 = r.get(tag);
			FileResource modelEnt = new FileResourceImpl(modelEnt_0);
			return modelEnt;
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
			throw new System.ArgumentException("Invalid argument type for function: FileResourceList.docMarker");
		}

		/// <summary>
		/// The optional argument decides the overload: omitted uses the parameterless inner call, a
		/// string uses the one-argument call, and anything else throws.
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
			throw new System.ArgumentException("Invalid argument type for function: FileResourceList.help");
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

		/// <summary>
		/// Setters like this one return a ModelEntity wrapper rather than a FileResourceList, so
		/// list members are not reachable on the returned value.
		/// </summary>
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
		/// The as cast gives null for other types, so a non-list argument or null returns false.
		/// Otherwise the inner lists decide.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as FileResourceListImpl;

			if (other == null)
				return false;

			return r.Equals(other.r);
		}

		/// <summary>
		/// The container is wrapped as a new PrimitiveModelEntityImpl on each call.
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
