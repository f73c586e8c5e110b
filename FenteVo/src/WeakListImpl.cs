/*
 * Exposes a VelteLix.WeakList to COM clients, forwarding each member to the wrapped list r. Every
 * returned VelteLix.Weak is wrapped in a WeakImpl, and every ModelEntity or PrimitiveModelEntity
 * in its FenteVo wrapper. Elements are addressed by string tag: create, get, copy, duplicate and
 * the To variants hand back Weak wrappers, while index, remove, tags and uniquetag pass tags and
 * results straight through. The list's own descriptive members, such as author, label and version,
 * follow the same get_ and setter split as WeakImpl.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{

	/// <summary>
	/// With ClassInterfaceType.None, COM sees only the WeakList interface, not a generated class
	/// interface.
	/// </summary>
	[ComVisibleAttribute(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class WeakListImpl : WeakList
	{
		/// <summary>
		/// Assigned only by the constructor; every forwarded call, Equals and GetHashCode rely on
		/// it.
		/// </summary>
		private VelteLix.WeakList r;
		
		/// <summary>
		/// Internal, so COM clients obtain list wrappers only from other FenteVo objects.
		/// </summary>
		internal WeakListImpl(VelteLix.WeakList r) : base()
		{
			this.r = r;
		}
		/// <summary>
		/// Each element-returning call builds a new WeakImpl, so two get calls with the same tag
		/// give distinct wrappers whose equality rests on WeakImpl.Equals.
		/// </summary>
		public Weak create(string tag)
		{
			VelteLix.Weak o1 = r.create(tag);
			Weak o2 = new WeakImpl(o1);
			return o2;
		}
		public void clear()
		{
			r.clear();
		}
		/// <summary>
		/// Two strings with the third argument omitted (Missing) select the two-argument r.copy,
		/// and three strings select the three-argument one. Thus copy("a","b") and
		/// copy("a","b","c") take these two paths, while null or a non-string in any position
		/// throws ArgumentException.
		/// </summary>
		public Weak copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if (o1 is System.String && o2 is System.String && o3 is System.Reflection.Missing)
			{
				VelteLix.Weak o4 = r.copy((System.String) o1, (System.String) o2);
				Weak o5 = new WeakImpl(o4);
				return o5;
			}
			if (o1 is System.String && o2 is System.String && o3 is System.String)
			{
				VelteLix.Weak o6 = r.copy((System.String) o1, (System.String) o2, (System.String) o3);
				Weak o7 = new WeakImpl(o6);
				return o7;
			}
			throw new System.ArgumentException("Invalid argument type for function: WeakList.copy");
		
		}
		/// <summary>
		/// Fixed-arity members such as copyTo need no type dispatch, because COM always passes all
		/// three strings.
		/// </summary>
		public Weak copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.Weak o1 = r.copyTo(newTag, tag, insertAfter);
			Weak o2 = new WeakImpl(o1);
			return o2;
		}
		public Weak duplicate(string newTag, string tag)
		{
			VelteLix.Weak o1 = r.duplicate(newTag, tag);
			Weak o2 = new WeakImpl(o1);
			return o2;
		}
		public Weak duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.Weak o1 = r.duplicateTo(newTag, tag, insertAfter);
			Weak o2 = new WeakImpl(o1);
			return o2;
		}
		public Weak get(string tag)
		{
			VelteLix.Weak o1 = r.get(tag);
			Weak o2 = new WeakImpl(o1);
			return o2;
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
			VelteLix.ModelEntity o1 = r.active(flag);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
		}
		public string get_author()
		{
			return r.author();
		}			
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity o1 = r.author(name);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
		}
		public string get_comments()
		{
			return r.comments();
		}			
		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity o1 = r.comments(comment);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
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
		/// A Missing argument calls r.docMarker() and a string calls the one-argument overload;
		/// null matches neither test and throws.
		/// </summary>
		public string docMarker([Optional] Object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.docMarker();
			}
			if (o1 is System.String)
			{
				return r.docMarker((System.String) o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: WeakList.docMarker");
		
		}
		/// <summary>
		/// Same dispatch as docMarker, forwarding to r.help.
		/// </summary>
		public string help([Optional] Object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return r.help();
			}
			if (o1 is System.String)
			{
				return r.help((System.String) o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: WeakList.help");
		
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
			VelteLix.ModelEntity o1 = r.label(label);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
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
			VelteLix.ModelEntity o1 = r.model(modelTag);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
		}
		public string get_name()
		{
			return r.name();
		}			
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity o1 = r.name(arg0);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
		}
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity o1 = r.resetAuthor(name);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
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
			VelteLix.ModelEntity o1 = r.tag(tag);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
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
			VelteLix.ModelEntity o1 = r.version(version);
			ModelEntity o2 = new ModelEntityImpl(o1);
			return o2;
		}
		public  override System.String ToString()
		{
			return r.ToString();
		}

		/// <summary>
		/// Delegates to r so that hash codes agree with Equals, which compares the wrapped lists.
		/// </summary>
		public  override int GetHashCode()
		{
			return  r.GetHashCode();
		}

		/// <summary>
		/// Compares the wrapped lists, so separate wrappers around equal VelteLix lists are equal;
		/// null or any other type gives false.
		/// </summary>
		public  override bool Equals(System.Object obj)
		{
			WeakListImpl a= obj as WeakListImpl;
			if(a ==null)
			{
				return false;
			}
			else
			{
				return r.Equals(a.r);
			}
		}
		/// <summary>
		/// Wraps the containing entity so COM clients never receive a raw VelteLix object.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity o1 = r.getContainer();
			PrimitiveModelEntity o2 = new PrimitiveModelEntityImpl(o1);
			return o2;
		}
		public string getDisplayString()
		{
			return r.getDisplayString();
		}
	}
}
