/*
 * Exposes a VelteLix.CapeOpenFeatureList to COM clients by delegating every member to the wrapped
 * instance held in r. Results that are library objects are wrapped on each call in the matching
 * Impl class (CapeOpenFeatureImpl, PropFeatureImpl, ModelEntityImpl or PrimitiveModelEntityImpl).
 * Strings, numbers and arrays are returned as r gives them. Members with [Optional] Object
 * parameters choose the wrapped overload from the runtime types and from which arguments are
 * Missing, and throw ArgumentException when no combination fits. No state besides r is kept here,
 * so any required call order is whatever the wrapped list imposes.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;
using System.Reflection;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper around a VelteLix.CapeOpenFeatureList. ClassInterfaceType.None means
	/// clients see only the CapeOpenFeatureList interface, so a public member added here is
	/// invisible to COM unless the interface declares it too.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class CapeOpenFeatureListImpl: CapeOpenFeatureList
	{
		/// <summary>
		/// The wrapped list that every member reads or changes. The internal constructor sets it
		/// once, so outside code cannot build a wrapper around an arbitrary list.
		/// </summary>
		private VelteLix.CapeOpenFeatureList r;

		internal CapeOpenFeatureListImpl(VelteLix.CapeOpenFeatureList r)
		{
			this.r = r;
		}

		/// <summary>
		/// The new VelteLix.CapeOpenFeature is wrapped in a fresh CapeOpenFeatureImpl, so the COM
		/// client receives the interface type rather than the library object.
		/// </summary>
		public CapeOpenFeature create(string tag, string oper)
		{
			VelteLix.CapeOpenFeature __result = r.create(tag, oper);
			CapeOpenFeature __result2 = new CapeOpenFeatureImpl(__result);
			return __result2;
		}

		public void clear()
		{
			r.clear();
		}

		/// <summary>
		/// Picks the two- or three-string overload of r.copy. For example, copy("a", "b") leaves o3
		/// as Missing and calls r.copy("a", "b"), while three strings call the three-argument form.
		/// Null, a non-string, or an omitted o1 or o2 matches neither branch and throws
		/// ArgumentException.
		/// </summary>
		public PropFeature copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
		{
			if (o1 is string && o2 is string && o3 is Missing)
			{
				VelteLix.PropFeature __result = r.copy((string)o1, (string)o2);
				PropFeature __result2 = new PropFeatureImpl(__result);
				return __result2;
			}
			if (o1 is string && o2 is string && o3 is string)
			{
				VelteLix.PropFeature __result = r.copy((string)o1, (string)o2, (string)o3);
				PropFeature __result2 = new PropFeatureImpl(__result);
				return __result2;
			}
			throw new ArgumentException("Invalid argument type for function: CapeOpenFeatureList.copy");
		}

		public PropFeature copyTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.PropFeature __result = r.copyTo(newTag, tag, insertAfter);
			PropFeature __result2 = new PropFeatureImpl(__result);
			return __result2;
		}

		public PropFeature duplicate(string newTag, string tag)
		{
			VelteLix.PropFeature __result = r.duplicate(newTag, tag);
			PropFeature __result2 = new PropFeatureImpl(__result);
			return __result2;
		}

		public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
		{
			VelteLix.PropFeature __result = r.duplicateTo(newTag, tag, insertAfter);
			PropFeature __result2 = new PropFeatureImpl(__result);
			return __result2;
		}

		/// <summary>
		/// A new PropFeatureImpl is built on every call, so two get calls for the same tag return
		/// distinct wrapper objects.
		/// </summary>
		public PropFeature get(string tag)
		{
			VelteLix.PropFeature __result = r.get(tag);
			PropFeature __result2 = new PropFeatureImpl(__result);
			return __result2;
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
			VelteLix.ModelEntity __result = r.active(flag);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		/// <summary>
		/// Each get_ member reads through the wrapped zero-argument overload. The same-named member
		/// that takes a value calls the one-argument overload and wraps the ModelEntity it returns.
		/// </summary>
		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity __result = r.author(name);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity __result = r.comments(comment);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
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
		/// An omitted argument arrives as Missing and selects r.docMarker(). A string selects the
		/// one-argument form, and null or any other type throws ArgumentException.
		/// </summary>
		public string docMarker([Optional] Object o1)
		{
			if (o1 is Missing)
			{
				return r.docMarker();
			}
			if (o1 is string)
			{
				return r.docMarker((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: CapeOpenFeatureList.docMarker");
		}

		public string help([Optional] Object o1)
		{
			if (o1 is Missing)
			{
				return r.help();
			}
			if (o1 is string)
			{
				return r.help((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: CapeOpenFeatureList.help");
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
			VelteLix.ModelEntity __result = r.label(label);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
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
			VelteLix.ModelEntity __result = r.model(modelTag);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity __result = r.name(arg0);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity __result = r.resetAuthor(name);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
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
			VelteLix.ModelEntity __result = r.tag(tag);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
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
			VelteLix.ModelEntity __result = r.version(version);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

		public override String ToString()
		{
			return r.ToString();
		}

		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Equality and the hash both defer to r, so two wrappers around equal lists compare equal.
		/// This matters because CapeOpenImpl.feature() builds a new wrapper on each call. An object
		/// of any other class fails the as-cast and is never equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			CapeOpenFeatureListImpl __castObj = obj as CapeOpenFeatureListImpl;
			if (__castObj == null) return false;

			return r.Equals(__castObj.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity __result = r.getContainer();
			PrimitiveModelEntity __result2 = new PrimitiveModelEntityImpl(__result);
			return __result2;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}

		/// <summary>
		/// No range check is made here; newPosition is passed to r exactly as given.
		/// </summary>
		public void move(string tag, int newPosition)
		{
			r.move(tag, newPosition);
		}
	}
}
