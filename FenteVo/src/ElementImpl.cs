/*
 * Wraps a VelteLix.Element so it can be used through the COM-visible Element interface, forwarding
 * each call to the wrapped object. Members cast it to ElemFeature, SelectionEntity, ModelEntity or
 * PrimitiveModelEntity as the call needs, and wrap any returned VelteLix object in a new matching
 * Impl. Optional object arguments are dispatched on their runtime types, and unmatched shapes
 * throw ArgumentException.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ElementImpl : Element
	{
		/// <summary>
		/// The wrapped element; set once by the internal constructor, with no null check.
		/// </summary>
		private VelteLix.Element r;

		internal ElementImpl (VelteLix.Element r)
		{
			this.r = r;
		}		


		/// <summary>
		/// The geomdim and src accessors come in pairs: the parameterless form wraps the whole
		/// list, and the get_ form looks one feature up by prefix.
		/// </summary>
		public ElemFeatureList geomdim()
		{
			VelteLix.ElemFeatureList res = r.geomdim();
			ElemFeatureList res2 = new ElemFeatureListImpl(res);
			return res2;
		}

		public ElemFeature get_geomdim(string prefix)
		{
			VelteLix.ElemFeature res = r.geomdim(prefix);
			ElemFeature res2 = new ElemFeatureImpl(res);
			return res2;
		}

		public ElemFeatureList src()
		{
			VelteLix.ElemFeatureList res = r.src();
			ElemFeatureList res2 = new ElemFeatureListImpl(res);
			return res2;
		}

		public ElemFeature get_src(string prefix)
		{
			VelteLix.ElemFeature res = r.src(prefix);
			ElemFeature res2 = new ElemFeatureImpl(res);
			return res2;
		}

		public ElemFeatureList field()
		{
			// Unlike geomdim and src, which are called on r directly, field and pos cast r to
			// ElemFeature first.
			VelteLix.ElemFeatureList res = ((VelteLix.ElemFeature)r).field();
			ElemFeatureList res2 = new ElemFeatureListImpl(res);
			return res2;
		}

		public ElemFeature get_field(string name)
		{
			VelteLix.ElemFeature res = ((VelteLix.ElemFeature)r).field(name);
			ElemFeature res2 = new ElemFeatureImpl(res);
			return res2;
		}

		public ElemFeatureList pos()
		{
			VelteLix.ElemFeatureList res = ((VelteLix.ElemFeature)r).pos();
			ElemFeatureList res2 = new ElemFeatureListImpl(res);
			return res2;
		}

		/// <summary>
		/// Looks up a position feature by an integer index, which goes straight to pos(index) with
		/// no range check here.
		/// </summary>
		public ElemFeature get_pos(int index)
		{
			VelteLix.ElemFeature res = ((VelteLix.ElemFeature)r).pos(index);
			ElemFeature res2 = new ElemFeatureImpl(res);
			return res2;
		}

		/// <summary>
		/// Accepts a narrower set of forms than the Diagram wrapper's set: the value must be a
		/// string, a string[] or a string[,]. Bool, numeric and int values all throw
		/// ArgumentException.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2)
		{
			// A string[,] value passes through ConvertUtils.a2ja before forwarding. A null o2
			// matches no branch and throws.
			if(o1 is String && o2 is String)
			{
				((VelteLix.ElemFeature)r).set((String)o1, (String)o2);
			}
			else if(o1 is String && o2 is String[])
			{
				((VelteLix.ElemFeature)r).set((String)o1, (String[])o2);
			}
			else if(o1 is String && o2 is String[,])
			{
				((VelteLix.ElemFeature)r).set((String)o1, ConvertUtils.a2ja((String[,])o2));
			}
			else
				throw new ArgumentException("Invalid argument type for function: Element.set");
		}

		public string get_value()
		{
			return ((VelteLix.ElemFeature)r).value();
		}

		/// <summary>
		/// The result is wrapped as an ElemFeatureImpl, so a chained call continues on the
		/// ElemFeature interface.
		/// </summary>
		public ElemFeature value(string value)
		{
			VelteLix.ElemFeature res = ((VelteLix.ElemFeature)r).value(value);
			ElemFeature res2 = new ElemFeatureImpl(res);
			return res2;
		}

		public LocalSelection selection()
		{
			// Casts to SelectionEntity, so an element that does not implement it throws
			// InvalidCastException.
			VelteLix.LocalSelection res = ((VelteLix.SelectionEntity)r).selection();
			LocalSelection res2 = new LocalSelectionImpl(res);
			return res2;
		}


		// ModelEntity

		public ModelEntity active(bool flag)
		{
			// The ModelEntity setters here return new ModelEntityImpl wrappers, and their getter
			// counterparts use the get_ prefix, as in the Diagram wrapper.
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string get_author()
		{
			return ((VelteLix.ModelEntity)r).author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string get_comments()
		{
			return ((VelteLix.ModelEntity)r).comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string dateCreated()
		{
			return ((VelteLix.ModelEntity)r).dateCreated();
		}

		public string dateModified()
		{
			return ((VelteLix.ModelEntity)r).dateModified();
		}

		public string docMarker([Optional] object o1)
		{
			// An omitted argument arrives as Missing and calls the parameterless overload, while a
			// string calls the overload that takes it; anything else throws.
			if(o1 is Missing)
			{
                return ((VelteLix.ModelEntity)r).docMarker();

			}
			else if(o1 is String)
			{
                return ((VelteLix.ModelEntity)r).docMarker((String)o1);

			}
			else
				throw new ArgumentException("Invalid argument type for function: Element.docMarker");
		}

		public string help([Optional] object o1)
		{
			if(o1 is Missing)
			{
                return ((VelteLix.ModelEntity)r).help();

			}
			else if(o1 is String)
			{
                return ((VelteLix.ModelEntity)r).help((String)o1);

			}
			else
				throw new ArgumentException("Invalid argument type for function: Element.help");
		}

		public string icon()
		{
			return ((VelteLix.ModelEntity)r).icon();
		}

		public bool isActive()
		{
			return ((VelteLix.ModelEntity)r).isActive();
		}

		public string get_label()
		{
			return ((VelteLix.ModelEntity)r).label();
		}

		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string lastModifiedBy()
		{
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}

		public string get_model()
		{
			return ((VelteLix.ModelEntity)r).model();
		}

		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string get_name()
		{
			return ((VelteLix.ModelEntity)r).name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public string scope()
		{
			return ((VelteLix.ModelEntity)r).scope();
		}

		public string get_tag()
		{
			return ((VelteLix.ModelEntity)r).tag();
		}

		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public long timeCreated()
		{
			return ((VelteLix.ModelEntity)r).timeCreated();
		}

		public long timeModified()
		{
			return ((VelteLix.ModelEntity)r).timeModified();
		}

		public string get_version()
		{
			return ((VelteLix.ModelEntity)r).version();
		}

		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity res = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity res2 = new ModelEntityImpl(res);
			return res2;
		}

		public override string ToString ()
		{
			return r.ToString ();
		}

		public override int GetHashCode ()
		{
			return r.GetHashCode ();
		}

		public override bool Equals (object obj)
		{
			// Equality compares the wrapped elements, and GetHashCode delegates to r to match. A
			// null argument or a wrapper of any other type is never equal.
			var o = obj as ElementImpl;
			if(o == null) return false;
			return r.Equals(o.r);
		}

		public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity res = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity res2 = new PrimitiveModelEntityImpl(res);
			return res2;
		}

		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
