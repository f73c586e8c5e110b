/*
 * Wraps a VelteLix.ModelEntity for COM clients and forwards each property read or write to it.
 * Reads use the get_ methods and the parameterless getters and return plain strings, longs or
 * bools. Writes call the overload of the same name that takes a value, then wrap the entity it
 * returns in a new ModelEntityImpl. Optional arguments are dispatched by run-time type, with
 * Missing meaning the argument was omitted. Equality and hashing follow the wrapped entity.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// With ClassInterfaceType.None, COM clients see only the members of the ModelEntity interface.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ModelEntityImpl : ModelEntity
	{
		/// <summary>
		/// The wrapped entity, set once by the internal constructor and used by every member.
		/// </summary>
		private VelteLix.ModelEntity r;

		internal ModelEntityImpl(VelteLix.ModelEntity r)
		{
			this.r = r;
		}

		public ModelEntity active(bool flag)
		{
			// A new wrapper is created around the returned entity instead of reusing this one, so
			// the result reflects whatever object the underlying call returns.
			VelteLix.ModelEntity modelEntity = this.r.active(flag);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string get_author()
		{
			return this.r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity modelEntity = this.r.author(name);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string get_comments()
		{
			return this.r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity modelEntity = this.r.comments(comment);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string dateCreated()
		{
			return this.r.dateCreated();
		}

		public string dateModified()
		{
			return this.r.dateModified();
		}

		public string docMarker([Optional] object o1)
		{
			// COM passes Missing.Value for an omitted optional argument, which selects the
			// parameterless overload; null and non-string values throw ArgumentException.
			if (o1 is Missing)
			{
				return this.r.docMarker();
			}
			if (o1 is string)
			{
				return this.r.docMarker((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: ModelEntity.docMarker");
		}

		public string help([Optional] object o1)
		{
			if (o1 is Missing)
			{
				// Same Missing-or-string dispatch as docMarker.
				return this.r.help();
			}
			if (o1 is string)
			{
				return this.r.help((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: ModelEntity.help");
		}

		public string icon()
		{
			return this.r.icon();
		}

		public bool isActive()
		{
			return this.r.isActive();
		}

		public string get_label()
		{
			return this.r.label();
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity modelEntity = this.r.label(label);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string lastModifiedBy()
		{
			return this.r.lastModifiedBy();
		}

		public string get_model()
		{
			return this.r.model();
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity modelEntity = this.r.model(modelTag);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string get_name()
		{
			return this.r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity modelEntity = this.r.name(arg0);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity modelEntity = this.r.resetAuthor(name);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public string scope()
		{
			return this.r.scope();
		}

		public string get_tag()
		{
			return this.r.tag();
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity modelEntity = this.r.tag(tag);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public long timeCreated()
		{
			return this.r.timeCreated();
		}

		public long timeModified()
		{
			return this.r.timeModified();
		}

		public string get_version()
		{
			return this.r.version();
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity modelEntity = this.r.version(version);
			ModelEntity modelEntityImpl = new ModelEntityImpl(modelEntity);
			return modelEntityImpl;
		}

		public override string ToString()
		{
			// ToString and GetHashCode both come from the wrapped entity, which keeps them
			// consistent with Equals.
			return ((object)this.r).ToString();
		}

		public override int GetHashCode()
		{
			return ((object)this.r).GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Only another ModelEntityImpl can compare equal; a null argument or another wrapper
			// type returns false, even around the same entity.
			ModelEntityImpl modelEntityImpl = obj as ModelEntityImpl;
			if (modelEntityImpl == null)
			{
				return false;
			}
			return ((object)this.r).Equals(modelEntityImpl.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			// The cast throws InvalidCastException if the wrapped entity does not implement
			// VelteLix.PrimitiveModelEntity; the container is returned in a new
			// PrimitiveModelEntityImpl.
			VelteLix.PrimitiveModelEntity primitiveModelEntity = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
			PrimitiveModelEntity primitiveModelEntityImpl = new PrimitiveModelEntityImpl(primitiveModelEntity);
			return primitiveModelEntityImpl;
		}

		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
		}
	}
}
