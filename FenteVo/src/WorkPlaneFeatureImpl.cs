/*
 * Exposes a VelteLix.WorkPlaneFeature to COM and .NET callers through the FenteVo WorkPlaneFeature
 * interface by forwarding each member to one wrapped instance held in r. When the wrapped call
 * returns a VelteLix object, the result is wrapped in a new FenteVo *Impl object, so repeated
 * calls give distinct wrapper instances. Plain values and one-dimensional arrays pass straight
 * through, while two-dimensional arrays go through ConvertUtils in both directions. Members with
 * [Optional] object parameters choose a wrapped overload by testing runtime types, treat
 * System.Reflection.Missing as an omitted argument, and throw ArgumentException when no pattern
 * fits.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
	/// <summary>
	/// ClassInterfaceType.None means COM generates no class interface, so COM clients reach this
	/// object only through the interfaces it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class WorkPlaneFeatureImpl : WorkPlaneFeature
	{
		/// <summary>
		/// The wrapped instance, assigned only in the constructor, so every member acts on the same
		/// underlying feature; a null here shows up as a NullReferenceException on the first member
		/// call.
		/// </summary>
		private VelteLix.WorkPlaneFeature r;

		/// <summary>
		/// Internal, so only code in this assembly can wrap a VelteLix feature; callers outside
		/// receive instances from other wrappers' methods.
		/// </summary>
		internal WorkPlaneFeatureImpl(VelteLix.WorkPlaneFeature r)
		{
			this.r = r;
		}

		public GeomFeature create(string featureTag, string featureType)
		{
			VelteLix.GeomFeature t1 = r.create(featureTag, featureType);
			// The created feature is wrapped and handed back without being kept here, so this
			// object holds no list of what it created.
			GeomFeature t2 = new GeomFeatureImpl(t1);
			return t2;
		}

		public GeomObjectGroupSelection detail()
		{
			VelteLix.GeomObjectGroupSelection t1 = r.detail();
			GeomObjectGroupSelection t2 = new GeomObjectGroupSelectionImpl(t1);
			return t2;
		}

		public void edgeDelete(int edge)
		{
			r.edgeDelete(edge);
		}

		public int edgeNew()
		{
			return r.edgeNew();
		}

		public void endVertexDisconnect(int edge)
		{
			r.endVertexDisconnect(edge);
		}

		public GeomFeatureList feature()
		{
			VelteLix.GeomFeatureList t1 = r.feature();
			GeomFeatureList t2 = new GeomFeatureListImpl(t1);
			return t2;
		}

		/// <summary>
		/// Calls the wrapped one-argument feature(tag) overload, exposed under its own name beside
		/// the no-argument feature() list accessor.
		/// </summary>
		public GeomFeature get_feature(string tag)
		{
			VelteLix.GeomFeature t1 = r.feature(tag);
			GeomFeature t2 = new GeomFeatureImpl(t1);
			return t2;
		}

		public GeomFeature find()
		{
			VelteLix.GeomFeature t1 = r.find();
			GeomFeature t2 = new GeomFeatureImpl(t1);
			return t2;
		}

		public GeomSequence geom()
		{
			VelteLix.GeomSequence t1 = r.geom();
			GeomSequence t2 = new GeomSequenceImpl(t1);
			return t2;
		}

		public void importData()
		{
			r.importData();
		}

		public void importToTable()
		{
			r.importToTable();
		}

		public string[] objectNames()
		{
			return r.objectNames();
		}

		public string[] outputSelection()
		{
			return r.outputSelection();
		}

		public GeomProblemFeatureList problem()
		{
			VelteLix.GeomProblemFeatureList t1 = r.problem();
			GeomProblemFeatureList t2 = new GeomProblemFeatureListImpl(t1);
			return t2;
		}

		/// <summary>
		/// Same pairing as get_feature: problem() returns the list, and this returns the single
		/// problem feature for fTag.
		/// </summary>
		public GeomProblemFeature get_problem(string fTag)
		{
			VelteLix.GeomProblemFeature t1 = r.problem(fTag);
			GeomProblemFeature t2 = new GeomProblemFeatureImpl(t1);
			return t2;
		}

		public LocalSelection selection()
		{
			VelteLix.LocalSelection t1 = r.selection();
			LocalSelection t2 = new LocalSelectionImpl(t1);
			return t2;
		}

		/// <summary>
		/// Looks up a named object selection, while selection() returns the local selection as a
		/// different wrapper type.
		/// </summary>
		public GeomObjectSelection get_selection(string name)
		{
			VelteLix.GeomObjectSelection t1 = r.selection(name);
			GeomObjectSelection t2 = new GeomObjectSelectionImpl(t1);
			return t2;
		}

		public void startVertexDisconnect(int edge)
		{
			r.startVertexDisconnect(edge);
		}

		public void updateCadParamTable(bool addParameters, bool overwriteValues)
		{
			r.updateCadParamTable(addParameters, overwriteValues);
		}

		public void vertexDelete(int vertex)
		{
			r.vertexDelete(vertex);
		}

		public int vertexNew()
		{
			return r.vertexNew();
		}

		public void vertexSnap(int vertex)
		{
			r.vertexSnap(vertex);
		}

		public string[] errors()
		{
			return r.errors();
		}

		public bool hasError()
		{
			return r.hasError();
		}

		public bool hasProblem()
		{
			return r.hasProblem();
		}

		public bool hasWarning()
		{
			return r.hasWarning();
		}

		public bool isBuilt()
		{
			return r.isBuilt();
		}

		public string message()
		{
			return r.message();
		}

		public string[] problems()
		{
			return r.problems();
		}

		public string status()
		{
			return r.status();
		}

		public string[] warnings()
		{
			return r.warnings();
		}

		public string[] getAllowedPropertyValues(string name)
		{
			return r.getAllowedPropertyValues(name);
		}

		public bool getBoolean(string name)
		{
			return r.getBoolean(name);
		}

		public bool[] getBooleanArray(string name)
		{
			return r.getBooleanArray(name);
		}

		public bool[,] getBooleanMatrix(string name)
		{
			// The wrapped matrix is passed through ConvertUtils.ja2a so a rectangular bool[,] is
			// returned; the int, double and string matrix getters below follow the same path.
			return ConvertUtils.ja2a(r.getBooleanMatrix(name));
		}

		public double getDouble(string name)
		{
			return r.getDouble(name);
		}

		public double[] getDoubleArray(string name)
		{
			return r.getDoubleArray(name);
		}

		public double[,] getDoubleMatrix(string name)
		{
			return ConvertUtils.ja2a(r.getDoubleMatrix(name));
		}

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
			return r.getInt(name);
		}

		public int[] getIntArray(string name)
		{
			return r.getIntArray(name);
		}

		public int[,] getIntMatrix(string name)
		{
			return ConvertUtils.ja2a(r.getIntMatrix(name));
		}

		/// <summary>
		/// Matches argument shapes in this order: (string), (string, string), (string, index),
		/// (string, index, index), where an index may be a boxed int or short. A short is widened
		/// by Convert.ToInt32, so getString("n", (short)2) calls r.getString("n", 2). An omitted
		/// argument arrives as Missing, so a third argument after a string second argument, or a
		/// double index, throws ArgumentException.
		/// </summary>
		public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
			{
				return r.getString((string) o1);
			}
			else if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
			{
				return r.getString((string) o1, (string) o2);
			}
			else if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing)
			{
				return r.getString((string) o1, System.Convert.ToInt32(o2));
			}
			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
			{
				return r.getString((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
			}
			else
				throw new System.ArgumentException("Invalid argument type for function: WorkPlaneFeature.getString");
		}

		public string[] getStringArray(string name)
		{
			return r.getStringArray(name);
		}

		public string[,] getStringMatrix(string name)
		{
			return ConvertUtils.ja2a(r.getStringMatrix(name));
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

		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
		{
			VelteLix.PropFeature t1 = r.move(name, firstIndex, lastIndex, newPosition);
			PropFeature t2 = new PropFeatureImpl(t1);
			return t2;
		}

		public string[] properties()
		{
			return r.properties();
		}

		public PropFeature remove(string name, int index)
		{
			VelteLix.PropFeature t1 = r.remove(name, index);
			PropFeature t2 = new PropFeatureImpl(t1);
			return t2;
		}

		public void set([Optional] object o1, [Optional] object o2)
		{
			// Branches are tried in order, and each needs a name string plus one value type. A
			// null o2 matches none of them and throws. A boxed int does not match the double test,
			// so set("n", 3) goes to the int branch and set("n", 3.0) to the double branch. A
			// float or long matches nothing and throws.
			if (o1 is string && o2 is string)
			{
				r.set((string) o1, (string) o2);
			}
			else if (o1 is string && o2 is string[])
			{
				r.set((string) o1, (string[]) o2);
			}
			else if (o1 is string && o2 is string[,])
			{
				// Rectangular arrays are converted with ConvertUtils.a2ja before forwarding, the
				// reverse of the matrix getters.
				r.set((string) o1, ConvertUtils.a2ja((string[,]) o2));
			}
			else if (o1 is string && o2 is bool)
			{
				r.set((string) o1, (bool) o2);
			}
			else if (o1 is string && o2 is bool[])
			{
				r.set((string) o1, (bool[]) o2);
			}
			else if (o1 is string && o2 is bool[,])
			{
				r.set((string) o1, ConvertUtils.a2ja((bool[,]) o2));
			}
			else if (o1 is string && o2 is double)
			{
				r.set((string) o1, (double) o2);
			}
			else if (o1 is string && o2 is double[])
			{
				r.set((string) o1, (double[]) o2);
			}
			else if (o1 is string && o2 is double[,])
			{
				r.set((string) o1, ConvertUtils.a2ja((double[,]) o2));
			}
			else if (o1 is string && o2 is int || o2 is short)
			{
				// A short value is widened here so the wrapped int overload receives it.
				r.set((string) o1, System.Convert.ToInt32(o2));
			}
			else if (o1 is string && o2 is int[])
			{
				r.set((string) o1, (int[]) o2);
			}
			else if (o1 is string && o2 is int[,])
			{
				r.set((string) o1, ConvertUtils.a2ja((int[,]) o2));
			}
			else
				throw new System.ArgumentException("Invalid argument type for function: WorkPlaneFeature.set");
		}

		public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// All three arguments are required: an omitted o3 arrives as Missing, matches no
			// branch and throws. A new PropFeatureImpl is returned around the wrapped result.
			if (o1 is string && o2 is string && o3 is string)
			{
				VelteLix.PropFeature t1 = r.setEntry((string) o1, (string) o2, (string) o3);
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is string && o3 is bool)
			{
				VelteLix.PropFeature t1 = r.setEntry((string) o1, (string) o2, (bool) o3);
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is string && o3 is double)
			{
				VelteLix.PropFeature t1 = r.setEntry((string) o1, (string) o2, (double) o3);
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is string && o3 is int || o3 is short)
			{
				VelteLix.PropFeature t1 = r.setEntry((string) o1, (string) o2, System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else
				throw new System.ArgumentException("Invalid argument type for function: WorkPlaneFeature.setEntry");
		}

		public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			// The first eight branches are three-argument forms that need o4 to be Missing: a
			// scalar or a one-dimensional array value, then one index. The last four pass a scalar
			// value with two indices. For example, setIndex("n", 1.5, 2) takes the double branch
			// with index 2, and setIndex("n", 1.5, 2, 3) takes the four-argument double branch.
			if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (string) o2, System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (string[]) o2, System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (bool) o2, System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (bool[]) o2, System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (double) o2, System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (double[]) o2, System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (int[]) o2, System.Convert.ToInt32(o3));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (string) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (bool) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, (double) o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature t1 = r.setIndex((string) o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature t2 = new PropFeatureImpl(t1);
				return t2;
			}
			else
				throw new System.ArgumentException("Invalid argument type for function: WorkPlaneFeature.setIndex");
		}

		/// <summary>
		/// Each ModelEntity-returning setter below wraps the wrapped object's return value in a new
		/// ModelEntityImpl rather than returning this.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			VelteLix.ModelEntity t1 = r.active(flag);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
		}

		/// <summary>
		/// Getter half of a pair: author() reads the value, while author(name) writes it and
		/// returns a ModelEntity. The same split applies to comments, label, model, name, tag and
		/// version.
		/// </summary>
		public string get_author()
		{
			return r.author();
		}

		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity t1 = r.author(name);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
		}

		public string get_comments()
		{
			return r.comments();
		}

		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity t1 = r.comments(comment);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
		}

		public string dateCreated()
		{
			return r.dateCreated();
		}

		public string dateModified()
		{
			return r.dateModified();
		}

		public string docMarker([Optional] object o1)
		{
			// Called with no argument, the parameter holds Missing and the no-argument overload
			// runs; a string selects the one-argument overload, and any other type throws.
			if (o1 is System.Reflection.Missing)
			{
				return r.docMarker();
			}
			else if (o1 is string)
			{
				return r.docMarker((string) o1);
			}
			else
				throw new System.ArgumentException("Invalid argument type for function: WorkPlaneFeature.docMarker");
		}

		public string help([Optional] object o1)
		{
			// Same dispatch as docMarker: Missing goes to r.help(), a string to r.help(string),
			// and anything else throws ArgumentException.
			if (o1 is System.Reflection.Missing)
			{
				return r.help();
			}
			else if (o1 is string)
			{
				return r.help((string) o1);
			}
			else
				throw new System.ArgumentException("Invalid argument type for function: WorkPlaneFeature.help");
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
			VelteLix.ModelEntity t1 = r.label(label);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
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
			VelteLix.ModelEntity t1 = r.model(modelTag);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
		}

		public string get_name()
		{
			return r.name();
		}

		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity t1 = r.name(arg0);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
		}

		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity t1 = r.resetAuthor(name);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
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
			VelteLix.ModelEntity t1 = r.tag(tag);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
		}

		/// <summary>
		/// Returned as a long exactly as the wrapped object reports it; no unit conversion happens
		/// here.
		/// </summary>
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
			VelteLix.ModelEntity t1 = r.version(version);
			ModelEntity t2 = new ModelEntityImpl(t1);
			return t2;
		}

		/// <summary>
		/// ToString, GetHashCode and Equals all delegate to the wrapped object, so wrappers around
		/// the same feature behave as one value.
		/// </summary>
		public override string ToString()
		{
			return r.ToString();
		}

		/// <summary>
		/// Kept consistent with Equals: two wrappers that compare equal through r also share r's
		/// hash code.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Each call that returns a wrapper builds a new one, so reference equality would fail.
			// Equality instead compares the wrapped objects, and anything that is not a
			// WorkPlaneFeatureImpl, including null, is unequal.
			WorkPlaneFeatureImpl t1 = obj as WorkPlaneFeatureImpl;
			if (t1 == null)
				return false;
			else
				return (this.r.Equals(t1.r));
		}

		public PrimitiveModelEntity getContainer()
		{
			// The container is wrapped as a PrimitiveModelEntityImpl, a different wrapper type
			// from the ModelEntityImpl that the setters return.
			VelteLix.PrimitiveModelEntity t1 = r.getContainer();
			PrimitiveModelEntity t2 = new PrimitiveModelEntityImpl(t1);
			return t2;
		}

		public string getDisplayString()
		{
			return r.getDisplayString();
		}
	}
}
