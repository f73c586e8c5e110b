/*
 * Exposes a VelteLix.HideDraw to COM clients by forwarding each call to the wrapped instance in r.
 * Results that are VelteLix selections or entities are wrapped in new GeomObjectSelectionImpl,
 * ModelEntityImpl or PrimitiveModelEntityImpl objects before they are returned. The
 * selection-editing members add, remove and set take loosely typed optional arguments and choose
 * an inner overload by checking argument types in a fixed order. The first branch that matches
 * wins, and any combination no branch accepts raises ArgumentException. A rectangular Int32[,]
 * argument is passed through ConvertUtils.a2ja, and a short is widened with Convert.ToInt32,
 * before it reaches the inner call.
 */
namespace FenteVo
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using VelteLix;
	using Util;
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class HideDrawImpl : HideDraw
	{
		// Reference to inner wrapped class
		private VelteLix.HideDraw r;

		// Constructor for inner wrapped class
		// This is internal, clients should not invoke this constructor.
		internal HideDrawImpl(VelteLix.HideDraw r)
		{
			// No null check is made here, so a null object only fails later, when a member first
			// forwards a call to it.
			this.r = r;
		}
		
		public GeomObjectSelection add([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// A lone string array, with the other two arguments omitted, selects the one-argument
			// inner add.
			if((o1 is string[]) && (o2 is Missing) && (o3 is Missing)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.add((string[])o1);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			// A string followed by a one-dimensional int array selects the two-argument overload
			// that takes a single string.
			if((o1 is string) && (o2 is int[]) && (o3 is Missing)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.add((string)o1,(int[])o2);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			// A string array with a two-dimensional int array is handled by passing the
			// rectangular array through ConvertUtils.a2ja and giving the result to the inner add.
			// The same conversion appears in remove and set.
			if((o1 is string[]) && (o2 is int[,]) && (o3 is Missing)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.add((string[])o1,ConvertUtils.a2ja((Int32[,])o2));
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			if(((o1 is string) && (o2 is int) || ((o2 is short) && (o3 is int[])))) 
			{ 
				VelteLix.GeomObjectSelection temp = r.add((string)o1,Convert.ToInt32(o2),(int[])o3);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			// Arguments that no branch accepts end here. For example, a single int array with the
			// rest omitted fails every test.
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.add");
		}

		/// <summary>
		/// The argument is marked optional but must be a string or a string array. Calling all()
		/// with no argument passes Missing, which is neither, so it throws.
		/// </summary>
		public GeomObjectSelection all([Optional] object o1)
		{
			if((o1 is string)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.all((string)o1);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			if((o1 is string[])) 
			{ 
				VelteLix.GeomObjectSelection temp = r.all((string[])o1);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.all");
		}

		/// <summary>
		/// The argument rules are the same as for all: a string or a string array is accepted, and
		/// an omitted argument throws.
		/// </summary>
		public GeomObjectSelection clear([Optional] object o1)
		{
			if((o1 is string)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.clear((string)o1);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			if((o1 is string[])) 
			{ 
				VelteLix.GeomObjectSelection temp = r.clear((string[])o1);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.clear");
		}

		/// <summary>
		/// The int array from the inner entities call is returned as is.
		/// </summary>
		public int[] entities([Optional] object o1, [Optional] object o2)
		{
			if(((o1 is string) && (o2 is int) || (o2 is short))) 
			{ 
				return  r.entities((string)o1,Convert.ToInt32(o2));
			}
			if((o1 is int) || ((o1 is short) && (o2 is Missing))) 
			{ 
				return  r.entities(Convert.ToInt32(o1));
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.entities");
		}

		/// <summary>
		/// An omitted argument selects the no-argument inner init. An int or a short selects the
		/// one-argument form after widening with Convert.ToInt32, so a short 3 is passed as int 3.
		/// </summary>
		public GeomObjectSelection init([Optional] object o1)
		{
			if((o1 is Missing)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.init();
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			if(((o1 is int) || (o1 is short))) 
			{ 
				VelteLix.GeomObjectSelection temp = r.init(Convert.ToInt32(o1));
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.init");
		}

		/// <summary>
		/// The get_ prefix separates this read from named(string) below, which returns the
		/// resulting selection wrapped.
		/// </summary>
		public string get_named()
		{
			return  r.named();
		}

		public GeomObjectSelection named(string selTag)
		{
			VelteLix.GeomObjectSelection temp = r.named(selTag);
			GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
			return t;
		}

		public string[] objects()
		{
			return  r.objects();
		}

		/// <summary>
		/// The branch order and argument shapes mirror add, and each branch maps to the matching
		/// inner remove overload.
		/// </summary>
		public GeomObjectSelection remove([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if((o1 is string[]) && (o2 is Missing) && (o3 is Missing)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.remove((string[])o1);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			if((o1 is string) && (o2 is int[]) && (o3 is Missing)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.remove((string)o1,(int[])o2);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			if((o1 is string[]) && (o2 is int[,]) && (o3 is Missing)) 
			{ 
				VelteLix.GeomObjectSelection temp = r.remove((string[])o1,ConvertUtils.a2ja((Int32[,])o2));
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			if(((o1 is string) && (o2 is int) || ((o2 is short) && (o3 is int[])))) 
			{ 
				VelteLix.GeomObjectSelection temp = r.remove((string)o1,Convert.ToInt32(o2),(int[])o3);
				GeomObjectSelection t = new GeomObjectSelectionImpl(temp);
				return t;
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.remove");
		}

		/// <summary>
		/// set has one branch that add and remove lack: a string with a single int or short and the
		/// third argument omitted. For example, set("geom1", (short)2) fails the first test,
		/// matches this one, and calls the two-argument inner set with int 2.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if((o1 is string[]) && (o2 is Missing) && (o3 is Missing)) 
			{ 
				r.set((string[])o1);
				return;
			}
			if((o1 is string) && ((o2 is int) || (o2 is short)) && (o3 is Missing)) 
			{ 
				r.set((string)o1,Convert.ToInt32(o2));
				return;
			}
			if((o1 is string) && (o2 is int[]) && (o3 is Missing)) 
			{ 
				r.set((string)o1,(int[])o2);
				return;
			}
			// The rectangular array is converted with ConvertUtils.a2ja here, in the same way as
			// in add and remove.
			if((o1 is string[]) && (o2 is int[,]) && (o3 is Missing)) 
			{ 
				r.set((string[])o1,ConvertUtils.a2ja((Int32[,])o2));
				return;
			}
			if(((o1 is string) && (o2 is int) || ((o2 is short) && (o3 is int[])))) 
			{ 
				r.set((string)o1,Convert.ToInt32(o2),(int[])o3);
				return;
			}
			// No value is returned, so failure shows only as this exception.
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.set");
		}

		public int[] dimension()
		{
			return  r.dimension();
		}

		public string geom()
		{
			return  r.geom();
		}

		/// <summary>
		/// dim is forwarded as given, and this wrapper makes no range check on it.
		/// </summary>
		public int[] interiorEntities(int dim)
		{
			return  r.interiorEntities(dim);
		}

		public bool isGeom()
		{
			return  r.isGeom();
		}

		public bool isGlobal()
		{
			return  r.isGlobal();
		}

		public bool isInheriting()
		{
			return  r.isInheriting();
		}
		/// <summary>
		/// The members from here on match the entity members of GroupListImpl. A read carries a
		/// get_ prefix, and the one-argument form returns the inner result wrapped as a
		/// ModelEntity.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity temp = r.active(flag);
			ModelEntity t = new ModelEntityImpl(temp);
			return t;
		}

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
		/// <summary>
		/// An omitted argument calls the no-argument docMarker, and a string calls the one-argument
		/// form. Null or any other type throws.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if((o1 is Missing)) 
			{ 
				return  r.docMarker();
			}
			if((o1 is string)) 
			{ 
				return  r.docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.docMarker");
		}
		/// <summary>
		/// Dispatches exactly like docMarker.
		/// </summary>
		public string help([Optional] object o1)
		{
			if((o1 is Missing)) 
			{ 
				return  r.help();
			}
			if((o1 is string)) 
			{ 
				return  r.help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: HideDraw.help");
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
		/// Equality and hashing defer to the wrapped object, so two wrappers around equal inner
		/// objects compare equal. Any other type, or null, gives false.
		/// </summary>
		public override bool Equals(Object obj)
		{
			HideDrawImpl o = obj as HideDrawImpl;
			if(o == null)
				return false;
			return r.Equals(o.r);
		}

		/// <summary>
		/// The container comes back as a PrimitiveModelEntityImpl wrapper around the inner result.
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
	} // class HideDrawImpl
} // package FenteVo
