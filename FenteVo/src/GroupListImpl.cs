/*
 * Exposes a VelteLix.GroupList to COM clients by forwarding each call to the wrapped instance held
 * in r. When an inner call returns a VelteLix Group, ModelEntity or PrimitiveModelEntity, the
 * result is wrapped in a new GroupImpl, ModelEntityImpl or PrimitiveModelEntityImpl, so callers
 * only see FenteVo interfaces. Strings, ints, longs, bools and string arrays pass through
 * unchanged. Methods with optional object parameters choose an inner overload by testing the
 * runtime types of their arguments, with System.Reflection.Missing marking an argument the caller
 * left out. Equality and hashing defer to the wrapped list.
 */
namespace FenteVo
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using VelteLix;
	using Util;
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients reach this
	/// object only through the GroupList interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class GroupListImpl : GroupList
	{
		// Reference to inner wrapped class
		private VelteLix.GroupList r;

		// Constructor for inner wrapped class
		// This is internal, clients should not invoke this constructor.
		internal GroupListImpl(VelteLix.GroupList r)
		{
			// No null check is made here, so a null list only fails later, when a member first
			// forwards a call to it.
			this.r = r;
		}
		
		public Group create(string tag,string type)
		{
			VelteLix.Group temp = r.create(tag,type);
			// Each call builds a new GroupImpl around the inner result; every other method that
			// returns a Group follows the same pattern.
			Group t = new GroupImpl(temp);
			return t;
		}

		public void clear()
		{
			r.clear();
		}
		public Group copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// Two strings with the third argument omitted select the two-argument inner copy. For
			// example, copy("a", "b") from a COM client arrives with o3 as Missing and takes this
			// branch.
			if((o1 is string) && (o2 is string) && (o3 is Missing)) 
			{ 
				VelteLix.Group temp = r.copy((string)o1,(string)o2);
				Group t = new GroupImpl(temp);
				return t;
			}
			// Three strings select the three-argument overload. A null, a non-string, or an
			// omitted first or second argument matches neither branch and ends in the
			// ArgumentException below.
			if((o1 is string) && (o2 is string) && (o3 is string)) 
			{ 
				VelteLix.Group temp = r.copy((string)o1,(string)o2,(string)o3);
				Group t = new GroupImpl(temp);
				return t;
			}
			throw new System.ArgumentException("Invalid argument type for function: GroupList.copy");
		}

		public Group copyTo(string newTag,string tag,string insertAfter)
		{
			VelteLix.Group temp = r.copyTo(newTag,tag,insertAfter);
			Group t = new GroupImpl(temp);
			return t;
		}

		public Group duplicate(string newTag,string tag)
		{
			VelteLix.Group temp = r.duplicate(newTag,tag);
			Group t = new GroupImpl(temp);
			return t;
		}
		public Group duplicateTo(string newTag,string tag,string insertAfter)
		{
			VelteLix.Group temp = r.duplicateTo(newTag,tag,insertAfter);
			Group t = new GroupImpl(temp);
			return t;
		}

		public Group get(string tag)
		{
			VelteLix.Group temp = r.get(tag);
			Group t = new GroupImpl(temp);
			return t;
		}

		public int index(string tag)
		{
			return  r.index(tag);
		}

		public void remove(string tag)
		{
			r.remove(tag);
		}

		public int size()
		{
			return  r.size();
		}

		public string[] tags()
		{
			return  r.tags();
		}
		public string uniquetag(string tag)
		{
			return  r.uniquetag(tag);
		}
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity temp = r.active(flag);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}

		/// <summary>
		/// The get_ prefix keeps this no-argument read apart from author(string) below. That
		/// overload calls the one-argument inner author and returns the entity wrapped as a
		/// ModelEntity. The comments, label, model, name, tag and version pairs follow the same
		/// split.
		/// </summary>
		public string get_author()
		{
			return  r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity temp = r.author(name);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}
		public string get_comments()
		{
			return  r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity temp = r.comments(comment);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}

		public string dateCreated()
		{
			return  r.dateCreated();
		}

		public string dateModified()
		{
			return  r.dateModified();
		}
		public string docMarker([Optional] object o1)
		{
			// Missing means the caller left the argument out, so the no-argument inner docMarker
			// is used. Any non-string value, including null, falls through to the exception.
			if((o1 is Missing)) 
			{ 
				return  r.docMarker();
			}
			if((o1 is string)) 
			{ 
				return  r.docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: GroupList.docMarker");
		}
		public string help([Optional] object o1)
		{
			// Dispatches exactly like docMarker: an omitted argument calls the no-argument help,
			// and a string calls the one-argument form.
			if((o1 is Missing)) 
			{ 
				return  r.help();
			}
			if((o1 is string)) 
			{ 
				return  r.help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: GroupList.help");
		}

		public string icon()
		{
			return  r.icon();
		}

		public bool isActive()
		{
			return  r.isActive();
		}

		public string get_label()
		{
			return  r.label();
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity temp = r.label(label);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}

		public string lastModifiedBy()
		{
			return  r.lastModifiedBy();
		}

		public string get_model()
		{
			return  r.model();
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity temp = r.model(modelTag);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}

		public string get_name()
		{
			return  r.name();
		}
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity temp = r.name(arg0);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity temp = r.resetAuthor(name);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}

		public string scope()
		{
			return  r.scope();
		}

		public string get_tag()
		{
			return  r.tag();
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity temp = r.tag(tag);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}

		public long timeCreated()
		{
			return  r.timeCreated();
		}

		public long timeModified()
		{
			return  r.timeModified();
		}
		public string get_version()
		{
			return  r.version();
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity temp = r.version(version);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}
		public override string ToString()
		{
			return r.ToString();
		}
		/// <summary>
		/// Hash and equality both come from the wrapped list, which keeps them consistent with each
		/// other.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}
		/// <summary>
		/// Two GroupListImpl objects around equal inner lists compare equal even though they are
		/// separate wrappers. Null, or an object of any other type, gives false.
		/// </summary>
		public override bool Equals(Object obj)
		{
			GroupListImpl o = obj as GroupListImpl;
			if(o == null)
				return false;
			return r.Equals(o.r);
		}

		/// <summary>
		/// The container is wrapped as a PrimitiveModelEntityImpl rather than as a ModelEntity.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity temp = r.getContainer();
			PrimitiveModelEntity t = new PrimitiveModelEntityImpl(temp);
			return t;
		}
		public string getDisplayString()
		{
			return  r.getDisplayString();
		}
		/// <summary>
		/// The tag and target position are forwarded unchanged, and this wrapper makes no range
		/// check on newPosition.
		/// </summary>
		public void move(string tag,int newPosition)
		{
			r.move(tag,newPosition);
		}
	} // class GroupListImpl
} // package FenteVo
