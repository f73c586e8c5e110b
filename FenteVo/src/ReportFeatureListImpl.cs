/*
 * Exposes a wrapped report feature list to COM clients by forwarding each call to the object in
 * the field r. Results that are API objects are wrapped in new Impl instances: ReportFeatureImpl
 * from create, PropFeatureImpl from get, copy, copyTo, duplicate and duplicateTo, and
 * ModelEntityImpl from the setter-style members. Indexes, sizes, tags and strings pass through
 * unchanged. copy, docMarker and help pick an overload from the runtime types of their [Optional]
 * object arguments. move reaches a member outside the wrapped list type through a cast.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper that forwards to the wrapped VelteLix.ReportFeatureList and wraps
	/// returned API objects in the matching Impl class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ReportFeatureListImpl : ReportFeatureList
	{
		/// <summary>
		/// The single wrapped list, assigned once by the constructor and used by every member,
		/// including Equals, GetHashCode and ToString.
		/// </summary>
		private VelteLix.ReportFeatureList r;

		internal ReportFeatureListImpl(VelteLix.ReportFeatureList r)
		{
			this.r = r;
		}

		/// <summary>
		/// Items come back as ReportFeatureImpl, so the client can call the full ReportFeature
		/// surface on them. Each call builds a new wrapper.
		/// </summary>
		public ReportFeature create(string tag, string type)
		{
			VelteLix.ReportFeature @object = r.create(tag, type);
			ReportFeature res = new ReportFeatureImpl(@object);
			return res;
		}

		public void clear()
		{
			r.clear();
		}

		/// <summary>
		/// A missing o3 selects the two-argument copy, and a string o3 selects the three-argument
		/// copy; o1 and o2 must be strings. For example, ("a", "b") calls r.copy("a", "b"). A null
		/// or non-string argument throws ArgumentException.
		/// </summary>
		public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if ((o1 is string) && (o2 is string) && (o3 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.copy((string)o1, (string)o2);
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is string) && (o3 is string))
			{
				VelteLix.PropFeature @object = r.copy((string)o1, (string)o2, (string)o3);
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			throw new System.ArgumentException("Invalid argument type for function: ReportFeatureList.copy");
		}

		/// <summary>
		/// copyTo, duplicate, duplicateTo and get all wrap their result as PropFeatureImpl, not as
		/// ReportFeatureImpl.
		/// </summary>
		public PropFeature copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.PropFeature @object = r.copyTo(newTag, tag, insertAfter);
			PropFeature res = new PropFeatureImpl(@object);
			return res;
		}

		public PropFeature duplicate(string newTag, string tag)
		{
			VelteLix.PropFeature @object = r.duplicate(newTag, tag);
			PropFeature res = new PropFeatureImpl(@object);
			return res;
		}

		public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.PropFeature @object = r.duplicateTo(newTag, tag, insertAfter);
			PropFeature res = new PropFeatureImpl(@object);
			return res;
		}

		public PropFeature get(string tag)
		{
			VelteLix.PropFeature @object = r.get(tag);
			PropFeature res = new PropFeatureImpl(@object);
			return res;
		}

		/// <summary>
		/// index, remove, size, tags and uniquetag forward their values unchanged, with no wrapping
		/// or conversion.
		/// </summary>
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
			VelteLix.ModelEntity @object = r.active(flag);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
		}

		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity @object = r.author(name);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity @object = r.comments(comment);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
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
		/// An omitted argument (System.Reflection.Missing) selects the parameterless overload and a
		/// string selects the one-argument overload. Anything else throws. help below uses the same
		/// rule.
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
			throw new System.ArgumentException("Invalid argument type for function: ReportFeatureList.docMarker");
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
			throw new System.ArgumentException("Invalid argument type for function: ReportFeatureList.help");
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
			VelteLix.ModelEntity @object = r.label(label);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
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
			VelteLix.ModelEntity @object = r.model(modelTag);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity @object = r.name(arg0);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity @object = r.resetAuthor(name);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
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
			VelteLix.ModelEntity @object = r.tag(tag);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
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
			VelteLix.ModelEntity @object = r.version(version);
			ModelEntity res = new ModelEntityImpl(@object);
			return res;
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
		/// Equal only to another ReportFeatureListImpl whose wrapped list is equal. Each call
		/// creates a new wrapper, so identity comparison between returned wrappers does not hold.
		/// </summary>
		public override bool Equals(object obj)
		{
			ReportFeatureListImpl that = obj as ReportFeatureListImpl;
			if (that == null)
			{
				return false;
			}
			else
			{
				return r.Equals(that.r);
			}
		}

		/// <summary>
		/// The container is wrapped as a PrimitiveModelEntityImpl.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity @object = r.getContainer();
			PrimitiveModelEntity res = new PrimitiveModelEntityImpl(@object);
			return res;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}

		/// <summary>
		/// This is not declared by the wrapped list type, so the object is cast to
		/// VelteLix.IListMove. The cast throws InvalidCastException if the list does not implement
		/// it.
		/// </summary>
		public void move(string tag, int newPosition)
		{
			((VelteLix.IListMove)r).move(tag, newPosition);
		}
	}
}
