/*
 * Exposes a VelteLix.Weak object to COM clients by forwarding each member to the wrapped instance
 * r. Any VelteLix object that comes back is wrapped in the matching FenteVo wrapper: WeakImpl,
 * ModelEntityImpl, XDLocalSelectionImpl or PrimitiveModelEntityImpl. Property-like pairs are split
 * into a get_ method that reads the value and a same-named method that takes a value and returns a
 * freshly built wrapper. Overloads that COM cannot express are folded into one method with
 * optional Object parameters, and their runtime types choose which VelteLix overload runs.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{

	/// <summary>
	/// ClassInterfaceType.None keeps COM from generating a class interface, so clients reach this
	/// object only through the Weak interface it implements.
	/// </summary>
	[ComVisibleAttribute(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class WeakImpl : Weak
	{
		/// <summary>
		/// Assigned only by the constructor; every call, as well as equality, hashing and text,
		/// goes through this object.
		/// </summary>
		private VelteLix.Weak r;
		
		/// <summary>
		/// Internal, so COM clients cannot construct one; instances are produced by other wrappers
		/// such as WeakListImpl.
		/// </summary>
		internal WeakImpl(VelteLix.Weak r) : base()
		{
			this.r = r;
		}
		public string get_condition()
		{
			return r.condition();
		}			
		/// <summary>
		/// Each call wraps r's result in a new WeakImpl, so callers should compare results with
		/// Equals rather than by reference.
		/// </summary>
		public Weak condition(string condition)
		{
			VelteLix.Weak o1 = r.condition(condition);
			Weak o2 = new WeakImpl(o1);
			return o2;
		}
		public string[] get_intRule()
		{
			return r.intRule();
		}			
		/// <summary>
		/// Omitted COM optional arguments arrive as System.Reflection.Missing, so the branches test
		/// runtime types in order: a lone string, then a lone string array, then an integer with a
		/// string. For example, intRule((short)2, "x") fails the first two tests, is widened to 2
		/// by Convert.ToInt32 and calls r.intRule(2, "x"); any other mix, such as a double first
		/// argument, throws ArgumentException.
		/// </summary>
		public Weak intRule([Optional] Object o1, [Optional] Object o2)
		{
			if (o1 is System.String && o2 is System.Reflection.Missing)
			{
				VelteLix.Weak o3 = r.intRule((System.String) o1);
				Weak o4 = new WeakImpl(o3);
				return o4;
			}
			if (o1 is String[] && o2 is System.Reflection.Missing)
			{
				VelteLix.Weak o5 = r.intRule((System.String[]) o1);
				Weak o6 = new WeakImpl(o5);
				return o6;
			}
			// An Int32 first argument enters this branch with no test on o2, while an Int16 one
			// enters only when o2 is a string.
			if ((o1 is System.Int32 || (o1 is System.Int16 && o2 is System.String)))
			{
				VelteLix.Weak o7 = r.intRule(System.Convert.ToInt32(o1), (System.String) o2);
				Weak o8 = new WeakImpl(o7);
				return o8;
			}
			throw new System.ArgumentException("Invalid argument type for function: Weak.intRule");
		
		}			
		public XDLocalSelection selection()
		{
			VelteLix.XDLocalSelection o1 = r.selection();
			XDLocalSelection o2 = new XDLocalSelectionImpl(o1);
			return o2;
		}
		public string[] get_weak()
		{
			return r.weak();
		}			
		/// <summary>
		/// Uses the same three-way type dispatch as intRule, forwarding to r.weak instead.
		/// </summary>
		public Weak weak([Optional] Object o1, [Optional] Object o2)
		{
			if (o1 is System.String && o2 is System.Reflection.Missing)
			{
				VelteLix.Weak o3 = r.weak((System.String) o1);
				Weak o4 = new WeakImpl(o3);
				return o4;
			}
			if (o1 is String[] && o2 is System.Reflection.Missing)
			{
				VelteLix.Weak o5 = r.weak((System.String[]) o1);
				Weak o6 = new WeakImpl(o5);
				return o6;
			}
			if ((o1 is System.Int32 || (o1 is System.Int16 && o2 is System.String)))
			{
				VelteLix.Weak o7 = r.weak(System.Convert.ToInt32(o1), (System.String) o2);
				Weak o8 = new WeakImpl(o7);
				return o8;
			}
			throw new System.ArgumentException("Invalid argument type for function: Weak.weak");
		
		}			
		public string[] get_xdIntRule()
		{
			return r.xdIntRule();
		}			
		/// <summary>
		/// Uses the same three-way type dispatch as intRule, forwarding to r.xdIntRule.
		/// </summary>
		public Weak xdIntRule([Optional] Object o1, [Optional] Object o2)
		{
			if (o1 is System.String && o2 is System.Reflection.Missing)
			{
				VelteLix.Weak o3 = r.xdIntRule((System.String) o1);
				Weak o4 = new WeakImpl(o3);
				return o4;
			}
			if (o1 is String[] && o2 is System.Reflection.Missing)
			{
				VelteLix.Weak o5 = r.xdIntRule((System.String[]) o1);
				Weak o6 = new WeakImpl(o5);
				return o6;
			}
			if ((o1 is System.Int32 || (o1 is System.Int16 && o2 is System.String)))
			{
				VelteLix.Weak o7 = r.xdIntRule(System.Convert.ToInt32(o1), (System.String) o2);
				Weak o8 = new WeakImpl(o7);
				return o8;
			}
			throw new System.ArgumentException("Invalid argument type for function: Weak.xdIntRule");
		
		}			
		/// <summary>
		/// Returns a ModelEntity wrapper rather than a Weak, because r.active yields a
		/// VelteLix.ModelEntity.
		/// </summary>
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
		/// A Missing argument selects the parameterless overload and a string selects the
		/// one-argument overload; null passes neither type test and so throws ArgumentException.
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
			throw new System.ArgumentException("Invalid argument type for function: Weak.docMarker");
		
		}
		/// <summary>
		/// Dispatches like docMarker: an omitted argument calls r.help(), a string calls
		/// r.help(string), and null or any other type throws.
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
			throw new System.ArgumentException("Invalid argument type for function: Weak.help");
		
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
		/// Delegates to r so that hash codes stay consistent with Equals, which also compares the
		/// wrapped objects.
		/// </summary>
		public  override int GetHashCode()
		{
			return  r.GetHashCode();
		}

		/// <summary>
		/// Two wrappers are equal when their wrapped VelteLix objects are equal, even though each
		/// call above builds a new wrapper; null or an object of any other type gives false.
		/// </summary>
		public  override bool Equals(System.Object obj)
		{
			WeakImpl a= obj as WeakImpl;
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
		/// Wraps the container in a PrimitiveModelEntityImpl so COM clients never receive a raw
		/// VelteLix object.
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
