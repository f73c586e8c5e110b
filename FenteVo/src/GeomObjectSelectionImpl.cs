/*
 * Exposes a geometry-object selection to COM clients by holding one VelteLix selection and
 * forwarding every call to it. The loosely typed methods take optional object arguments, test
 * their runtime types in a fixed order, and call the first typed overload whose pattern matches.
 * Methods that return a selection, model entity or container wrap the result in a newly created
 * wrapper, so chained calls stay on the COM side. Getters and setters of one property are split
 * into a get_ method and a same-named method that takes the new value. Equality and hashing defer
 * to the wrapped object.
 */
using System;

namespace FenteVo {

    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-visible wrapper over a VelteLix.GeomObjectSelection. Each loosely typed method checks
    /// its arguments' runtime types in turn, forwards to the matching typed overload, and throws
    /// ArgumentException when no combination matches. Results that are selections or entities come
    /// back as new wrapper objects.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeomObjectSelectionImpl
        : GeomObjectSelection
    {
        /// <summary>
        /// The wrapped selection that every member forwards to; it is set only by the constructor
        /// and never reassigned.
        /// </summary>
        VelteLix.GeomObjectSelection r;

        /// <summary>
        /// Internal, so only code in this assembly can create wrappers; no null check is made, so a
        /// null selection only fails later, with a NullReferenceException on the first forwarded
        /// call.
        /// </summary>
        internal GeomObjectSelectionImpl(VelteLix.GeomObjectSelection r)
        {
            this.r = r;
        }

        /// <summary>
        /// Argument patterns are tested top to bottom and the first match wins; an argument the
        /// caller omits arrives as System.Reflection.Missing, which is how the shorter forms are
        /// told apart from the longer ones.
        /// </summary>
        public GeomObjectSelection add([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            // The one-argument form requires the other two to be omitted; an explicit null is not
            // Missing, so add(names, null) matches no pattern and throws.
            if (o1 is string[] && (o2 is System.Reflection.Missing) && (o3 is System.Reflection.Missing))
            {
                VelteLix.GeomObjectSelection tmp___ = r.add((string[])o1);
                // Each call builds a fresh wrapper around whatever the underlying add returned, so
                // the result is not this wrapper object even when the underlying selection is the
                // same one.
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            if (o1 is string && o2 is int[] && (o3 is System.Reflection.Missing))
            {
                VelteLix.GeomObjectSelection tmp___ = r.add((string)o1, (int[])o2);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            // The rectangular int array is passed through ConvertUtils.a2ja, and the typed
            // overload receives that conversion's result rather than the int[,] itself.
            if (o1 is string[] && o2 is int[,] && (o3 is System.Reflection.Missing))
            {
                VelteLix.GeomObjectSelection tmp___ = r.add((string[])o1, ConvertUtils.a2ja((int[,])o2));
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            if (o1 is string && o2 is int || o2 is short && (o3 is int[]))
            {
                VelteLix.GeomObjectSelection tmp___ = r.add((string)o1, Convert.ToInt32(o2), (int[])o3);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.add");
        }

        /// <summary>
        /// A lone string and a string array go to different overloads; an omitted argument matches
        /// neither test, so all() with no argument throws.
        /// </summary>
        public GeomObjectSelection all([Optional] object o1)
        {
            if (o1 is string)
            {
                VelteLix.GeomObjectSelection tmp___ = r.all((string)o1);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            if (o1 is string[])
            {
                VelteLix.GeomObjectSelection tmp___ = r.all((string[])o1);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.all");
        }

        /// <summary>
        /// Dispatches exactly like all: string or string array, and anything else, including an
        /// omitted argument, throws.
        /// </summary>
        public GeomObjectSelection clear([Optional] object o1)
        {
            if (o1 is string)
            {
                VelteLix.GeomObjectSelection tmp___ = r.clear((string)o1);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            if (o1 is string[])
            {
                VelteLix.GeomObjectSelection tmp___ = r.clear((string[])o1);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.clear");
        }

        /// <summary>
        /// Returns the underlying int array unwrapped. Convert.ToInt32 accepts a 16-bit short as
        /// well as an int, so a short 2 is forwarded as the int 2.
        /// </summary>
        public int[] entities([Optional] object o1, [Optional] object o2)
        {
            if ((o1 is string && o2 is int || o2 is short))
            {
                return r.entities((string)o1, Convert.ToInt32(o2));

            }
            if ((o1 is int || o1 is short && (o2 is System.Reflection.Missing)))
            {
                return r.entities(Convert.ToInt32(o1));

            }
            throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.entities");
        }

        /// <summary>
        /// The omitted-argument test comes first and selects the no-argument overload; an int or
        /// short goes to the one-argument overload, and null or any other type throws.
        /// </summary>
        public GeomObjectSelection init([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                VelteLix.GeomObjectSelection tmp___ = r.init();
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            if ((o1 is int || o1 is short))
            {
                // Convert.ToInt32 widens a short without loss, so (short)3 reaches the typed
                // overload as 3.
                VelteLix.GeomObjectSelection tmp___ = r.init(Convert.ToInt32(o1));
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.init");
        }

        /// <summary>
        /// Reading the named value uses get_named, while named(selTag) passes a value and returns a
        /// new wrapper; author, comments, label, model, name, tag and version follow the same
        /// split.
        /// </summary>
        public string get_named()
        {
            return r.named();
        }

        public GeomObjectSelection named(string selTag)
        {
            VelteLix.GeomObjectSelection tmp___ = r.named(selTag);
            GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
            return ret___;
        }

        /// <summary>
        /// Hands back the array obtained from the wrapped selection directly; this method makes no
        /// copy of it.
        /// </summary>
        public string[] objects()
        {
            string[] tmp___ = r.objects();
            return tmp___;
        }

        /// <summary>
        /// Accepts the same argument patterns as add, in the same order, and forwards to the
        /// matching remove overload.
        /// </summary>
        public GeomObjectSelection remove([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string[] && (o2 is System.Reflection.Missing) && (o3 is System.Reflection.Missing))
            {
                VelteLix.GeomObjectSelection tmp___ = r.remove((string[])o1);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            if (o1 is string && o2 is int[] && (o3 is System.Reflection.Missing))
            {
                VelteLix.GeomObjectSelection tmp___ = r.remove((string)o1, (int[])o2);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            if (o1 is string[] && o2 is int[,] && (o3 is System.Reflection.Missing))
            {
                // As in add, the two-dimensional index array goes through ConvertUtils.a2ja before
                // the call.
                VelteLix.GeomObjectSelection tmp___ = r.remove((string[])o1, ConvertUtils.a2ja((int[,])o2));
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            if (o1 is string && o2 is int || o2 is short && (o3 is int[]))
            {
                VelteLix.GeomObjectSelection tmp___ = r.remove((string)o1, Convert.ToInt32(o2), (int[])o3);
                GeomObjectSelection ret___ = new GeomObjectSelectionImpl(tmp___);
                return ret___;

            }
            throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.remove");
        }

        /// <summary>
        /// Returns nothing, so the branches form a single if-else chain that either calls one
        /// overload or throws. The two string-and-integer forms differ only in o3: set("geom1",
        /// (short)3) has o3 omitted and calls r.set("geom1", 3), while passing an int array as o3
        /// selects the three-argument overload.
        /// </summary>
        public void set([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string[] && (o2 is System.Reflection.Missing) && (o3 is System.Reflection.Missing))
            {
                r.set((string[])o1);

            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is System.Reflection.Missing))
            {
                r.set((string)o1, Convert.ToInt32(o2));

            }
            else if (o1 is string && o2 is int[] && (o3 is System.Reflection.Missing))
            {
                // Comes after the string-and-integer branch, but the two cannot both match,
                // because o2 is tested as an int or short there and as an int array here.
                r.set((string)o1, (int[])o2);

            }
            else if (o1 is string[] && o2 is int[,] && (o3 is System.Reflection.Missing))
            {
                r.set((string[])o1, ConvertUtils.a2ja((int[,])o2));

            }
            else if (o1 is string && (o2 is int || o2 is short) && (o3 is int[]))
            {
                r.set((string)o1, Convert.ToInt32(o2), (int[])o3);

            }
            else
            {
                throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.set");
            }
        }

        public int[] dimension()
        {
            return r.dimension();
        }

        public string geom()
        {
            return r.geom();
        }

        /// <summary>
        /// Forwards dim unchanged; no range check is made here.
        /// </summary>
        public int[] interiorEntities(int dim)
        {
            return r.interiorEntities(dim);
        }

        public Boolean isGeom()
        {
            return r.isGeom();
        }

        public Boolean isGlobal()
        {
            return r.isGlobal();
        }

        public Boolean isInheriting()
        {
            return r.isInheriting();
        }

        /// <summary>
        /// The setters inherited from the entity side return a ModelEntity wrapper, not a
        /// GeomObjectSelection wrapper, so a caller chaining from them loses the selection methods.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity tmp___ = r.active(flag);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
        }

        public string get_author()
        {
            return r.author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity tmp___ = r.author(name);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
        }

        public string get_comments()
        {
            return r.comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity tmp___ = r.comments(comment);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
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
        /// Returns a string in both cases. The omitted form calls the no-argument overload, a
        /// string calls the one-argument overload, and null or any other type throws.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                string tmp___ = r.docMarker();
                return tmp___;

            }
            if (o1 is string)
            {
                string tmp___ = r.docMarker((string)o1);
                return tmp___;

            }
            throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.docMarker");
        }

        /// <summary>
        /// Dispatches like docMarker: the no-argument overload when omitted, the string overload
        /// otherwise.
        /// </summary>
        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                string tmp___ = r.help();
                return tmp___;

            }
            if (o1 is string)
            {
                string tmp___ = r.help((string)o1);
                return tmp___;

            }
            throw new ArgumentException("Invalid argument type for function: GeomObjectSelection.help");
        }

        public string icon()
        {
            return r.icon();
        }

        public Boolean isActive()
        {
            return r.isActive();
        }

        public string get_label()
        {
            return r.label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity tmp___ = r.label(label);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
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
            VelteLix.ModelEntity tmp___ = r.model(modelTag);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
        }

        public string get_name()
        {
            return r.name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity tmp___ = r.name(arg0);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity tmp___ = r.resetAuthor(name);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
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
            VelteLix.ModelEntity tmp___ = r.tag(tag);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
        }

        /// <summary>
        /// The long value is passed through as received, with no conversion here.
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
            VelteLix.ModelEntity tmp___ = r.version(version);
            ModelEntity ret___ = new ModelEntityImpl(tmp___);
            return ret___;
        }

        /// <summary>
        /// Text comes from the wrapped selection, so the wrapper shows the same string as the
        /// object it holds.
        /// </summary>
        public override string ToString()
        {
            var tmp___ = r.ToString();
            return tmp___;
        }

        /// <summary>
        /// Hashes the wrapped selection so that two wrappers which Equals treats as equal also hash
        /// alike, which keeps dictionary and set lookups consistent.
        /// </summary>
        public override Int32 GetHashCode()
        {
            var tmp___ = r.GetHashCode();
            return tmp___;
        }

        public override Boolean Equals(System.Object obj)
        {
            // The as-cast makes null, and any object that is not a GeomObjectSelectionImpl,
            // compare unequal, even a different wrapper type around the same underlying object.
            var o = obj as GeomObjectSelectionImpl;
            if (o == null)
            {
                return false;
            }
            // Equality is that of the wrapped selections, not wrapper identity, so two wrappers
            // created by separate calls can compare equal.
            Boolean tmp___ = r.Equals(o.r);
            return tmp___;
        }

        /// <summary>
        /// The container is wrapped as a PrimitiveModelEntityImpl, so the caller gets the
        /// primitive-entity interface rather than a selection.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity tmp___ = r.getContainer();
            PrimitiveModelEntity ret___ = new PrimitiveModelEntityImpl(tmp___);
            return ret___;
        }

        public string getDisplayString()
        {
            return r.getDisplayString();
        }

    }
}
