/*
 * Exposes a VelteLix.HideDrawList to COM clients by forwarding each call to the wrapped list in r.
 * When an inner call returns a VelteLix.HideDraw, the result is wrapped in a new HideDrawImpl, so
 * callers can go on to use that class's selection members. Entity and container results are
 * wrapped as ModelEntityImpl and PrimitiveModelEntityImpl. Methods with optional object parameters
 * pick an inner overload from the runtime types of their arguments, treating Missing as an omitted
 * argument. Equality and hashing defer to the wrapped list.
 */
namespace FenteVo
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using VelteLix;
	using Util;
	/// <summary>
	/// Only the HideDrawList interface is visible to COM, because no class interface is generated.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class HideDrawListImpl : HideDrawList
	{
		// Reference to inner wrapped class
		private VelteLix.HideDrawList r;

		// Constructor for inner wrapped class
		// This is internal, clients should not invoke this constructor.
		internal HideDrawListImpl(VelteLix.HideDrawList r)
		{
			// No null check is made here, so a null list only fails later, when a member first
			// forwards a call to it.
			this.r = r;
		}
		
		public HideDraw create(string name)
		{
			VelteLix.HideDraw temp = r.create(name);
			// Every HideDraw returned by this class is a new HideDrawImpl built around the inner
			// result.
			HideDraw t = new HideDrawImpl(temp);
			return t;
		}

		public void clear()
		{
			r.clear();
		}
		public HideDraw copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// Two strings with the third argument omitted call the two-argument inner copy. For
			// example, copy("a", "b") arrives with o3 as Missing.
			if((o1 is string) && (o2 is string) && (o3 is Missing)) 
			{ 
				VelteLix.HideDraw temp = r.copy((string)o1,(string)o2);
				HideDraw t = new HideDrawImpl(temp);
				return t;
			}
			// Three strings call the three-argument overload. Any other combination, including a
			// null string, reaches the exception below.
			if((o1 is string) && (o2 is string) && (o3 is string)) 
			{ 
				VelteLix.HideDraw temp = r.copy((string)o1,(string)o2,(string)o3);
				HideDraw t = new HideDrawImpl(temp);
				return t;
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDrawList.copy");
		}

		public HideDraw copyTo(string newTag,string tag,string insertAfter)
		{
			VelteLix.HideDraw temp = r.copyTo(newTag,tag,insertAfter);
			HideDraw t = new HideDrawImpl(temp);
			return t;
		}

		public HideDraw duplicate(string newTag,string tag)
		{
			VelteLix.HideDraw temp = r.duplicate(newTag,tag);
			HideDraw t = new HideDrawImpl(temp);
			return t;
		}
		public HideDraw duplicateTo(string newTag,string tag,string insertAfter)
		{
			VelteLix.HideDraw temp = r.duplicateTo(newTag,tag,insertAfter);
			HideDraw t = new HideDrawImpl(temp);
			return t;
		}

		/// <summary>
		/// The inner lookup result is wrapped without any check here.
		/// </summary>
		public HideDraw get(string tag)
		{
			VelteLix.HideDraw temp = r.get(tag);
			HideDraw t = new HideDrawImpl(temp);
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
		/// The get_ prefix separates this read from author(string), which returns the inner result
		/// wrapped as a ModelEntity. The comments, label, model, name, tag and version pairs follow
		/// the same split.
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
			// An omitted argument selects the no-argument inner docMarker. A string selects the
			// one-argument form, and null or any other type throws.
			if((o1 is Missing)) 
			{ 
				return  r.docMarker();
			}
			if((o1 is string)) 
			{ 
				return  r.docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDrawList.docMarker");
		}
		public string help([Optional] object o1)
		{
			// Dispatches exactly like docMarker.
			if((o1 is Missing)) 
			{ 
				return  r.help();
			}
			if((o1 is string)) 
			{ 
				return  r.help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDrawList.help");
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
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}
		/// <summary>
		/// Two HideDrawListImpl objects around equal inner lists compare equal even though they are
		/// separate wrappers. Null or another type gives false, which matches GetHashCode also
		/// deferring to r.
		/// </summary>
		public override bool Equals(Object obj)
		{
			HideDrawListImpl o = obj as HideDrawListImpl;
			if(o == null)
				return false;
			return r.Equals(o.r);
		}

		/// <summary>
		/// The container is wrapped as a PrimitiveModelEntityImpl.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity temp = r.getContainer();
			PrimitiveModelEntity t = new PrimitiveModelEntityImpl(temp);
			return t;
		}
		/// <summary>
		/// The display string comes straight from the inner list.
		/// </summary>
		public string getDisplayString()
		{
			return  r.getDisplayString();
		}
	} // class HideDrawListImpl
} // package FenteVo
