using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper around an engine geometry object group selection. Members are forwarded
	/// to the engine object, or to its GeomObjectSelection, AbstractSelection, ModelEntity and
	/// PrimitiveModelEntity bases.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]	
	public class GeomObjectGroupSelectionImpl : GeomObjectGroupSelection
	{
		private VelteLix.GeomObjectGroupSelection r;

		internal GeomObjectGroupSelectionImpl(VelteLix.GeomObjectGroupSelection r)
		{
			this.r = r;
		}

		/// <summary>
		/// The ref parameter matches the COM interface signature. The array is passed to the engine
		/// unchanged and is never reassigned here, so the caller's array reference stays as it was.
		/// </summary>
		public GeomObjectGroupSelection addGroup(ref int[] details) 	
		{
			VelteLix.GeomObjectGroupSelection ret = r.addGroup( details);
			var retImpl = new GeomObjectGroupSelectionImpl((VelteLix.GeomObjectGroupSelection)ret);
			return retImpl;
		}

		public int[] group() 	
		{
			return r.group();
		}

		public int[] groupEntities(int detail) 	
		{
			return r.groupEntities(detail);
		}

		public string[] groupNames() 	
		{
			return r.groupNames();
		}

		public string groupObject(int detail) 	
		{
			return r.groupObject(detail);
		}

		public GeomObjectGroupSelection removeGroup(ref int[] details) 	
		{
			VelteLix.GeomObjectGroupSelection ret = r.removeGroup( details);
			var retImpl = new GeomObjectGroupSelectionImpl((VelteLix.GeomObjectGroupSelection)ret);
			return retImpl;
		}

		/**
		 * Sets the objects.
		 */
		public void set([Optional]object _o1, [Optional]object _o2, [Optional]object _o3) 
		{
			if (_o1 is string[] && _o2 is System.Reflection.Missing && _o3 is System.Reflection.Missing)
			{
				r.set((string[])_o1);
				return;
			}

			if (_o1 is string && (_o2 is int || _o2 is short) && _o3 is System.Reflection.Missing)
			{
				r.set((string)_o1,  Convert.ToInt32(_o2));
				return;
			}

			if (_o1 is string && _o2 is int[] && _o3 is System.Reflection.Missing)
			{
				r.set((string)_o1, (int[])_o2);
				return;
			}

			if (_o1 is string && (_o2 is int || _o2 is short) && _o3 is int[])
			{
				r.set((string)_o1,  Convert.ToInt32(_o2), (int[])_o3);
				return;
			}

			if (_o1 is string[] && _o2 is System.Reflection.Missing && _o3 is System.Reflection.Missing)
			{
				r.set((string[])_o1);
				return;
			}

			if (_o1 is string && (_o2 is int || _o2 is short) && _o3 is System.Reflection.Missing)
			{
				r.set((string)_o1,  Convert.ToInt32(_o2));
				return;
			}

			if (_o1 is string && _o2 is int[] && _o3 is System.Reflection.Missing)
			{
				r.set((string)_o1, (int[])_o2);
				return;
			}

			if (_o1 is string[] && _o2 is int[,] && _o3 is System.Reflection.Missing)
			{
				((VelteLix.GeomObjectSelection)r).set((string[])_o1, ConvertUtils.a2ja((int[,])_o2));
				return;
			}

			if (_o1 is string && (_o2 is int || _o2 is short) && _o3 is int[])
			{
				r.set((string)_o1,  Convert.ToInt32(_o2), (int[])_o3);
				return;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectGroupSelection.set");
		}

		public GeomObjectGroupSelection setGroup(ref int[] details) 	
		{
			VelteLix.GeomObjectGroupSelection ret = r.setGroup( details);
			var retImpl = new GeomObjectGroupSelectionImpl((VelteLix.GeomObjectGroupSelection)ret);
			return retImpl;
		}

		public int size() 	
		{
			return r.size();
		}

		/// <summary>
		/// Precedence makes the first test (_o1 is string &amp;&amp; _o2 is int) || _o2 is short,
		/// and the second test _o1 is int || (_o1 is short &amp;&amp; _o2 is Missing). A short
		/// second argument therefore enters the first branch whatever _o1 is, and an int first
		/// argument enters the second branch even when a second argument is supplied. The third
		/// test repeats the first, so it never adds a match.
		/// </summary>
		public int[] entities([Optional]object _o1, [Optional]object _o2) 
		{
			if (_o1 is string && _o2 is int || _o2 is short)
			{
				return ((VelteLix.GeomObjectSelection)r).entities((string)_o1, Convert.ToInt32(_o2));
			}

			// The single-argument form takes an entity dimension and is served by
			// AbstractSelection. The two-argument form takes an object name and a dimension and is
			// served by GeomObjectSelection.
			if (_o1 is int || _o1 is short && _o2 is System.Reflection.Missing)
			{
				return ((VelteLix.AbstractSelection)r).entities(Convert.ToInt32(_o1));
			}

			if (_o1 is string && _o2 is int || _o2 is short)
			{
				return ((VelteLix.GeomObjectSelection)r).entities((string)_o1, Convert.ToInt32(_o2));
			}

		throw new ArgumentException("Invalid argument type for function: GeomObjectGroupSelection.entities");
		}

		public string get_named() 	
		{
			return ((VelteLix.GeomObjectSelection)r).named();
		}

		/// <summary>
		/// The result is wrapped as the more general GeomObjectSelection, not as a group selection.
		/// </summary>
		public GeomObjectSelection named(string selTag) 	
		{
			VelteLix.GeomObjectSelection ret = ((VelteLix.GeomObjectSelection)r).named(selTag);
			var retImpl = new GeomObjectSelectionImpl((VelteLix.GeomObjectSelection)ret);
			return retImpl;
		}

		public string[] objects() 	
		{
			return ((VelteLix.GeomObjectSelection)r).objects();
		}

		public int[] dimension() 	
		{
			return ((VelteLix.AbstractSelection)r).dimension();
		}

		public string geom() 	
		{
			return ((VelteLix.AbstractSelection)r).geom();
		}

		public int[] interiorEntities(int dim) 	
		{
			return ((VelteLix.AbstractSelection)r).interiorEntities(dim);
		}

		public bool isGeom() 	
		{
			return ((VelteLix.AbstractSelection)r).isGeom();
		}

		public bool isGlobal() 	
		{
			return ((VelteLix.AbstractSelection)r).isGlobal();
		}

		public bool isInheriting() 	
		{
			return ((VelteLix.AbstractSelection)r).isInheriting();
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

		throw new ArgumentException("Invalid argument type for function: GeomObjectGroupSelection.docMarker");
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

		throw new ArgumentException("Invalid argument type for function: GeomObjectGroupSelection.help");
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

		public override String ToString() 
		{
			return ((Object)r).ToString();
		}

		public override int GetHashCode() 
		{
			return ((Object)r).GetHashCode();
		}

		/// <summary>
		/// Equality and hashing follow the wrapped engine object, as in the mesh feature wrapper,
		/// so each call that creates a new wrapper still compares equal to the existing one.
		/// </summary>
		public override bool Equals(Object obj) 
		{
			var cast = obj as GeomObjectGroupSelectionImpl;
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
