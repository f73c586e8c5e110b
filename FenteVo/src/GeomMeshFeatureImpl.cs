using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper around one engine geometry mesh feature. ClassInterfaceType.None means
	/// clients bind only through the GeomMeshFeature interface, so members added here but not to
	/// that interface stay invisible to COM.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]		
	public class GeomMeshFeatureImpl : GeomMeshFeature
	{
		/// <summary>
		/// The wrapped engine object. Every member forwards to it, casting to the engine base type
		/// that declares the member.
		/// </summary>
		private VelteLix.GeomMeshFeature r;

		/// <summary>
		/// Internal, so COM clients cannot create instances and only this assembly wraps engine
		/// objects. No null check is made, so a null engine object fails on the first forwarded
		/// call.
		/// </summary>
		internal GeomMeshFeatureImpl(VelteLix.GeomMeshFeature r)
		{
			this.r = r;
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

		/**
		 * Reads the data from the model. For example, if the GeomSequence has an 
		 * attribute fileName, this command reads the file given by this 
		 * attribute, and builds the geometry from it.
		 */
		public void importData() 	
		{
			r.importData();
		}

		/**
		 * Returns true if the geometry has been built.
		 */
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

		/// <summary>
		/// The casts to PropFeature, ModelEntity and PrimitiveModelEntity reach members declared on
		/// those engine base types. The casts fail at run time if the engine object does not derive
		/// from them.
		/// </summary>
		public string[] getAllowedPropertyValues(string name) 	
		{
			return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
		}

		/**
		 * Returns a boolean.
		 */
		public bool getBoolean(string name) 	
		{
			return ((VelteLix.PropFeature)r).getBoolean(name);
		}

		/**
		 * Returns a boolean array.
		 */
		public bool[] getBooleanArray(string name) 	
		{
			return ((VelteLix.PropFeature)r).getBooleanArray(name);
		}

		/**
		 * Returns a boolean matrix.
		 */
		public bool[,] getBooleanMatrix(string name) 	
		{
			// The engine returns a jagged array, and ConvertUtils.ja2a converts it to a
			// rectangular array that COM can marshal as a two-dimensional SAFEARRAY. The same
			// applies to every matrix getter.
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
		}

		/**
		 * Returns a double.
		 */
		public double getDouble(string name) 	
		{
			return ((VelteLix.PropFeature)r).getDouble(name);
		}

		/**
		 * Returns a double array.
		 */
		public double[] getDoubleArray(string name) 	
		{
			return ((VelteLix.PropFeature)r).getDoubleArray(name);
		}

		/**
		 * Returns a double matrix.
		 */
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

		/**
		 * Returns an int.
		 */
		public int getInt(string name) 	
		{
			return ((VelteLix.PropFeature)r).getInt(name);
		}

		/**
		 * Returns an int array.
		 */
		public int[] getIntArray(string name) 	
		{
			return ((VelteLix.PropFeature)r).getIntArray(name);
		}

		/**
		 * Returns an int matrix.
		 */
		public int[,] getIntMatrix(string name) 	
		{
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
		}

		/// <summary>
		/// COM callers may leave trailing arguments out, and each omitted one arrives as
		/// System.Reflection.Missing. Each branch tests both the types and how many arguments are
		/// present, so ("p", 2) and ("p", 2, 3) reach different overloads. Integers are accepted as
		/// int or short because script hosts often pass small numbers as 16-bit values, and
		/// Convert.ToInt32 widens either one.
		/// </summary>
		public string getString([Optional]object _o1, [Optional]object _o2, [Optional]object _o3) 
		{
			if (_o1 is string && _o2 is System.Reflection.Missing && _o3 is System.Reflection.Missing)
			{
				return ((VelteLix.PropFeature)r).getString((string)_o1);
			}
	
			if (_o1 is string && _o2 is string && _o3 is System.Reflection.Missing)
			{
				return ((VelteLix.PropFeature)r).getString((string)_o1, (string)_o2);
			}
	
			if (_o1 is string && (_o2 is int || _o2 is short) && _o3 is System.Reflection.Missing)
			{
				return ((VelteLix.PropFeature)r).getString((string)_o1, Convert.ToInt32(_o2));
			}
	
			if (_o1 is string && (_o2 is int || _o2 is short) && (_o3 is int || _o3 is short))
			{
				return ((VelteLix.PropFeature)r).getString((string)_o1, Convert.ToInt32(_o2), Convert.ToInt32(_o3));
			}
	
		// A combination matching no branch throws instead of guessing an overload, for example a
		// double index or a missing first argument.
		throw new ArgumentException("Invalid argument type for function: GeomMeshFeature.getString");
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

		/**
		 * Returns a string with the type of value stored in a named property.
		 * Valid values are "string", "double", "doubleMatrix", "stringArray",
		 * "intMatrix", etc.
		 */
		public string getValueType(string name) 	
		{
			return ((VelteLix.PropFeature)r).getValueType(name);
		}

		/**
		 * Returns a boolean.
		 */
		public bool hasProperty(string name) 	
		{
			return ((VelteLix.PropFeature)r).hasProperty(name);
		}

		public bool hasSelection() 	
		{
			return ((VelteLix.PropFeature)r).hasSelection();
		}

		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) 	
		{
			VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).move(name,  firstIndex,  lastIndex,  newPosition);
			// Each call returns a new PropFeatureImpl wrapper around whatever the engine returned,
			// so the result is not the same COM object as this one.
			var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);

			return retImpl;
		}

		/**
		 * Returns a String array with the names of all properties.
		 */
		public string[] properties() 	
		{
			return ((VelteLix.PropFeature)r).properties();
		}

		public PropFeature remove(string name, int index) 	
		{
			VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).remove(name,  index);
			var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);

			return retImpl;
		}

		public LocalSelection selection() 	
		{
			// The parameterless selection() is declared on SelectionEntity, while the named
			// overload below is declared on PropFeature. COM cannot overload by parameter list, so
			// the named form is exposed as get_selection.
			VelteLix.LocalSelection ret = ((VelteLix.SelectionEntity)r).selection();
			var retImpl = new LocalSelectionImpl((VelteLix.LocalSelection)ret);

			return retImpl;
		}

		public AbstractSelection get_selection(string name) 	
		{
			VelteLix.AbstractSelection ret = ((VelteLix.PropFeature)r).selection(name);
			var retImpl = new AbstractSelectionImpl((VelteLix.AbstractSelection)ret);

			return retImpl;
		}
		
		/// <summary>
		/// Branch order matters. Arrays and matrices are checked separately because a string[] is
		/// not a string, and two-dimensional arrays are converted back to jagged with
		/// ConvertUtils.a2ja before forwarding.
		/// </summary>
		public void set([Optional]object _o1, [Optional]object _o2) 
		{
			if (_o1 is string && _o2 is string)
			{
				((VelteLix.PropFeature)r).set((string)_o1, (string)_o2);
				return;
			}
	
			if (_o1 is string && _o2 is string[])
			{
				((VelteLix.PropFeature)r).set((string)_o1, (string[])_o2);
				return;
			}
	
			if (_o1 is string && _o2 is string[,])
			{
				((VelteLix.PropFeature)r).set((string)_o1, ConvertUtils.a2ja((string[,])_o2));
				return;
			}
	
			if (_o1 is string && _o2 is bool)
			{
				((VelteLix.PropFeature)r).set((string)_o1, (bool)_o2);
				return;
			}
	
			if (_o1 is string && _o2 is bool[])
			{
				((VelteLix.PropFeature)r).set((string)_o1, (bool[])_o2);
				return;
			}
	
			if (_o1 is string && _o2 is bool[,])
			{
				((VelteLix.PropFeature)r).set((string)_o1, ConvertUtils.a2ja((bool[,])_o2));
				return;
			}
	
			if (_o1 is string && _o2 is double)
			{
				((VelteLix.PropFeature)r).set((string)_o1, (double)_o2);
				return;
			}
	
			if (_o1 is string && _o2 is double[])
			{
				((VelteLix.PropFeature)r).set((string)_o1, (double[])_o2);
				return;
			}
	
			if (_o1 is string && _o2 is double[,])
			{
				((VelteLix.PropFeature)r).set((string)_o1, ConvertUtils.a2ja((double[,])_o2));
				return;
			}
	
			// Operator precedence groups this test as (_o1 is string && _o2 is int) || _o2 is
			// short. A short second argument therefore passes whatever _o1 is, and the (string)
			// cast then throws InvalidCastException if _o1 is not a string.
			if (_o1 is string && _o2 is int || _o2 is short)
			{
				((VelteLix.PropFeature)r).set((string)_o1, Convert.ToInt32(_o2));
				return;
			}
	
			if (_o1 is string && _o2 is int[])
			{
				((VelteLix.PropFeature)r).set((string)_o1, (int[])_o2);
				return;
			}
	
			if (_o1 is string && _o2 is int[,])
			{
				((VelteLix.PropFeature)r).set((string)_o1, ConvertUtils.a2ja((int[,])_o2));
				return;
			}
	
		throw new ArgumentException("Invalid argument type for function: GeomMeshFeature.set");
		}

		/**
		 * Sets the value for a named attribute of a specified named entry. The type
		 * of the input argument value may be string, boolean, double, or int.
		 */
		public PropFeature setEntry([Optional]object _o1, [Optional]object _o2, [Optional]object _o3) 
		{
			if (_o1 is string && _o2 is string && _o3 is string)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setEntry((string)_o1, (string)_o2, (string)_o3);
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is string && _o3 is bool)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setEntry((string)_o1, (string)_o2, (bool)_o3);
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is string && _o3 is double)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setEntry((string)_o1, (string)_o2, (double)_o3);
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is string && _o3 is int || _o3 is short)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setEntry((string)_o1, (string)_o2, Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
		throw new ArgumentException("Invalid argument type for function: GeomMeshFeature.setEntry");
		}

		/**
		 * Sets the value of an indexed attribute of the indexed property. The type
		 * of the input argument value may be string, boolean, double, or int.
		 */
		public PropFeature setIndex([Optional]object _o1, [Optional]object _o2, [Optional]object _o3, [Optional]object _o4) 
		{
			if (_o1 is string && _o2 is string && (_o3 is int || _o3 is short) && _o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (string)_o2, Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is string[] && (_o3 is int || _o3 is short) && _o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (string[])_o2, Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is bool && (_o3 is int || _o3 is short) && _o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (bool)_o2, Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is bool[] && (_o3 is int || _o3 is short) && _o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (bool[])_o2, Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is double && (_o3 is int || _o3 is short) && _o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (double)_o2, Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is double[] && (_o3 is int || _o3 is short) && _o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (double[])_o2, Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && (_o2 is int || _o2 is short) && (_o3 is int || _o3 is short) && _o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, Convert.ToInt32(_o2), Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is int[] && (_o3 is int || _o3 is short) && _o4 is System.Reflection.Missing)
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (int[])_o2, Convert.ToInt32(_o3));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			// A four-argument call reaches these branches only with a scalar value and both
			// indices given as int or short. Any other four-argument call throws.
			if (_o1 is string && _o2 is string && (_o3 is int || _o3 is short) && (_o4 is int || _o4 is short))
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (string)_o2, Convert.ToInt32(_o3), Convert.ToInt32(_o4));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is bool && (_o3 is int || _o3 is short) && (_o4 is int || _o4 is short))
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (bool)_o2, Convert.ToInt32(_o3), Convert.ToInt32(_o4));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && _o2 is double && (_o3 is int || _o3 is short) && (_o4 is int || _o4 is short))
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, (double)_o2, Convert.ToInt32(_o3), Convert.ToInt32(_o4));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
			if (_o1 is string && (_o2 is int || _o2 is short) && (_o3 is int || _o3 is short) && (_o4 is int || _o4 is short))
			{
				VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex((string)_o1, Convert.ToInt32(_o2), Convert.ToInt32(_o3), Convert.ToInt32(_o4));
				var retImpl = new PropFeatureImpl((VelteLix.PropFeature)ret);
	
				return retImpl;
			}
	
		throw new ArgumentException("Invalid argument type for function: GeomMeshFeature.setIndex");
		}

		/**
		 * Activates the model entity if the input is true, and deactivates it 
		 * if it is false.
		 */
		public ModelEntity active(bool flag) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).active(flag);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}

		/// <summary>
		/// COM has no Java-style getter and setter overloads of the same name, so each read
		/// accessor is exposed with a get_ prefix and the setter keeps the plain name.
		/// </summary>
		public string get_author() 	
		{
			return ((VelteLix.ModelEntity)r).author();
		}

		public ModelEntity author(string name) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).author(name);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}

		/**
		 * Returns the comments string.
		 */
		public string get_comments() 	
		{
			return ((VelteLix.ModelEntity)r).comments();
		}

		/**
		 * Sets the comment string.
		 */
		public ModelEntity comments(string comment) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).comments(comment);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}

		/**
		 * Returns the created date in ISO 8601 format: yyyy-mm-ddTHH:MM:SSZ
		 */
		public string dateCreated() 	
		{
			return ((VelteLix.ModelEntity)r).dateCreated();
		}

		/**
		 * Returns the modified date of the entity.
		 */
		public string dateModified() 	
		{
			return ((VelteLix.ModelEntity)r).dateModified();
		}

		/**
		 * With no argument, this method returns a document marker string, which 
		 * would typically be placed in an MPH-file. With the string argument 
		 * referring to a class, the method returns the corresponding document 
		 * marker as a string.
		 */
		public string docMarker([Optional]object _o1) 
		{
			if (_o1 is System.Reflection.Missing)
			{
				return ((VelteLix.ModelEntity)r).docMarker();
			}
	
			if (_o1 is string)
			{
				return ((VelteLix.ModelEntity)r).docMarker((string)_o1);
			}
	
		throw new ArgumentException("Invalid argument type for function: GeomMeshFeature.docMarker");
		}

		/**
		 * Returns version and build information about RENNETOR in a string.
		 */
		public string help([Optional]object _o1) 
		{
			if (_o1 is System.Reflection.Missing)
			{
				return ((VelteLix.ModelEntity)r).help();
			}
	
			if (_o1 is string)
			{
				return ((VelteLix.ModelEntity)r).help((string)_o1);
			}
	
		throw new ArgumentException("Invalid argument type for function: GeomMeshFeature.help");
		}

		/**
		 * Returns a string representation of the name of an icon.
		 */
		public string icon() 	
		{
			return ((VelteLix.ModelEntity)r).icon();
		}

		/**
		 * Returns true if the model entity is active and false if it is not.
		 */
		public bool isActive() 	
		{
			return ((VelteLix.ModelEntity)r).isActive();
		}

		/**
		 * Returns a label, which may have no relation to the tag and scope.
		 */
		public string get_label() 	
		{
			return ((VelteLix.ModelEntity)r).label();
		}

		/**
		 * Sets the label attribute of the named model entity.
		 */
		public ModelEntity label(string label) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).label(label);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}

		/**
		 * Returns the name of the model entity that modified this model entity 
		 * last.
		 */
		public string lastModifiedBy() 	
		{
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}

		/**
		 * Returns the model tag of the underlying Model instance.
		 */
		public string get_model() 	
		{
			return ((VelteLix.ModelEntity)r).model();
		}

		/**
		 * Sets the model tag for this model entity.
		 */
		public ModelEntity model(string modelTag) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).model(modelTag);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}

		/**
		 * Gets the name.
		 */
		public string get_name() 	
		{
			return ((VelteLix.ModelEntity)r).name();
		}

		/**
		 * Sets the name of the node in the tree. The node can be set by start 
		 * typing its name directly in the tree.
		 */
		public ModelEntity name(string arg0) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).name(arg0);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}

		/**
		 * Resets the author.
		 */
		public ModelEntity resetAuthor(string name) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).resetAuthor(name);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}

		/**
		 * Returns the scope, such as physics or mesh.
		 */
		public string scope() 	
		{
			return ((VelteLix.ModelEntity)r).scope();
		}

		/**
		 * Returns the tag.
		 */
		public string get_tag() 	
		{
			return ((VelteLix.ModelEntity)r).tag();
		}

		/**
		 * Renames the unique identifier string tag of the entity. It is only 
		 * allowed to change the name and not the type (configurations, 
		 * parameterizations, parameters, geometry, and so on).
		 */
		public ModelEntity tag(string tag) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).tag(tag);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}
				
		/**
		 * Returns  milliseconds from the epoch to create it (January 1, 1970 
		 * , 00:00:00 UTC).
		 */
		public long timeCreated() 	
		{
			return ((VelteLix.ModelEntity)r).timeCreated();
		}
				
		/**
		 * Returns milliseconds from the epoch to modify it (January 1, 1970 
		 * , 00:00:00 UTC).
		 */
		public long timeModified() 	
		{
			return ((VelteLix.ModelEntity)r).timeModified();
		}

		/**
		 * Returns the version.
		 */
		public string get_version() 	
		{
			return ((VelteLix.ModelEntity)r).version();
		}

		/**
		 * Sets the version attribute of the model entity with the specified 
		 * name.
		 */
		public ModelEntity version(string version) 	
		{
			VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)r).version(version);
			var retImpl = new ModelEntityImpl((VelteLix.ModelEntity)ret);

			return retImpl;
		}

		/// <summary>
		/// ToString, GetHashCode and Equals all defer to the wrapped object. Two wrappers around
		/// the same engine object therefore compare equal even though each call above creates a
		/// fresh wrapper.
		/// </summary>
		public override String ToString() 
		{
			return ((Object)r).ToString();
		}

		public override int GetHashCode() 
		{
			return ((Object)r).GetHashCode();
		}

		/// <summary>
		/// Only another GeomMeshFeatureImpl can be equal. Another wrapper type around the same
		/// engine object returns false.
		/// </summary>
		public override bool Equals(Object obj) 
		{
			var cast = obj as GeomMeshFeatureImpl;
			if (cast == null) return false;

			return ((Object)r).Equals(cast.r);
		}
		/**
		 * Gets the container, type PrimitiveModelEntity.
		 */
		public PrimitiveModelEntity getContainer() 
		{
			VelteLix.PrimitiveModelEntity ret = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			var retImpl = new PrimitiveModelEntityImpl((VelteLix.PrimitiveModelEntity)ret);

			return retImpl;
		}

		public string getDisplayString() 	
		{
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
