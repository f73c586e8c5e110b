using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// A mesh problem feature defines a problem with the mesh or a mesh feature.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class MeshProblemFeatureImpl : MeshProblemFeature
	{
		/// <summary>
		/// The wrapped model object that every member forwards to. It is set once in the
		/// constructor and never reassigned, so Equals, GetHashCode and ToString all follow this
		/// reference.
		/// </summary>
		private VelteLix.MeshProblemFeature r;
		/// <summary>
		/// Internal so that only this assembly creates wrappers. COM clients reach instances only
		/// through members that wrap a returned model object.
		/// </summary>
		internal MeshProblemFeatureImpl(VelteLix.MeshProblemFeature r)
		{
			this.r = r;
		}
		/// <summary>
		/// Creates a mesh feature.
		/// </summary>
		public MeshFeature create(string tag, string oper)
		{
			// The field is cast to VelteLix.MeshFeature before the call. If the wrapped object
			// does not have that type at run time, the cast throws InvalidCastException instead of
			// forwarding.
			VelteLix.MeshFeature a1 = ((VelteLix.MeshFeature)this.r).create(tag, oper);
			MeshFeature a2 = new MeshFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Expands a collection of repeated features. Use this method for features
		/// that have properties (such as Range) to override how these properties
		/// expand.
		/// </summary>
		public void expand()
		{
			((VelteLix.MeshFeature)this.r).expand();
		}
		/// <summary>
		/// Returns the mesh features.
		/// </summary>
		public MeshFeatureList feature()
		{
			// Each call builds a fresh list wrapper. Two calls give different wrapper instances,
			// and they compare equal only through Equals on the wrapped list.
			VelteLix.MeshFeatureList a1 = ((VelteLix.MeshFeature)this.r).feature();
			MeshFeatureList a2 = new MeshFeatureListImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns a mesh feature.
		/// </summary>
		public MeshFeature get_feature(string tag)
		{
			// Unlike feature() with no arguments, this overload goes to the tagged lookup on the
			// model object. Whatever that lookup returns, including a failure, reaches the caller
			// unchanged.
			VelteLix.MeshFeature a1 = ((VelteLix.MeshFeature)this.r).feature(tag);
			MeshFeature a2 = new MeshFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Imports mesh data from an external file.
		/// </summary>
		public void importData()
		{
			((VelteLix.MeshFeature)this.r).importData();
		}
		/// <summary>
		/// Returns the mesh problems.
		/// </summary>
		public MeshProblemFeatureList problem()
		{
			// The returned problem list is wrapped in MeshProblemFeatureListImpl, so its members
			// dispatch through the list casts in that class.
			VelteLix.MeshProblemFeatureList a1 = ((VelteLix.MeshFeature)this.r).problem();
			MeshProblemFeatureList a2 = new MeshProblemFeatureListImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the mesh problem with the tag tag.
		/// </summary>
		public MeshProblemFeature get_problem(string tag)
		{
			// A nested problem is wrapped in this same class. Chains of problem lookups therefore
			// expose the same member set at every level.
			VelteLix.MeshProblemFeature a1 = ((VelteLix.MeshFeature)this.r).problem(tag);
			MeshProblemFeature a2 = new MeshProblemFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Applies a local selection which defines the part (or parts) where the
		/// mesh feature applies.
		/// </summary>
		public LocalSelection selection()
		{
			// A new LocalSelectionImpl is made per call. Callers should not depend on getting the
			// same wrapper instance back.
			VelteLix.LocalSelection a1 = ((VelteLix.MeshFeature)this.r).selection();
			LocalSelection a2 = new LocalSelectionImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns a local selection with the name name. The name can also be an
		/// expression. The highest geometric level in the selection applies
		/// automatically.
		/// </summary>
		public LocalSelection get_selection(string name)
		{
			VelteLix.LocalSelection a1 = ((VelteLix.MeshFeature)this.r).selection(name);
			LocalSelection a2 = new LocalSelectionImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the errors.
		/// </summary>
		public string[] errors()
		{
			// This group of status members casts to VelteLix.GeomMeshFeature rather than
			// MeshFeature. The wrapped object must satisfy that type as well, or each call throws
			// InvalidCastException.
			return ((VelteLix.GeomMeshFeature)this.r).errors();
		}
		/// <summary>
		/// Returns true if there is an error.
		/// </summary>
		public bool hasError()
		{
			return ((VelteLix.GeomMeshFeature)this.r).hasError();
		}
		/// <summary>
		/// Returns true if there is a problem.
		/// </summary>
		public bool hasProblem()
		{
			return ((VelteLix.GeomMeshFeature)this.r).hasProblem();
		}
		/// <summary>
		/// Returns true if there is a warning.
		/// </summary>
		public bool hasWarning()
		{
			return ((VelteLix.GeomMeshFeature)this.r).hasWarning();
		}
		/// <summary>
		/// Returns true if the feature is built.
		/// </summary>
		public bool isBuilt()
		{
			return ((VelteLix.GeomMeshFeature)this.r).isBuilt();
		}
		/// <summary>
		/// Returns a message about the last build. It can contain a description of
		/// an error or problem or just the number of domains created. It is empty
		/// if the mesh is built with no problems or errors.
		/// </summary>
		public string message()
		{
			return ((VelteLix.GeomMeshFeature)this.r).message();
		}
		/// <summary>
		/// Returns the problems.
		/// </summary>
		public string[] problems()
		{
			return ((VelteLix.GeomMeshFeature)this.r).problems();
		}
		/// <summary>
		/// Returns a status string.
		/// </summary>
		public string status()
		{
			return ((VelteLix.GeomMeshFeature)this.r).status();
		}
		/// <summary>
		/// Returns the warnings.
		/// </summary>
		public string[] warnings()
		{
			return ((VelteLix.GeomMeshFeature)this.r).warnings();
		}
		/// <summary>
		/// Gets the allowed values for the property given by the character array
		/// name.
		/// </summary>
		public string[] getAllowedPropertyValues(string name)
		{
			// The property members cast to VelteLix.PropFeature. The name is passed through as
			// given, so an unknown or null name is handled by the model API, not here.
			return ((VelteLix.PropFeature)this.r).getAllowedPropertyValues(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a scalar Boolean
		/// property.
		/// </summary>
		public bool getBoolean(string name)
		{
			return ((VelteLix.PropFeature)this.r).getBoolean(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a vector Boolean
		/// property.
		/// </summary>
		public bool[] getBooleanArray(string name)
		{
			return ((VelteLix.PropFeature)this.r).getBooleanArray(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a matrix Boolean
		/// property.
		/// </summary>
		public bool[,] getBooleanMatrix(string name)
		{
			// The model API's matrix result is passed through ConvertUtils.ja2a. This produces the
			// rectangular bool[,] that the COM signature declares; the other matrix getters do the
			// same for double, int and string.
			return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getBooleanMatrix(name));
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a scalar floating-
		/// point property.
		/// </summary>
		public double getDouble(string name)
		{
			return ((VelteLix.PropFeature)this.r).getDouble(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a vector
		/// floating-point property.
		/// </summary>
		public double[] getDoubleArray(string name)
		{
			return ((VelteLix.PropFeature)this.r).getDoubleArray(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a matrix floating-
		/// point property.
		/// </summary>
		public double[,] getDoubleMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getDoubleMatrix(name));
		}
		/// <summary>
		/// Returns the key index for the entry key for the property with the name
		/// name.
		/// </summary>
		public int getEntryKeyIndex(string name, string key)
		{
			return ((VelteLix.PropFeature)this.r).getEntryKeyIndex(name, key);
		}
		/// <summary>
		/// Returns a list of entry keys for the property with the name name.
		/// </summary>
		public string[] getEntryKeys(string name)
		{
			return ((VelteLix.PropFeature)this.r).getEntryKeys(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of an integer scalar
		/// property.
		/// </summary>
		public int getInt(string name)
		{
			return ((VelteLix.PropFeature)this.r).getInt(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a vector integer
		/// property.
		/// </summary>
		public int[] getIntArray(string name)
		{
			return ((VelteLix.PropFeature)this.r).getIntArray(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a matrix integer
		/// property.
		/// </summary>
		public int[,] getIntMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getIntMatrix(name));
		}
		/// <summary>
		/// Returns a string, the current (last set) value for the property given by
		/// the character array name. Several alternative calling sequences exist
		/// for this method.
		/// </summary>
		public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// COM clients may omit trailing arguments, and omitted ones arrive as
			// System.Reflection.Missing. Each branch matches one argument count and type pattern,
			// checked from fewest arguments upward.
			if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
			{
				return ((VelteLix.PropFeature)this.r).getString((string)o1);
			}
			else if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
			{
				return ((VelteLix.PropFeature)this.r).getString((string)o1, (string)o2);
			}
			else if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing)
			{
				// A short is accepted alongside int because some COM clients pass small integers
				// as 16-bit values. Convert.ToInt32 widens either one to the int the model API
				// expects.
				return ((VelteLix.PropFeature)this.r).getString((string)o1, (int)System.Convert.ToInt32(o2));
			}
			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
			{
				// Both the second and third arguments must be int or short. Any mix with another
				// numeric type, such as double, falls through to the exception.
				return ((VelteLix.PropFeature)this.r).getString((string)o1, (int)System.Convert.ToInt32(o2), (int)System.Convert.ToInt32(o3));
			}
			// This is reached for any pattern not matched above. That includes a missing first
			// argument, a null, and a third argument given without a second.
			throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeature.getString");
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a vector string
		/// property.
		/// </summary>
		public string[] getStringArray(string name)
		{
			return ((VelteLix.PropFeature)this.r).getStringArray(name);
		}
		/// <summary>
		/// Returns the current (last set or evaluated) value of a matrix string
		/// property.
		/// </summary>
		public string[,] getStringMatrix(string name)
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)this.r).getStringMatrix(name));
		}
		/// <summary>
		/// Returns the feature type as a string.
		/// </summary>
		public string getType()
		{
			return ((VelteLix.PropFeature)this.r).getType();
		}
		/// <summary>
		/// Returns a string: either, scalar, vector, matrix, entry, or vector
		/// entries.
		/// </summary>
		public string getValueType(string name)
		{
			return ((VelteLix.PropFeature)this.r).getValueType(name);
		}
		/// <summary>
		/// Returns true if the named property is defined for the feature.
		/// </summary>
		public bool hasProperty(string name)
		{
			return ((VelteLix.PropFeature)this.r).hasProperty(name);
		}
		/// <summary>
		/// Returns true if selection for feature is available.
		/// </summary>
		public bool hasSelection()
		{
			return ((VelteLix.PropFeature)this.r).hasSelection();
		}
		/// <summary>
		/// Moves elements in a property from position firstIndex to position
		/// lastIndex (inclusive) to a new position newPosition — either up or down,
		/// depending on the relationship between the positions.
		/// </summary>
		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
		{
			VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).move(name, firstIndex, lastIndex, newPosition);
			PropFeature a2 = new PropFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the list of properties for the feature.
		/// </summary>
		public string[] properties()
		{
			return ((VelteLix.PropFeature)this.r).properties();
		}
		/// <summary>
		/// Removes the value given by the index index from the vector property name.
		/// </summary>
		public PropFeature remove(string name, int index)
		{
			VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).remove(name, index);
			PropFeature a2 = new PropFeatureImpl(a1);
			return a2;
		}
		/// <summary>
		/// Sets the value of a scalar, string or vector, Boolean or floating-point
		/// property, or a matrix property
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2)
		{
			// The branches are tested in order and the first match wins. The array and matrix
			// branches rely on exact runtime types: a string[] never matches string[,], so the
			// rank decides which overload is used.
			if (o1 is string && o2 is string)
			{
				((VelteLix.PropFeature)this.r).set((string)o1, (string)o2);
			}
			else if (o1 is string && o2 is string[])
			{
				((VelteLix.PropFeature)this.r).set((string)o1, (string[])o2);
			}
			else if (o1 is string && o2 is string[,])
			{
				((VelteLix.PropFeature)this.r).set((string)o1, ConvertUtils.a2ja((string[,])o2));
			}
			else if (o1 is string && o2 is bool)
			{
				((VelteLix.PropFeature)this.r).set((string)o1, (bool)o2);
			}
			else if (o1 is string && o2 is bool[])
			{
				((VelteLix.PropFeature)this.r).set((string)o1, (bool[])o2);
			}
			else if (o1 is string && o2 is bool[,])
			{
				((VelteLix.PropFeature)this.r).set((string)o1, ConvertUtils.a2ja((bool[,])o2));
			}
			else if (o1 is string && o2 is double)
			{
				((VelteLix.PropFeature)this.r).set((string)o1, (double)o2);
			}
			else if (o1 is string && o2 is double[])
			{
				((VelteLix.PropFeature)this.r).set((string)o1, (double[])o2);
			}
			else if (o1 is string && o2 is double[,])
			{
				((VelteLix.PropFeature)this.r).set((string)o1, ConvertUtils.a2ja((double[,])o2));
			}
			else if (o1 is string && o2 is int || o2 is short)
			{
				((VelteLix.PropFeature)this.r).set((string)o1, (int)System.Convert.ToInt32(o2));
			}
			else if (o1 is string && o2 is int[])
			{
				((VelteLix.PropFeature)this.r).set((string)o1, (int[])o2);
			}
			else if (o1 is string && o2 is int[,])
			{
				((VelteLix.PropFeature)this.r).set((string)o1, ConvertUtils.a2ja((int[,])o2));
			}
			else
			{
				// This is thrown when o1 is not a string or o2 has none of the listed runtime
				// types. Examples are float, long and object[] arrays, as well as an omitted
				// second argument.
				throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeature.set");
			}
		}
		/// <summary>
		/// Sets an entry in a property. The arguments are the keyword for the
		/// property, a string (entry key) identifying the position of the value to
		/// be set, and the new value.
		/// </summary>
		public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			// The first two arguments must both be strings: the property name and the entry key.
			// The third argument's runtime type picks the setEntry overload.
			if (o1 is string && o2 is string && o3 is string)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setEntry((string)o1, (string)o2, (string)o3);
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is string && o3 is bool)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setEntry((string)o1, (string)o2, (bool)o3);
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is string && o3 is double)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setEntry((string)o1, (string)o2, (double)o3);
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is string && o3 is int || o3 is short)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setEntry((string)o1, (string)o2, (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else
			{
				throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeature.setEntry");
			}
		}
		/// <summary>
		/// Sets a value of a vector property. The vector property given by the
		/// character array name obtains the value value for the element with index
		/// index.
		/// </summary>
		public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			// Three-argument forms need o4 to be Missing; four-argument forms need o4 to be an int
			// or short. A value is never padded with a default index.
			if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (string)o2, (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (string[])o2, (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (bool)o2, (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (bool[])o2, (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (double)o2, (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (double[])o2, (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				// An int or short value is widened with Convert.ToInt32 just like the index. For
				// example, a short 3 at index 0 calls setIndex(name, 3, 0).
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (int)System.Convert.ToInt32(o2), (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (int[])o2, (int)System.Convert.ToInt32(o3));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				// This four-argument form passes two indices after the value, in the order given:
				// o3 first, then o4.
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (string)o2, (int)System.Convert.ToInt32(o3), (int)System.Convert.ToInt32(o4));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (bool)o2, (int)System.Convert.ToInt32(o3), (int)System.Convert.ToInt32(o4));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (double)o2, (int)System.Convert.ToInt32(o3), (int)System.Convert.ToInt32(o4));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
			{
				// When all three trailing arguments are integers, the first is the value and the
				// next two are indices, because position alone tells them apart.
				VelteLix.PropFeature a1 = ((VelteLix.PropFeature)this.r).setIndex((string)o1, (int)System.Convert.ToInt32(o2), (int)System.Convert.ToInt32(o3), (int)System.Convert.ToInt32(o4));
				PropFeature a2 = new PropFeatureImpl(a1);
				return a2;
			}
			else
			{
				// This is thrown for every unmatched pattern. Array values combined with two
				// indices are among them, since no such branch exists.
				throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeature.setIndex");
			}
		}
		/// <summary>
		/// Sets the active property of the object.
		/// </summary>
		public ModelEntity active(bool flag)
		{
			// The ModelEntity returned by the model API is wrapped as a plain ModelEntityImpl, not
			// as this class. Members that exist only on mesh problem features are not available on
			// the result.
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).active(flag);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Author name.
		/// </summary>
		public string get_author()
		{
			return ((VelteLix.ModelEntity)this.r).author();
		}
		/// <summary>
		/// Resets the author property and writes the name to the author node of the
		/// model history.
		/// </summary>
		public ModelEntity author(string name)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).author(name);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the comments for the entity represented by this object.
		/// </summary>
		public string get_comments()
		{
			return ((VelteLix.ModelEntity)this.r).comments();
		}
		/// <summary>
		/// Sets the comments for the entity represented by this object.
		/// </summary>
		public ModelEntity comments(string comment)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).comments(comment);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns a date string with the date when the node was created.
		/// </summary>
		public string dateCreated()
		{
			return ((VelteLix.ModelEntity)this.r).dateCreated();
		}
		/// <summary>
		/// Returns a date string with the date when the node was last modified.
		/// </summary>
		public string dateModified()
		{
			return ((VelteLix.ModelEntity)this.r).dateModified();
		}
		/// <summary>
		/// Documentation ID for documentation window.
		/// </summary>
		public string docMarker([Optional] object o1)
		{
			// When the argument is omitted, the getter form is called. When it is a string, that
			// string is passed on. Any other type, including null, throws.
			if (o1 is System.Reflection.Missing)
			{
				return ((VelteLix.ModelEntity)this.r).docMarker();
			}
			else if (o1 is string)
			{
				return ((VelteLix.ModelEntity)this.r).docMarker((string)o1);
			}
			// A null argument is neither Missing nor a string, so it reaches this line.
			throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeature.docMarker");
		}
		/// <summary>
		/// Gives determines context-sensitive help information for an object.: If
		/// called with no arguments it will display help that is relevant to the
		/// context it is used in.: If called with a tag, it will display help for
		/// the corresponding object.
		/// </summary>
		public string help([Optional] object o1)
		{
			if (o1 is System.Reflection.Missing)
			{
				return ((VelteLix.ModelEntity)this.r).help();
			}
			else if (o1 is string)
			{
				return ((VelteLix.ModelEntity)this.r).help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshProblemFeature.help");
		}
		/// <summary>
		/// Returns the icon for this object.
		/// </summary>
		public string icon()
		{
			return ((VelteLix.ModelEntity)this.r).icon();
		}
		/// <summary>
		/// Returns true if this object is active.
		/// </summary>
		public bool isActive()
		{
			return ((VelteLix.ModelEntity)this.r).isActive();
		}
		/// <summary>
		/// Label.
		/// </summary>
		public string get_label()
		{
			return ((VelteLix.ModelEntity)this.r).label();
		}
		/// <summary>
		/// Sets the label property and also writes to the history.
		/// </summary>
		public ModelEntity label(string label)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).label(label);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the user name of the last user that has modified the entity.
		/// </summary>
		public string lastModifiedBy()
		{
			return ((VelteLix.ModelEntity)this.r).lastModifiedBy();
		}
		/// <summary>
		/// Tag of the model the entity belongs to.
		/// </summary>
		public string get_model()
		{
			return ((VelteLix.ModelEntity)this.r).model();
		}
		/// <summary>
		/// Moves the entity from one model to another.
		/// </summary>
		public ModelEntity model(string modelTag)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).model(modelTag);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Unique name within container.
		/// </summary>
		public string get_name()
		{
			return ((VelteLix.ModelEntity)this.r).name();
		}
		/// <summary>
		/// Sets a name.
		/// </summary>
		public ModelEntity name(string arg0)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).name(arg0);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Resets the author property and writes the name to the author node of the
		/// model history.
		/// </summary>
		public ModelEntity resetAuthor(string name)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).resetAuthor(name);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the scope of this object. The scope is generally the node on
		/// which this object has influence. This object is then safe to delete.
		/// </summary>
		public string scope()
		{
			return ((VelteLix.ModelEntity)this.r).scope();
		}
		/// <summary>
		/// The object tag.
		/// </summary>
		public string get_tag()
		{
			return ((VelteLix.ModelEntity)this.r).tag();
		}
		/// <summary>
		/// Sets the object's tag.
		/// </summary>
		public ModelEntity tag(string tag)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).tag(tag);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns the time of creation.
		/// </summary>
		public long timeCreated()
		{
			return ((VelteLix.ModelEntity)this.r).timeCreated();
		}
		/// <summary>
		/// Returns the time the last modification was stored.
		/// </summary>
		public long timeModified()
		{
			return ((VelteLix.ModelEntity)this.r).timeModified();
		}
		/// <summary>
		/// Version.
		/// </summary>
		public string get_version()
		{
			return ((VelteLix.ModelEntity)this.r).version();
		}
		/// <summary>
		/// Sets the Version by adding the version string.
		/// </summary>
		public ModelEntity version(string version)
		{
			VelteLix.ModelEntity a1 = ((VelteLix.ModelEntity)this.r).version(version);
			ModelEntity a2 = new ModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// All three overrides delegate to the wrapped object, so that two wrappers of one model
		/// object act as the same value.
		/// </summary>
		public override string ToString()
		{
			return r.ToString();
		}
		/// <summary>
		/// The hash comes from the wrapped object. This keeps it consistent with Equals, which also
		/// compares the wrapped objects.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// Only another MeshProblemFeatureImpl can be equal. A wrapper of a different class
			// around the same model object compares unequal.
			MeshProblemFeatureImpl other = obj as MeshProblemFeatureImpl;
			if (other == null)
				return false;
			// Equality is decided by the wrapped object's own Equals, not by wrapper identity.
			// Fresh wrappers returned from separate calls can therefore still compare equal.
			return r.Equals(other.r);
		}
		/// <summary>
		/// Returns the primitive model entity that contains this model entity. For
		/// example, a mesh problem feature has a mesh as container.
		/// </summary>
		public PrimitiveModelEntity getContainer()
		{
			// Casting to VelteLix.PrimitiveModelEntity requires the wrapped object to have that
			// type as well. The result is wrapped as a generic PrimitiveModelEntityImpl.
			VelteLix.PrimitiveModelEntity a1 = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
			PrimitiveModelEntity a2 = new PrimitiveModelEntityImpl(a1);
			return a2;
		}
		/// <summary>
		/// Returns a string representing the tag with the scope appended in square
		/// brackets. For example, area1[geomOne].
		/// </summary>
		public string getDisplayString()
		{
			return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
		}

	}
}
