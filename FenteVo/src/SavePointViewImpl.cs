/*
 * Exposes a saved-point view to COM clients by wrapping a VelteLix.SavePointView held in r and
 * forwarding each public call to it. Each member casts r to the VelteLix interface that declares
 * the operation (View, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity or
 * ViewBase), calls it, and wraps any returned VelteLix object in a fresh FenteVo *Impl wrapper, so
 * returned objects are new on every call. Backend overloads are folded into single methods taking
 * [Optional] object arguments and dispatched on their runtime types, with omitted arguments
 * arriving as Missing. Jagged matrices from the backend become rectangular arrays through
 * ConvertUtils, and the reverse happens on the way in.
 */
namespace FenteVo
{
	using System;
	using System.Runtime.InteropServices;
	using System.Reflection;

	[ComVisible(true)]
	[ClassInterfaceAttribute(ClassInterfaceType.None)]
	public class SavePointViewImpl : SavePointView
	{
		/// <summary>
		/// Backend object every member forwards to; it is set once by the constructor and never
		/// reassigned, so Equals and GetHashCode keep answering for the same backend object.
		/// </summary>
		private VelteLix.SavePointView r;

		/// <summary>
		/// Internal, so only code in this assembly creates wrappers; r is stored as given without
		/// checks, so a null here shows up only when a member dereferences it.
		/// </summary>
		internal SavePointViewImpl(VelteLix.SavePointView r)
		{
			this.r = r;
		}

		/// <summary>
		/// Treats both 32-bit and 16-bit integers as int arguments, so a COM caller passing a short
		/// still reaches an int overload once Convert.ToInt32 widens it; long, byte and double
		/// values return false, so a double such as 3.0 never counts as an int.
		/// </summary>
		private static bool IsInt(object o)
		{
			return o is int || o is short;
		}

		/// <summary>
		/// View members read through VelteLix.View; geom() builds a new GeomSequenceImpl on every
		/// call, so two calls give distinct wrapper objects.
		/// </summary>
		public GeomSequence geom()
		{
			return new GeomSequenceImpl(((VelteLix.View)r).geom());
		}

		public int getSDim()
		{
			return ((VelteLix.View)r).getSDim();
		}

		public bool isCurrent()
		{
			return ((VelteLix.View)r).isCurrent();
		}

		/// <summary>
		/// Scalar and one-dimensional getters pass the backend's values straight through; only the
		/// matrix getters convert their results.
		/// </summary>
		public string[] getAllowedPropertyValues(string name)
		{
			return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
		}

		public bool getBoolean(string name)
		{
			return ((VelteLix.PropFeature)r).getBoolean(name);
		}

		public bool[] getBooleanArray(string name)
		{
			return ((VelteLix.PropFeature)r).getBooleanArray(name);
		}

		/// <summary>
		/// The backend returns a jagged array and ConvertUtils.ja2a turns it into a rectangular
		/// bool[,] for COM callers; the double, int and string matrix getters below use the same
		/// conversion.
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

		public int getEntryKeyIndex(string name, string key)
		{
			return ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
		}

		public string[] getEntryKeys(string name)
		{
			return ((VelteLix.PropFeature)r).getEntryKeys(name);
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
		/// Chooses the backend overload by argument shape: (string), (string, string), (string,
		/// int) or (string, int, int), where each int may also be a short. A Missing second
		/// argument followed by a present third one, or any null argument, matches no branch and
		/// throws ArgumentException. Example: getString("p", (short)2) passes IsInt and calls
		/// feature.getString("p", 2).
		/// </summary>
		public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			VelteLix.PropFeature feature = (VelteLix.PropFeature)r;
			if (o1 is string && o2 is Missing && o3 is Missing)
			{
				return feature.getString((string)o1);
			}
			if (o1 is string && o2 is string && o3 is Missing)
			{
				return feature.getString((string)o1, (string)o2);
			}
			if (o1 is string && IsInt(o2) && o3 is Missing)
			{
				return feature.getString((string)o1, Convert.ToInt32(o2));
			}
			if (o1 is string && IsInt(o2) && IsInt(o3))
			{
				return feature.getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
			}
			throw new ArgumentException("Invalid argument type for function: SavePointView.getString");
		}

		public string[] getStringArray(string name)
		{
			return ((VelteLix.PropFeature)r).getStringArray(name);
		}

		public string[,] getStringMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
		}

		public string getType()
		{
			return ((VelteLix.PropFeature)r).getType();
		}

		public string getValueType(string name)
		{
			return ((VelteLix.PropFeature)r).getValueType(name);
		}

		public bool hasProperty(string name)
		{
			return ((VelteLix.PropFeature)r).hasProperty(name);
		}

		public bool hasSelection()
		{
			return ((VelteLix.PropFeature)r).hasSelection();
		}

		/// <summary>
		/// Returns the backend result wrapped as a PropFeatureImpl rather than a SavePointViewImpl,
		/// so chained calls on it see only PropFeature members; remove, setEntry and setIndex
		/// behave the same way.
		/// </summary>
		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
		{
			return new PropFeatureImpl(((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition));
		}

		public string[] properties()
		{
			return ((VelteLix.PropFeature)r).properties();
		}

		public PropFeature @remove(string name, int index)
		{
			return new PropFeatureImpl(((VelteLix.PropFeature)r).@remove(name, index));
		}

		/// <summary>
		/// selection() goes through SelectionEntity and yields a LocalSelection, while
		/// get_selection(name) goes through PropFeature and yields an AbstractSelection for the
		/// given name.
		/// </summary>
		public LocalSelection selection()
		{
			return new LocalSelectionImpl(((VelteLix.SelectionEntity)r).selection());
		}

		public AbstractSelection get_selection(string name)
		{
			return new AbstractSelectionImpl(((VelteLix.PropFeature)r).selection(name));
		}

		/// <summary>
		/// Picks the backend set overload from the runtime type of o2, with o1 required to be a
		/// string: string, bool, double or int/short scalars, their one-dimensional arrays, and
		/// rectangular matrices, which ConvertUtils.a2ja converts to jagged form first. A boxed
		/// double such as 2.0 reaches the double overload and never the int one, because IsInt
		/// rejects doubles. Other element types such as float, long or object[], a null value, or
		/// an omitted o2 throw ArgumentException.
		/// </summary>
		public void @set([Optional] object o1, [Optional] object o2)
		{
			VelteLix.PropFeature feature = (VelteLix.PropFeature)r;
			if (o1 is string && o2 is string)
			{
				feature.@set((string)o1, (string)o2);
				return;
			}
			if (o1 is string && o2 is string[])
			{
				feature.@set((string)o1, (string[])o2);
				return;
			}
			if (o1 is string && o2 is string[,])
			{
				feature.@set((string)o1, ConvertUtils.a2ja((string[,])o2));
				return;
			}
			if (o1 is string && o2 is bool)
			{
				feature.@set((string)o1, (bool)o2);
				return;
			}
			if (o1 is string && o2 is bool[])
			{
				feature.@set((string)o1, (bool[])o2);
				return;
			}
			if (o1 is string && o2 is bool[,])
			{
				feature.@set((string)o1, ConvertUtils.a2ja((bool[,])o2));
				return;
			}
			if (o1 is string && o2 is double)
			{
				feature.@set((string)o1, (double)o2);
				return;
			}
			if (o1 is string && o2 is double[])
			{
				feature.@set((string)o1, (double[])o2);
				return;
			}
			if (o1 is string && o2 is double[,])
			{
				feature.@set((string)o1, ConvertUtils.a2ja((double[,])o2));
				return;
			}
			if (o1 is string && IsInt(o2))
			{
				feature.@set((string)o1, Convert.ToInt32(o2));
				return;
			}
			if (o1 is string && o2 is int[])
			{
				feature.@set((string)o1, (int[])o2);
				return;
			}
			if (o1 is string && o2 is int[,])
			{
				feature.@set((string)o1, ConvertUtils.a2ja((int[,])o2));
				return;
			}
			throw new ArgumentException("Invalid argument type for function: SavePointView.set");
		}

		/// <summary>
		/// Requires two strings followed by a string, bool, double or int/short value; there are no
		/// array forms, and a missing or null third argument throws ArgumentException.
		/// </summary>
		public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			VelteLix.PropFeature feature = (VelteLix.PropFeature)r;
			if (o1 is string && o2 is string && o3 is string)
			{
				return new PropFeatureImpl(feature.setEntry((string)o1, (string)o2, (string)o3));
			}
			if (o1 is string && o2 is string && o3 is bool)
			{
				return new PropFeatureImpl(feature.setEntry((string)o1, (string)o2, (bool)o3));
			}
			if (o1 is string && o2 is string && o3 is double)
			{
				return new PropFeatureImpl(feature.setEntry((string)o1, (string)o2, (double)o3));
			}
			if (o1 is string && o2 is string && IsInt(o3))
			{
				return new PropFeatureImpl(feature.setEntry((string)o1, (string)o2, Convert.ToInt32(o3)));
			}
			throw new ArgumentException("Invalid argument type for function: SavePointView.setEntry");
		}

		/// <summary>
		/// Three-argument forms need o4 to be Missing and accept a scalar or one-dimensional array
		/// of string, bool, double or int as o2, with o3 as the index. Four-argument forms accept
		/// only scalars and take two int/short indexes. Example: setIndex("p", new double[]{1, 2},
		/// 0) matches the double[] branch, while adding a fourth int with that array matches
		/// nothing and throws.
		/// </summary>
		public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			VelteLix.PropFeature feature = (VelteLix.PropFeature)r;
			if (o1 is string && o2 is string && IsInt(o3) && o4 is Missing)
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (string)o2, Convert.ToInt32(o3)));
			}
			if (o1 is string && o2 is string[] && IsInt(o3) && o4 is Missing)
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (string[])o2, Convert.ToInt32(o3)));
			}
			if (o1 is string && o2 is bool && IsInt(o3) && o4 is Missing)
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3)));
			}
			if (o1 is string && o2 is bool[] && IsInt(o3) && o4 is Missing)
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3)));
			}
			if (o1 is string && o2 is double && IsInt(o3) && o4 is Missing)
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (double)o2, Convert.ToInt32(o3)));
			}
			if (o1 is string && o2 is double[] && IsInt(o3) && o4 is Missing)
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (double[])o2, Convert.ToInt32(o3)));
			}
			if (o1 is string && IsInt(o2) && IsInt(o3) && o4 is Missing)
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3)));
			}
			if (o1 is string && o2 is int[] && IsInt(o3) && o4 is Missing)
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (int[])o2, Convert.ToInt32(o3)));
			}
			if (o1 is string && o2 is string && IsInt(o3) && IsInt(o4))
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4)));
			}
			if (o1 is string && o2 is bool && IsInt(o3) && IsInt(o4))
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4)));
			}
			if (o1 is string && o2 is double && IsInt(o3) && IsInt(o4))
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4)));
			}
			if (o1 is string && IsInt(o2) && IsInt(o3) && IsInt(o4))
			{
				return new PropFeatureImpl(feature.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4)));
			}
			throw new ArgumentException("Invalid argument type for function: SavePointView.setIndex");
		}

		public ModelEntity active(bool flag)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).active(flag));
		}

		/// <summary>
		/// Read forms that share a name with a setter (author, comments, label, model, name, tag,
		/// version) are exposed with a get_ prefix; the setters return the backend result as a new
		/// ModelEntityImpl rather than this wrapper.
		/// </summary>
		public string get_author()
		{
			return ((VelteLix.ModelEntity)r).author();
		}

		public ModelEntity author(string name)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).author(name));
		}

		public string get_comments()
		{
			return ((VelteLix.ModelEntity)r).comments();
		}

		public ModelEntity comments(string comment)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).comments(comment));
		}

		public string dateCreated()
		{
			return ((VelteLix.ModelEntity)r).dateCreated();
		}

		public string dateModified()
		{
			return ((VelteLix.ModelEntity)r).dateModified();
		}

		/// <summary>
		/// An omitted argument calls the parameterless backend form and a string calls the
		/// one-argument form; null or any other type throws ArgumentException, and help below
		/// follows the same rule.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			if (o1 is Missing)
			{
				return ((VelteLix.ModelEntity)r).docMarker();
			}
			if (o1 is string)
			{
				return ((VelteLix.ModelEntity)r).docMarker((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: SavePointView.docMarker");
		}

		public string help([Optional] object o1)
		{
			if (o1 is Missing)
			{
				return ((VelteLix.ModelEntity)r).help();
			}
			if (o1 is string)
			{
				return ((VelteLix.ModelEntity)r).help((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: SavePointView.help");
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
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).label(label));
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
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).model(modelTag));
		}

		public string get_name()
		{
			return ((VelteLix.ModelEntity)r).name();
		}

		public ModelEntity name(string arg0)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).name(arg0));
		}

		public ModelEntity resetAuthor(string name)
		{
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).resetAuthor(name));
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
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).tag(tag));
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
			return new ModelEntityImpl(((VelteLix.ModelEntity)r).version(version));
		}

		/// <summary>
		/// Text, hash and equality all come from the wrapped object, so two separate wrappers
		/// around the same backend view compare equal and hash alike.
		/// </summary>
		public override string ToString()
		{
			return ((object)r).ToString();
		}

		public override int GetHashCode()
		{
			return ((object)r).GetHashCode();
		}

		/// <summary>
		/// Only another SavePointViewImpl can be equal; a different wrapper type around the same
		/// backend object, such as the PropFeatureImpl returned by move, yields false.
		/// </summary>
		public override bool Equals(object obj)
		{
			SavePointViewImpl other = obj as SavePointViewImpl;
			if (other == null)
			{
				return false;
			}
			return ((object)r).Equals((object)other.r);
		}

		/// <summary>
		/// The container is always wrapped as the general PrimitiveModelEntityImpl, whatever kind
		/// of entity the backend returns.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			return new PrimitiveModelEntityImpl(((VelteLix.PrimitiveModelEntity)r).getContainer());
		}

		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}

		public ViewFeature axis()
		{
			return new ViewFeatureImpl(((VelteLix.ViewBase)r).axis());
		}

		public ViewFeature camera()
		{
			return new ViewFeatureImpl(((VelteLix.ViewBase)r).camera());
		}

		public HideGeomList hideEntities()
		{
			return new HideGeomListImpl(((VelteLix.ViewBase)r).hideEntities());
		}

		/// <summary>
		/// ViewBase members come in pairs: the plain form returns a list wrapper, while the get_
		/// form takes a tag and wraps the single item, e.g. get_light(tag) wraps light(tag) in a
		/// ViewFeatureImpl.
		/// </summary>
		public HideGeom get_hideEntities(string tag)
		{
			return new HideGeomImpl(((VelteLix.ViewBase)r).hideEntities(tag));
		}

		public HideMeshList hideMesh()
		{
			return new HideMeshListImpl(((VelteLix.ViewBase)r).hideMesh());
		}

		public HideMesh get_hideMesh(string tag)
		{
			return new HideMeshImpl(((VelteLix.ViewBase)r).hideMesh(tag));
		}

		public HideDrawList hideObjects()
		{
			return new HideDrawListImpl(((VelteLix.ViewBase)r).hideObjects());
		}

		public HideDraw get_hideObjects(string tag)
		{
			return new HideDrawImpl(((VelteLix.ViewBase)r).hideObjects(tag));
		}

		public ViewFeatureList light()
		{
			return new ViewFeatureListImpl(((VelteLix.ViewBase)r).light());
		}

		public ViewFeature get_light(string tag)
		{
			return new ViewFeatureImpl(((VelteLix.ViewBase)r).light(tag));
		}
	}
}
