/*
 * Exposes selection features, and lists of them, to COM clients by passing each call on to a
 * VelteLix object held in the private field r. Methods that take optional object parameters check
 * the runtime types of the arguments they receive, treating Missing as an omitted argument. They
 * then pick the matching VelteLix overload, or throw ArgumentException when no pattern fits. When
 * a VelteLix result is itself a selection or model entity, it is wrapped in a new Impl instance,
 * so chained calls hand back fresh wrappers rather than this. Equality and hashing are taken from
 * the wrapped object, so two wrappers around the same underlying object compare equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
    /// this object only through the members of GeomObjectSelectionFeature.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class GeomObjectSelectionFeatureImpl : GeomObjectSelectionFeature
    {
        /// <summary>
        /// All state lives in this wrapped object; the class keeps nothing else. Several members
        /// cast it to GeomObjectSelection, AbstractSelection, ModelEntity or PrimitiveModelEntity,
        /// and each such cast throws InvalidCastException if the runtime object does not implement
        /// that type.
        /// </summary>
        private VelteLix.GeomObjectSelectionFeature r;

        /// <summary>
        /// Only code in this assembly can build wrappers. The argument is stored unchecked, so a
        /// null r is accepted here and fails with NullReferenceException on the first forwarded
        /// call.
        /// </summary>
        internal GeomObjectSelectionFeatureImpl(VelteLix.GeomObjectSelectionFeature r)
        {
            this.r = r;
        }

        /// <summary>
        /// Returns the flag to be used when deciding if a selection should be displayed in the GUI.
        /// </summary>
        // class name: GeomObjectSelectionFeature
        public bool get_show()
        {
            // The get_ prefix keeps this getter apart from the show(bool) setter, which shares the
            // VelteLix method name but has a different return type.
            return this.r.show();
        }

        /// <summary>
        /// Sets whether the selection is to be displayed in the GUI. Returns the selection object of this selection. 
        /// </summary>
        public GeomObjectSelectionFeature show(bool newShow)
        {
            // The VelteLix setter returns a selection feature, which gets a new wrapper. The
            // result is therefore a different .NET object from this, but Equals reports it equal
            // whenever the underlying object is the same.
            VelteLix.GeomObjectSelectionFeature r = this.r.show(newShow);

            GeomObjectSelectionFeature retVal = new GeomObjectSelectionFeatureImpl(r);
            return retVal;
        }
        
        /// <summary>
        /// Adds additional selected entities to the selection.
        /// </summary>
        public GeomObjectSelection add([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
			// Omitted COM optional arguments arrive as System.Reflection.Missing, so each branch
			// lists the exact argument shape it accepts. This first shape is a plain array of
			// object tags. A null argument matches no "is" test and falls through to the
			// ArgumentException at the end.
			if ((o1 is String[]) && (o2 is Missing) && (o3 is Missing))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).add((String[])o1);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			// One object tag plus a one-dimensional array of entity numbers, with no third
			// argument.
			if ((o1 is String) && (o2 is int[]) && (o3 is Missing))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).add((String)o1, (int[])o2);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			// Several tags plus a two-dimensional int array. The rectangular array goes through
			// ConvertUtils.a2ja before it reaches the VelteLix overload that takes the tag array.
			if ((o1 is String[]) && (o2 is int[,]) && (o3 is Missing))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).add((String[])o1, ConvertUtils.a2ja((int[,])o2));

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			// Tag, dimension and entity numbers. The dimension may be an int or a short, because
			// COM clients such as VB may pass a 16-bit value. For example, add("g1", (short)2, new
			// int[]{1,3}) matches here, and Convert.ToInt32 widens the 2 before forwarding.
			if ((o1 is String) && ((o2 is int) || (o2 is short)) && (o3 is int[])
			 || ((o1 is String) && (o2 is int) && (o3 is int[])))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).add((String)o1, System.Convert.ToInt32(o2), (int[])o3);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			// Any other mix of types, including a wrong arity or an int[] where an int[,] is
			// expected, ends here.
			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.add");
        }

        /// <summary>
        /// Adds all entities in the geometry that contains the selection to the selection.
        /// </summary>
        public GeomObjectSelection all([Optional]object o1)
        {
			// A single tag or an array of tags picks the overload. Calling with no argument
			// (Missing) or with null throws, so this method has no zero-argument form.
			if ((o1 is String))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).all((String)o1);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			if (o1 is String[])
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).all((String[])o1);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.all");
        }

        /// <summary>
        /// Clears all entities from the selection. 
        /// </summary>
        public GeomObjectSelection clear([Optional]object o1)
        {
			// Follows the same dispatch as all: one tag or an array of tags, and anything else
			// throws.
			if ((o1 is String))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).clear((String)o1);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			if ((o1 is String[]))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).clear((String[])o1);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.clear");
        }

        /// <summary>
        /// Returns an array with the indices of the entities in the selection. 
        /// </summary>
        public int[] entities([Optional]object o1, [Optional]object o2)
        {
			// A tag plus a dimension returns the entity numbers of that object at that dimension.
			// The result array is returned as received, without copying.
			if ((o1 is String) && ((o2 is int) || (o2 is short))
			 || ((o1 is String) && (o2 is int)))
			{
				int[] r = ((VelteLix.GeomObjectSelection)this.r).entities((String)o1, System.Convert.ToInt32(o2));

				return r;
			}

			// A lone numeric dimension with no second argument uses the AbstractSelection
			// overload. For example, entities((short)1) widens to 1 and returns the entities of
			// dimension 1 across the selection.
			if (((o1 is int) || (o1 is short)) && (o2 is Missing))
			{
				int[] r = ((VelteLix.AbstractSelection)this.r).entities(System.Convert.ToInt32(o1));

				return r;
			}

			if ((o1 is String) && ((o2 is int) || (o2 is short))
			 || ((o1 is String) && (o2 is int)))
			{
				int[] r = ((VelteLix.GeomObjectSelection)this.r).entities((String)o1, System.Convert.ToInt32(o2));

				return r;
			}

			// A tag with no dimension, or a dimension given as a long or a double, matches no
			// branch and throws.
			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.entities");
        }

        /// <summary>
        /// Initializes the selection.
        /// </summary>
        public GeomObjectSelection init([Optional]object o1)
        {
			// With no argument, init calls the parameterless overload. An explicit null is not
			// Missing, so init(null) throws rather than acting as init().
			if ((o1 is Missing))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).init();

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			// A numeric argument selects the overload that takes a dimension, and a short is
			// widened to int first.
			if (((o1 is int) || (o1 is short)))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).init(System.Convert.ToInt32(o1));

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.init");
        }

        /// <summary>
        /// Returns a string with the tag of the named selection.
        /// </summary>
        public string get_named()
        {
            // Getter paired with named(string) through the get_ prefix. It returns the tag as
            // VelteLix reports it.
            return ((VelteLix.GeomObjectSelection)r).named();
        }

        public GeomObjectSelection named(string selTag)
        {
            // The VelteLix setter returns a GeomObjectSelection, so the result is wrapped as a
            // GeomObjectSelectionImpl rather than as a feature wrapper.
            VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).named(selTag);

            GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
            return retVal;
        }

        /// <summary>
        /// Returns an array of strings with the tags of the objects in the selection.
        /// </summary>
        public string[] objects()
        {
            // The string array from VelteLix is returned directly to the caller.
            return ((VelteLix.GeomObjectSelection)r).objects();
        }

        /// <summary>
        /// Removes specified entities from the selection. 
        /// </summary>
        public GeomObjectSelection remove([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
			// Accepts the same four argument shapes as add, in the same order, and forwards them
			// to the VelteLix remove overloads.
			if ((o1 is String[]) && (o2 is Missing) && (o3 is Missing))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).remove((String[])o1);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			if ((o1 is String) && (o2 is int[]) && (o3 is Missing))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).remove((String)o1, (int[])o2);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			if ((o1 is String[]) && (o2 is int[,]) && (o3 is Missing))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).remove((String[])o1, ConvertUtils.a2ja((int[,])o2));

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			// The dimension may be int or short and is widened with Convert.ToInt32. The entity
			// numbers must be a one-dimensional int array.
			if ((o1 is String) && ((o2 is int) || (o2 is short)) && (o3 is int[])
			 || ((o1 is String) && (o2 is int) && (o3 is int[])))
			{
				VelteLix.GeomObjectSelection r = ((VelteLix.GeomObjectSelection)this.r).remove((String)o1, System.Convert.ToInt32(o2), (int[])o3);

				GeomObjectSelection retVal = new GeomObjectSelectionImpl(r);
				return retVal;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.remove");
        }

        /// <summary>
        /// Replaces the selection instead of adding to it and returns nothing. It accepts five
        /// argument shapes, one more than add and remove, because a tag with a single entity number
        /// also matches.
        /// </summary>
        public void set([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
			if ((o1 is String[]) && (o2 is Missing) && (o3 is Missing))
			{
				((VelteLix.GeomObjectSelection)this.r).set((String[])o1);

				return;
			}

			// Tag plus a single entity number, with no third argument. Its type tests are disjoint
			// from the int[] branch that follows, so the order of the two does not matter.
			if ((o1 is String) && ((o2 is int) || (o2 is short)) && (o3 is Missing)
			 || ((o1 is String) && (o2 is int) && (o3 is Missing)))
			{
				((VelteLix.GeomObjectSelection)this.r).set((String)o1, System.Convert.ToInt32(o2));

				return;
			}

			if ((o1 is String) && (o2 is int[]) && (o3 is Missing))
			{
				((VelteLix.GeomObjectSelection)this.r).set((String)o1, (int[])o2);

				return;
			}

			// The rectangular array is passed through ConvertUtils.a2ja, just as in add and
			// remove.
			if ((o1 is String[]) && (o2 is int[,]) && (o3 is Missing))
			{
				((VelteLix.GeomObjectSelection)this.r).set((String[])o1, ConvertUtils.a2ja((int[,])o2));

				return;
			}

			if ((o1 is String) && ((o2 is int) || (o2 is short)) && (o3 is int[])
			 || ((o1 is String) && (o2 is int) && (o3 is int[])))
			{
				((VelteLix.GeomObjectSelection)this.r).set((String)o1, System.Convert.ToInt32(o2), (int[])o3);

				return;
			}

			// A bare tag with no entity argument matches none of the five shapes and throws here.
			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.set");
        }

        // class name: AbstractSelection
        public int[] dimension()
        {
            // The AbstractSelection members below call r without a cast, so the VelteLix feature
            // type declares them directly.
            return this.r.dimension();
        }

        public string geom()
        {
            return this.r.geom();
        }

        public int[] interiorEntities(int dim)
        {
            // The dimension is passed unchecked to VelteLix, which decides how out-of-range values
            // are handled.
            return this.r.interiorEntities(dim);
        }

        public bool isGeom()
        {
            return this.r.isGeom();
        }

        public bool isGlobal()
        {
            return this.r.isGlobal();
        }

        public bool isInheriting()
        {
            return this.r.isInheriting();
        }

        // class name: ModelEntity
        public ModelEntity active(bool flag)
        {
            // ModelEntity setters wrap their result as ModelEntityImpl. A caller chaining from
            // this call therefore sees only ModelEntity members, not the selection members of this
            // class.
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).active(flag);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string get_author()
        {
            // get_author pairs with author(string). The same get_ pattern holds for comments,
            // label, model, name, tag and version below.
            return ((VelteLix.ModelEntity)r).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).author(name);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).comments(comment);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string dateCreated()
        {
            // These read-only members call r directly without a cast, unlike the getters above,
            // which cast to ModelEntity.
            return this.r.dateCreated();
        }

        public string dateModified()
        {
            return this.r.dateModified();
        }

        public string docMarker([Optional]object o1)
        {
			// With no argument, the parameterless docMarker is used; a string selects the other
			// overload. Null, or any non-string value, throws.
			if ((o1 is Missing))
			{
				string r = this.r.docMarker();

				return r;
			}

			if ((o1 is String))
			{
				string r = this.r.docMarker((String)o1);

				return r;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.docMarker");
        }

        public string help([Optional]object o1)
        {
			// Uses the same Missing-or-string dispatch as docMarker.
			if ((o1 is Missing))
			{
				string r = this.r.help();

				return r;
			}

			if ((o1 is String))
			{
				string r = this.r.help((String)o1);

				return r;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeature.help");
        }

        public string icon()
        {
            return this.r.icon();
        }

        public bool isActive()
        {
            return this.r.isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).label(label);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string lastModifiedBy()
        {
            return this.r.lastModifiedBy();
        }

        public string get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }

        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).model(modelTag);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).name(arg0);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).resetAuthor(name);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string scope()
        {
            return this.r.scope();
        }

        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }

        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).tag(tag);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public long timeCreated()
        {
            // The time values are returned as the long that VelteLix reports, with no conversion.
            return this.r.timeCreated();
        }

        public long timeModified()
        {
            return this.r.timeModified();
        }

        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }

        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).version(version);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        // class name: java.lang.Object
        public override string ToString()
        {
            // The cast to object makes the call go through the wrapped object's virtual ToString,
            // so the text comes from VelteLix rather than naming this wrapper type.
            return ((object)this.r).ToString();
        }

        public override int GetHashCode()
        {
            // The hash comes from r, matching Equals below, so two wrappers around one VelteLix
            // object hash alike in dictionaries and sets.
            return this.r.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // The "as" operator yields null both for a null argument and for any other type. A
            // GeomObjectSelectionImpl or ModelEntityImpl around the same VelteLix object is
            // therefore never equal to this wrapper.
            GeomObjectSelectionFeatureImpl g = obj as GeomObjectSelectionFeatureImpl;

            if ((g == null))
            {
                return false;
            }
            // Equality is decided by the wrapped objects, not by wrapper identity. This is why
            // results from show(bool) compare equal to the feature that produced them.
            return this.r.Equals(g.r);
        }

        // class name: PrimitiveModelEntity
        public PrimitiveModelEntity getContainer()
        {
            // The container comes back as a PrimitiveModelEntityImpl, exposing only
            // PrimitiveModelEntity members.
            VelteLix.PrimitiveModelEntity r = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();

            PrimitiveModelEntity retVal = new PrimitiveModelEntityImpl(r);
            return retVal;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
    }


    /// <summary>
    /// Adapts a VelteLix list of selection features for COM, using the same forwarding and wrapping
    /// scheme as the feature class above.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class GeomObjectSelectionFeatureListImpl : GeomObjectSelectionFeatureList
    {
        /// <summary>
        /// The single wrapped list object. Most members cast it to ModelEntityList of
        /// GeomObjectSelectionFeature or to ModelEntity, and these casts fail if the runtime object
        /// does not implement them.
        /// </summary>
        private VelteLix.GeomObjectSelectionFeatureList r;

        internal GeomObjectSelectionFeatureListImpl(VelteLix.GeomObjectSelectionFeatureList r)
        {
            this.r = r;
        }

        // class name: GeomObjectSelectionFeatureList
        public GeomObjectSelectionFeature create(string selectionTag, string selectionType)
        {
            // create is the one list member called on r without a cast. The feature it creates is
            // wrapped, so later calls on the result go through GeomObjectSelectionFeatureImpl.
            VelteLix.GeomObjectSelectionFeature r = this.r.create(selectionTag, selectionType);

            GeomObjectSelectionFeature retVal = new GeomObjectSelectionFeatureImpl(r);
            return retVal;
        }

        // class name: ModelEntityList<T>
        /// <summary>
        /// Use with CAUTION. Deletes all the elements of the model entity list.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).clear();
        }

        /// <summary>
        /// Copies an element tag element and then inserts the created copy at appropriate location of the model entity list. 
        /// </summary>
        public GeomObjectSelectionFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
			// Exactly two or three string arguments are accepted. With two, the third argument
			// must be Missing; a null third argument is neither Missing nor a string, so it
			// throws.
			if ((o1 is String) && (o2 is String) && (o3 is Missing))
			{
				VelteLix.GeomObjectSelectionFeature r = ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).copy((String)o1, (String)o2);

				GeomObjectSelectionFeature retVal = new GeomObjectSelectionFeatureImpl(r);
				return retVal;
			}

			// All three arguments are strings, so the three-argument ModelEntityList overload is
			// chosen.
			if ((o1 is String) && (o2 is String) && (o3 is String))
			{
				VelteLix.GeomObjectSelectionFeature r = ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).copy((String)o1, (String)o2, (String)o3);

				GeomObjectSelectionFeature retVal = new GeomObjectSelectionFeatureImpl(r);
				return retVal;
			}

			// Fewer than two strings, or any non-string argument, ends here.
			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeatureList.copy");
        }

        /// <summary>
        /// Copies the specified element and inserts the copy after the specified element. 
        /// </summary>
        public GeomObjectSelectionFeature copyTo(string newTag, string tag, string insertAfter)
        {
            // The three tags are forwarded in the order given, with no checks in this wrapper.
            VelteLix.GeomObjectSelectionFeature r = ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).copyTo(newTag, tag, insertAfter);

            GeomObjectSelectionFeature retVal = new GeomObjectSelectionFeatureImpl(r);
            return retVal;
        }

        /// <summary>
        /// Duplicates the specified element.
        /// </summary>
        public GeomObjectSelectionFeature duplicate(string newTag, string tag)
        {
            VelteLix.GeomObjectSelectionFeature r = ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).duplicate(newTag, tag);

            GeomObjectSelectionFeature retVal = new GeomObjectSelectionFeatureImpl(r);
            return retVal;
        }

        /// <summary>
        /// Duplicates the specified element and inserts the copy after the specified element. 
        /// </summary>
        public GeomObjectSelectionFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.GeomObjectSelectionFeature r = ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).duplicateTo(newTag, tag, insertAfter);

            GeomObjectSelectionFeature retVal = new GeomObjectSelectionFeatureImpl(r);
            return retVal;
        }

        /// <summary>
        /// Gets the selected element.
        /// </summary>
        public GeomObjectSelectionFeature get(string tag)
        {
            // The element found by tag is wrapped in a fresh feature wrapper on every call. Two
            // calls for the same tag give distinct wrappers that compare equal through Equals.
            VelteLix.GeomObjectSelectionFeature r = ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).get(tag);

            GeomObjectSelectionFeature retVal = new GeomObjectSelectionFeatureImpl(r);
            return retVal;
        }

        /// <summary>
        /// Returns the index of the specified feature.
        /// </summary>
        public int index(string tag)
        {
            // The index comes straight from VelteLix, so its base and its value for an unknown tag
            // are set there.
            return ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).index(tag);
        }

        /// <summary>
        /// Removes the element specified by the tag string from the container. 
        /// </summary>
        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).remove(tag);
        }

        /// <summary>
        /// Returns the size of the containers.
        /// </summary>
        public int size()
        {
            // size and tags read the list through the same ModelEntityList cast and return
            // VelteLix values unchanged.
            return ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).size();
        }

        /// <summary>
        /// Returns an array with tag names in the container.
        /// </summary>
        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r).tags();
        }

        /// <summary>
        /// Makes the specified tag unique.
        /// </summary>
        public string uniquetag(string tag)
        {
            // Returns the tag string that VelteLix produces. The list is not changed here, since
            // no element is created or renamed.
            return ((VelteLix.ModelEntityList<VelteLix.GeomObjectSelectionFeature>)this.r)
            .uniquetag(tag);
        }

        // class name: ModelEntity
        public ModelEntity active(bool flag)
        {
            // The ModelEntity members below repeat those of the feature class, but each one casts
            // r to ModelEntity first, because the list type is not shown to declare them itself.
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).active(flag);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).author(name);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).comments(comment);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }

        public string docMarker([Optional]object o1)
        {
			// Dispatch is Missing versus string, as in the feature class; only the type named in
			// the exception message differs.
			if ((o1 is Missing))
			{
				string r = ((VelteLix.ModelEntity)this.r).docMarker();

				return r;
			}

			if ((o1 is String))
			{
				string r = ((VelteLix.ModelEntity)this.r).docMarker((String)o1);

				return r;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeatureList.docMarker");
        }

        public string help([Optional]object o1)
        {
			// help accepts either nothing or a single string, and throws on anything else.
			if ((o1 is Missing))
			{
				string r = ((VelteLix.ModelEntity)this.r).help();

				return r;
			}

			if ((o1 is String))
			{
				string r = ((VelteLix.ModelEntity)this.r).help((String)o1);

				return r;
			}

			throw new ArgumentException("Invalid argument type for function: GeomObjectSelectionFeatureList.help");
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
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).label(label);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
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
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).model(modelTag);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).name(arg0);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        /// <summary>
        /// Wraps the VelteLix result as ModelEntityImpl, like the other setters here.
        /// </summary>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).resetAuthor(name);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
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
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).tag(tag);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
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
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity)this.r).version(version);

            ModelEntity retVal = new ModelEntityImpl(r);
            return retVal;
        }

        // class name: java.lang.Object
        public override string ToString()
        {
            // The object cast routes the call to the wrapped list's own ToString.
            return ((object)this.r).ToString();
        }

        public override int GetHashCode()
        {
            // Hashing through r keeps it consistent with Equals below.
            return ((object)this.r).GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // Only another list wrapper can be equal; any other type, or null, gives false.
            GeomObjectSelectionFeatureListImpl g = obj as GeomObjectSelectionFeatureListImpl;

            if ((g == null))
            {
                return false;
            }
            // Two list wrappers are equal when their wrapped VelteLix lists are equal.
            return this.r.Equals(g.r);
        }

        // class name: PrimitiveModelEntity
        public PrimitiveModelEntity getContainer()
        {
            // The wrapped list's container is returned in a new PrimitiveModelEntityImpl.
            VelteLix.PrimitiveModelEntity r = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();

            PrimitiveModelEntity retVal = new PrimitiveModelEntityImpl(r);
            return retVal;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
    }
}
