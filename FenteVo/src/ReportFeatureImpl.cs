/*
 * Exposes a wrapped report feature object to COM clients by forwarding each call to the object
 * held in the field r. Any API object that comes back is wrapped in a new Impl instance
 * (ReportFeatureImpl, ReportFeatureListImpl, PropFeatureImpl, ModelEntityImpl and others) before
 * it is returned. Methods taking [Optional] object parameters choose one overload of the wrapped
 * object from the runtime types of their arguments. Two-dimensional arrays are converted through
 * ConvertUtils on the way in and on the way out. Equality, hashing and ToString go to the wrapped
 * object, so wrappers stand in for it.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper that forwards every call to the wrapped VelteLix.ReportFeature and
	/// wraps returned API objects in the matching Impl class, so COM clients only ever see the
	/// interop interfaces.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ReportFeatureImpl : ReportFeature
	{
		/// <summary>
		/// The single wrapped object. The constructor assigns it and nothing reassigns it
		/// afterwards. Every member, including Equals, GetHashCode and ToString, reads it.
		/// </summary>
		private VelteLix.ReportFeature r;

		/// <summary>
		/// Internal, so only this assembly creates wrappers. There is no null check: a null
		/// argument is stored, and the first forwarded call then throws NullReferenceException.
		/// </summary>
		internal ReportFeatureImpl(VelteLix.ReportFeature r)
		{
			this.r = r;
		}

		/// <summary>
		/// Each call builds a fresh wrapper, so two calls never return the same reference even when
		/// they wrap the same underlying object.
		/// </summary>
		public ReportFeature create(string tag, string type)
		{
			VelteLix.ReportFeature @object = r.create(tag, type);
			ReportFeature res = new ReportFeatureImpl(@object);
			return res;
		}

		/// <summary>
		/// The list comes back as a ReportFeatureListImpl. Its own create, get and copy methods
		/// produce the next layer of wrappers.
		/// </summary>
		public ReportFeatureList feature()
		{
			VelteLix.ReportFeatureList @object = r.feature();
			ReportFeatureList res = new ReportFeatureListImpl(@object);
			return res;
		}

		/// <summary>
		/// Forwards to the one-argument feature overload. The get_ name is what separates it from
		/// the parameterless feature() above.
		/// </summary>
		public ReportFeature get_feature(string tag)
		{
			VelteLix.ReportFeature @object = r.feature(tag);
			ReportFeature res = new ReportFeatureImpl(@object);
			return res;
		}

		public void run()
		{
			r.run();
		}

		public string[] getAllowedPropertyValues(string name)
		{
			return r.getAllowedPropertyValues(name);
		}

		public bool getBoolean(string name)
		{
			// These property getters cast to VelteLix.PropFeature; if the wrapped object is not
			// one, the cast throws InvalidCastException before the call is made.
			return ((VelteLix.PropFeature)r).getBoolean(name);
		}

		public bool[] getBooleanArray(string name)
		{
			return ((VelteLix.PropFeature)r).getBooleanArray(name);
		}

		/// <summary>
		/// The wrapped matrix result goes through ConvertUtils.ja2a to produce the rectangular
		/// bool[,] the signature returns. getDoubleMatrix, getIntMatrix and getStringMatrix follow
		/// the same path.
		/// </summary>
		public bool[,] getBooleanMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
		}

		public double getDouble(string name)
		{
			return ((VelteLix.PropFeature)r).getDouble(name);
		}

		public double[] getDoubleArray(string name)
		{
			return ((VelteLix.PropFeature)r).getDoubleArray(name);
		}

		public double[,] getDoubleMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
		}

		/// <summary>
		/// getEntryKeyIndex and getEntryKeys call r directly, without the PropFeature cast that the
		/// typed getters use.
		/// </summary>
		public int getEntryKeyIndex(string name, string key)
		{
			return r.getEntryKeyIndex(name, key);
		}

		public string[] getEntryKeys(string name)
		{
			return r.getEntryKeys(name);
		}

		public int getInt(string name)
		{
			return ((VelteLix.PropFeature)r).getInt(name);
		}

		public int[] getIntArray(string name)
		{
			return ((VelteLix.PropFeature)r).getIntArray(name);
		}

		public int[,] getIntMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
		}

		/// <summary>
		/// The overload is picked from the runtime types of o1, o2 and o3. The checks run top to
		/// bottom, and the first match is forwarded.
		/// </summary>
		public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// When a COM client leaves an [Optional] object parameter out, it arrives as
			// System.Reflection.Missing. Checking for Missing is how the one-argument form is told
			// apart from the longer ones.
			if ((o1 is string) && (o2 is System.Reflection.Missing) && (o3 is System.Reflection.Missing))
			{
				return r.getString((string)o1);
			}
			else if ((o1 is string) && (o2 is string) && (o3 is System.Reflection.Missing))
			{
				return r.getString((string)o1, (string)o2);
			}
			else if ((o1 is string) && ((o2 is int) || (o2 is short)) && (o3 is System.Reflection.Missing))
			{
				return r.getString((string)o1, Convert.ToInt32(o2));
			}
			else if ((o1 is string) && ((o2 is int) || (o2 is short)) && ((o3 is int) || (o3 is short)))
			{
				return r.getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
			}
			// Every other combination throws ArgumentException. That includes a null or non-string
			// o1, and ("x", Missing, 5), because no branch lets o2 be missing while o3 is present.
			throw new System.ArgumentException("Invalid argument type for function: ReportFeature.getString");
		}

		public string[] getStringArray(string name)
		{
			return r.getStringArray(name);
		}

		public string[,] getStringMatrix(string name)
		{
			// Unlike getStringArray above, this casts to VelteLix.PropFeature before calling, and
			// then converts with ConvertUtils.ja2a.
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
		}

		public string getType()
		{
			return r.getType();
		}

		public string getValueType(string name)
		{
			return r.getValueType(name);
		}

		public bool hasProperty(string name)
		{
			return r.hasProperty(name);
		}

		public bool hasSelection()
		{
			return r.hasSelection();
		}

		/// <summary>
		/// The result is wrapped as a PropFeatureImpl, not a ReportFeatureImpl, so the client only
		/// gets the PropFeature interface back. remove below behaves the same way.
		/// </summary>
		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
		{
			VelteLix.PropFeature @object = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
			PropFeature res = new PropFeatureImpl(@object);
			return res;
		}

		public string[] properties()
		{
			return r.properties();
		}

		public PropFeature remove(string name, int index)
		{
			VelteLix.PropFeature @object = ((VelteLix.PropFeature)r).remove(name, index);
			PropFeature res = new PropFeatureImpl(@object);
			return res;
		}

		public LocalSelection selection()
		{
			// Unlike get_selection below, this call casts to VelteLix.SelectionEntity.
			VelteLix.LocalSelection @object = ((VelteLix.SelectionEntity)r).selection();
			LocalSelection res = new LocalSelectionImpl(@object);
			return res;
		}

		/// <summary>
		/// Casts to VelteLix.PropFeature and calls the one-argument selection overload. The result
		/// is wrapped in AbstractSelectionImpl.
		/// </summary>
		public AbstractSelection get_selection(string name)
		{
			VelteLix.AbstractSelection @object = ((VelteLix.PropFeature)r).selection(name);
			AbstractSelection res = new AbstractSelectionImpl(@object);
			return res;
		}

		/// <summary>
		/// The overload is chosen by the runtime type of o2, and o1 must be a string. Rectangular
		/// arrays go through ConvertUtils.a2ja before forwarding. For example, ("n", new
		/// double[2,3]) reaches the double[,] branch. A boxed int never matches the double branch,
		/// because is double is false for it, so 5 lands in the int branch. An omitted o2 (Missing)
		/// or a null o2 throws.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2)
		{
			if ((o1 is string) && (o2 is string))
			{
				r.set((string)o1, (string)o2);
			}
			else if ((o1 is string) && (o2 is string[]))
			{
				r.set((string)o1, (string[])o2);
			}
			else if ((o1 is string) && (o2 is string[,]))
			{
				r.set((string)o1, ConvertUtils.a2ja((string[,])o2));
			}
			else if ((o1 is string) && (o2 is bool))
			{
				r.set((string)o1, (bool)o2);
			}
			else if ((o1 is string) && (o2 is bool[]))
			{
				r.set((string)o1, (bool[])o2);
			}
			else if ((o1 is string) && (o2 is bool[,]))
			{
				r.set((string)o1, ConvertUtils.a2ja((bool[,])o2));
			}
			else if ((o1 is string) && (o2 is double))
			{
				r.set((string)o1, (double)o2);
			}
			else if ((o1 is string) && (o2 is double[]))
			{
				r.set((string)o1, (double[])o2);
			}
			else if ((o1 is string) && (o2 is double[,]))
			{
				r.set((string)o1, ConvertUtils.a2ja((double[,])o2));
			}
			else if ((o1 is string) && ((o2 is int) || (o2 is short)))
			{
				r.set((string)o1, Convert.ToInt32(o2));
			}
			else if ((o1 is string) && (o2 is int[]))
			{
				r.set((string)o1, (int[])o2);
			}
			else if ((o1 is string) && (o2 is int[,]))
			{
				r.set((string)o1, ConvertUtils.a2ja((int[,])o2));
			}
			else
			{
				throw new System.ArgumentException("Invalid argument type for function: ReportFeature.set");
			}
		}

		/// <summary>
		/// The type of o3 picks the setEntry overload (string, bool, double, or int/short), and o1
		/// and o2 must both be strings. The returned object is wrapped as a PropFeatureImpl.
		/// </summary>
		public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if ((o1 is string) && (o2 is string) && (o3 is string))
			{
				VelteLix.PropFeature @object = r.setEntry((string)o1, (string)o2, (string)o3);
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is string) && (o3 is bool))
			{
				VelteLix.PropFeature @object = r.setEntry((string)o1, (string)o2, (bool)o3);
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is string) && (o3 is double))
			{
				VelteLix.PropFeature @object = r.setEntry((string)o1, (string)o2, (double)o3);
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is string) && ((o3 is int) || (o3 is short)))
			{
				VelteLix.PropFeature @object = r.setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			throw new System.ArgumentException("Invalid argument type for function: ReportFeature.setEntry");
		}

		/// <summary>
		/// A missing o4 selects the three-argument forms, where o3 is the index. An int or short o4
		/// selects the four-argument forms, which exist only for string, bool, double and int
		/// values. For example, ("n", 1.5, 2, 3) calls setIndex("n", 1.5, 2, 3), while ("n", new
		/// int[1], 2, 3) matches no branch and throws.
		/// </summary>
		public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			if ((o1 is string) && (o2 is string) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is string[]) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is bool) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is bool[]) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is double) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is double[]) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && ((o2 is int) || (o2 is short)) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is int[]) && ((o3 is int) || (o3 is short)) && (o4 is System.Reflection.Missing))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is string) && ((o3 is int) || (o3 is short)) && ((o4 is int) || (o4 is short)))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is bool) && ((o3 is int) || (o3 is short)) && ((o4 is int) || (o4 is short)))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && (o2 is double) && ((o3 is int) || (o3 is short)) && ((o4 is int) || (o4 is short)))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			else if ((o1 is string) && ((o2 is int) || (o2 is short)) && ((o3 is int) || (o3 is short)) && ((o4 is int) || (o4 is short)))
			{
				VelteLix.PropFeature @object = r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature res = new PropFeatureImpl(@object);
				return res;
			}
			throw new System.ArgumentException("Invalid argument type for function: ReportFeature.setIndex");
		}

		/// <summary>
		/// Setter-style members such as active, author, comments, label, model, name, resetAuthor,
		/// tag and version return a ModelEntityImpl. Calls chained on that result no longer see
		/// ReportFeature members. Their get_ counterparts return the plain string.
		/// </summary>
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
		/// An omitted argument selects the parameterless overload and a string selects the
		/// one-argument overload. Any other type, including null, throws. help follows the same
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
			throw new System.ArgumentException("Invalid argument type for function: ReportFeature.docMarker");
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
			throw new System.ArgumentException("Invalid argument type for function: ReportFeature.help");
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

		/// <summary>
		/// Delegating to r keeps the hash consistent with Equals below. Two wrappers around equal
		/// objects hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Wrappers are compared through their wrapped objects. Because every call creates a new
		/// wrapper, clients must use Equals rather than reference identity. Any object that is not
		/// a ReportFeatureImpl, such as a ReportFeatureListImpl, gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			ReportFeatureImpl that = obj as ReportFeatureImpl;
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
		/// The container is wrapped as a PrimitiveModelEntityImpl, whatever its concrete type.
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
	}
}
