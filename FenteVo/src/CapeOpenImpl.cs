/*
 * Exposes a VelteLix.CapeOpen to COM clients, forwarding each member to the wrapped instance r and
 * returning library objects as freshly created Impl wrappers. It leads into the feature wrappers:
 * feature() hands out a CapeOpenFeatureListImpl over the whole list, and get_feature and create
 * each hand out a CapeOpenFeatureImpl for a single feature. The entity members (author, label, tag
 * and the rest) follow the same read/write pairing as the other wrappers, with the read side
 * exposed under a get_ name.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;
using System.Reflection;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper for a VelteLix.CapeOpen. It forwards every call and wraps each returned
	/// API object in the matching Impl class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class CapeOpenImpl: CapeOpen
	{
		/// <summary>
		/// The wrapped object, fixed at construction; all state lives there, not in this class.
		/// </summary>
		private VelteLix.CapeOpen r;

		internal CapeOpenImpl(VelteLix.CapeOpen r)
		{
			this.r = r;
		}

		public CapeOpenFeature create(string tag, string oper)
		{
			VelteLix.CapeOpenFeature __result = r.create(tag, oper);
			CapeOpenFeature __result2 = new CapeOpenFeatureImpl(__result);
			return __result2;
		}

		/// <summary>
		/// Each call builds a new CapeOpenFeatureListImpl around whatever r.feature() returns.
		/// Repeated calls therefore give distinct wrappers, which Equals treats as equal when the
		/// wrapped lists are equal.
		/// </summary>
		public CapeOpenFeatureList feature()
		{
			VelteLix.CapeOpenFeatureList __result = r.feature();
			CapeOpenFeatureList __result2 = new CapeOpenFeatureListImpl(__result);
			return __result2;
		}

		/// <summary>
		/// Calls the tagged r.feature(tag) overload and wraps the single feature it returns. Use
		/// feature() when the whole list is needed.
		/// </summary>
		public CapeOpenFeature get_feature(string tag)
		{
			VelteLix.CapeOpenFeature __result = r.feature(tag);
			CapeOpenFeature __result2 = new CapeOpenFeatureImpl(__result);
			return __result2;
		}

		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity __result = r.active(flag);
			ModelEntity __result2 = new ModelEntityImpl(__result);
			return __result2;
		}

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
		/// Missing calls r.docMarker() and a string calls r.docMarker(string); anything else,
		/// including null, throws ArgumentException. help below dispatches the same way.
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
			throw new ArgumentException("Invalid argument type for function: CapeOpen.docMarker");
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
			throw new ArgumentException("Invalid argument type for function: CapeOpen.help");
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
		/// A different wrapper class around the same VelteLix.CapeOpen is never equal, because the
		/// as-cast yields null.
		/// </summary>
		public override bool Equals(object obj)
		{
			CapeOpenImpl __castObj = obj as CapeOpenImpl;
			if (__castObj == null) return false;

			return r.Equals(__castObj.r);
		}

		/// <summary>
		/// The container comes back as a new PrimitiveModelEntityImpl, the same way in each wrapper
		/// class here.
		/// </summary>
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
	}
}
