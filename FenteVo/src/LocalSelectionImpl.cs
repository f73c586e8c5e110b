
/*
 * Exposes a VelteLix.LocalSelection to COM clients through the LocalSelection interface,
 * forwarding each call to the single wrapped instance in r. Calls that hand back another entity
 * wrap the result in a new LocalSelectionImpl, SelectionImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl, so a caller can keep chaining calls on the COM side. Members belonging
 * to the selection, abstract-selection, model-entity and primitive-model-entity types reach r
 * through casts to those VelteLix types, and each cast throws InvalidCastException if r does not
 * implement that type. Methods with optional object parameters pick a VelteLix overload at run
 * time from the boxed argument types, reading System.Reflection.Missing as an omitted argument.
 */
namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM clients
    /// reach these members only through the interfaces the class implements.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class LocalSelectionImpl : LocalSelection
    {

        /// <summary>
        /// Only code in this assembly can create a wrapper. The argument is stored without a null
        /// check, so a null r fails with NullReferenceException on the first forwarded call rather
        /// than here.
        /// </summary>
        internal LocalSelectionImpl(VelteLix.LocalSelection r)
        {
            this.r = r;
        }

        /// <summary>
        /// Reads the value through the parameterless r.named(). The one-argument named below is the
        /// call that passes a tag in and returns a wrapper.
        /// </summary>
        public string get_named()
        {
            return r.named();
        }

        /// <summary>
        /// Each call allocates a new wrapper even if r returns itself, so the result is not the
        /// same reference as this. Equals still reports the two as equal when both wrap the same
        /// VelteLix instance.
        /// </summary>
        public LocalSelection named(string selTag)
        {
            VelteLix.LocalSelection _result_java = r.named(selTag);

            LocalSelection _result_com = new LocalSelectionImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// The array is declared ref to match the interface, but this method passes it on unchanged
        /// and never reassigns it, so the caller's variable still refers to the same array
        /// afterwards. The result comes back as a SelectionImpl rather than a LocalSelectionImpl.
        /// </summary>
        public Selection add(ref int[] entities)
        {
            VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).add(entities);

            Selection _result_com = new SelectionImpl(_result_java);

            return _result_com;
        }

        public Selection all()
        {
            VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).all();

            Selection _result_com = new SelectionImpl(_result_java);

            return _result_com;
        }

        public Selection allGeom()
        {
            VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).allGeom();

            Selection _result_com = new SelectionImpl(_result_java);

            return _result_com;
        }

        public Selection allVoids()
        {
            VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).allVoids();

            Selection _result_com = new SelectionImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// Chooses the overload from the boxed argument types. An int first argument, or a short
        /// with no second argument, calls Selection.entities with that number, so
        /// entities((short)2) becomes entities(2). A string followed by an int or short calls
        /// AbstractSelection.entities with both, as in entities("geom1", 1). Calling with no
        /// arguments makes both Missing, matches neither branch and throws ArgumentException.
        /// </summary>
        public int[] entities([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2)
        {
            if (o1 is int || (o1 is short && o2 is System.Reflection.Missing))
            {
                return ((VelteLix.Selection)(r)).entities(System.Convert.ToInt32(o1));
            }
            else if ((o1 is string && o2 is int) || o2 is short)
            {
                return ((VelteLix.AbstractSelection)(r)).entities((string)o1, System.Convert.ToInt32(o2));
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: LocalSelection.entities");
        }

        /// <summary>
        /// Parameterless read through the AbstractSelection cast; the geom method below takes
        /// arguments and returns a Selection wrapper instead.
        /// </summary>
        public string get_geom()
        {
            return ((VelteLix.AbstractSelection)(r)).geom();
        }

        /// <summary>
        /// Selects one of four overloads by how many arguments are present and their types.
        /// ("geom1") and (2) are one-argument forms, ("geom1", 2) is the two-argument form and
        /// ("geom1", 2, 1, new string[] { "x" }) is the four-argument form. Each shorter form
        /// requires the remaining arguments to be Missing, so passing unexpected extra arguments
        /// throws ArgumentException instead of dropping them. Shorts are widened with
        /// Convert.ToInt32 so that clients passing 16-bit integers reach the same overloads.
        /// </summary>
        public Selection geom([System.Runtime.InteropServices.Optional] object o1, [System.Runtime.InteropServices.Optional] object o2, [System.Runtime.InteropServices.Optional] object o3, [System.Runtime.InteropServices.Optional] object o4)
        {
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
            {
                VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).geom((string)o1);

                Selection _result_com = new SelectionImpl(_result_java);

                return _result_com;
            }
            else if ((o1 is int || o1 is short) && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
            {
                VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).geom(System.Convert.ToInt32(o1));

                Selection _result_com = new SelectionImpl(_result_java);

                return _result_com;
            }
            else if ((o1 is string && (o2 is int || o2 is short)) && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
            {
                VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).geom((string)o1, System.Convert.ToInt32(o2));

                Selection _result_com = new SelectionImpl(_result_java);

                return _result_com;
            }
            else if ((o1 is string && (o2 is int || o2 is short)) && ((o3 is int || o3 is short) && o4 is string[]))
            {
                VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).geom((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string[])o4);

                Selection _result_com = new SelectionImpl(_result_java);

                return _result_com;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: LocalSelection.geom");
        }

        public Selection global()
        {
            VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).global();

            Selection _result_com = new SelectionImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// The flag goes straight to r.inherit, and the result is wrapped as a Selection.
        /// </summary>
        public Selection inherit(bool flag)
        {
            VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).inherit(flag);

            Selection _result_com = new SelectionImpl(_result_java);

            return _result_com;
        }

        public int inputDimension()
        {
            return ((VelteLix.Selection)(r)).inputDimension();
        }

        public int[] inputEntities()
        {
            return ((VelteLix.Selection)(r)).inputEntities();
        }

        /// <summary>
        /// The parameter is marked optional for COM, yet an omitted argument arrives as Missing,
        /// matches no branch and throws, so callers must always supply an int or short.
        /// </summary>
        public int[] interiorEntities([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is int || o1 is short)
            {
                return ((VelteLix.Selection)(r)).interiorEntities(System.Convert.ToInt32(o1));
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: LocalSelection.interiorEntities");
        }

        public bool isGeom()
        {
            return ((VelteLix.Selection)(r)).isGeom();
        }

        public bool isGlobal()
        {
            return ((VelteLix.Selection)(r)).isGlobal();
        }

        public bool isInheriting()
        {
            return ((VelteLix.Selection)(r)).isInheriting();
        }

        /// <summary>
        /// As with add, the array reference is passed through and not reassigned, and the result is
        /// wrapped in a new SelectionImpl.
        /// </summary>
        public Selection remove(ref int[] entities)
        {
            VelteLix.Selection _result_java = ((VelteLix.Selection)(r)).remove(entities);

            Selection _result_com = new SelectionImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// Unlike add and remove this returns nothing, so a caller keeps working with this wrapper
        /// after the call.
        /// </summary>
        public void set(ref int[] entities)
        {
            ((VelteLix.Selection)(r)).set(entities);
        }

        public int[] dimension()
        {
            return ((VelteLix.AbstractSelection)(r)).dimension();
        }

        public string[] objects()
        {
            return ((VelteLix.AbstractSelection)(r)).objects();
        }

        /// <summary>
        /// This method and the model-entity calls after it cast r to VelteLix.ModelEntity. Those
        /// that return an entity wrap it in a ModelEntityImpl, so a chained result exposes only the
        /// model-entity interface.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).active(flag);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public string get_author()
        {
            return ((VelteLix.ModelEntity)(r)).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).author(name);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)(r)).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).comments(comment);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)(r)).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)(r)).dateModified();
        }

        /// <summary>
        /// An omitted argument arrives as Missing and selects the parameterless overload, while a
        /// string selects the one-argument overload. A null argument is neither Missing nor a
        /// string and so throws ArgumentException.
        /// </summary>
        public string docMarker([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)(r)).docMarker();
            else if (o1 is string)
                return ((VelteLix.ModelEntity)(r)).docMarker((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: LocalSelection.docMarker");
        }

        /// <summary>
        /// Same dispatch as docMarker: omitted calls the parameterless form, a string calls the
        /// one-argument form, and anything else, null included, throws.
        /// </summary>
        public string help([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)(r)).help();
            else if (o1 is string)
                return ((VelteLix.ModelEntity)(r)).help((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: LocalSelection.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)(r)).icon();
        }

        public bool isActive()
        {
            return ((VelteLix.ModelEntity)(r)).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)(r)).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).label(label);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)(r)).lastModifiedBy();
        }

        public string get_model()
        {
            return ((VelteLix.ModelEntity)(r)).model();
        }

        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).model(modelTag);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)(r)).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).name(arg0);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).resetAuthor(name);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public string scope()
        {
            return ((VelteLix.ModelEntity)(r)).scope();
        }

        public string get_tag()
        {
            return ((VelteLix.ModelEntity)(r)).tag();
        }

        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).tag(tag);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        /// <summary>
        /// The long from r is returned unchanged; this wrapper applies no unit or epoch conversion.
        /// </summary>
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)(r)).timeCreated();
        }

        public long timeModified()
        {
            return ((VelteLix.ModelEntity)(r)).timeModified();
        }

        public string get_version()
        {
            return ((VelteLix.ModelEntity)(r)).version();
        }

        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity _result_java = ((VelteLix.ModelEntity)(r)).version(version);

            ModelEntity _result_com = new ModelEntityImpl(_result_java);

            return _result_com;
        }

        public override string ToString()
        {
            return r.ToString();
        }

        /// <summary>
        /// Hashes the wrapped object so that the hash code agrees with Equals: two wrappers around
        /// the same instance hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        /// <summary>
        /// Only another LocalSelectionImpl can compare equal; null or a wrapper of another class,
        /// even one around the same VelteLix object, returns false. Otherwise equality is decided
        /// by the wrapped objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            LocalSelectionImpl _proxy = obj as LocalSelectionImpl;
            if (_proxy == null)
                return false;
            else
                return r.Equals(_proxy.r);
        }

        /// <summary>
        /// The container is wrapped as a PrimitiveModelEntityImpl whatever its concrete VelteLix
        /// type.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity _result_java = ((VelteLix.PrimitiveModelEntity)(r)).getContainer();

            PrimitiveModelEntity _result_com = new PrimitiveModelEntityImpl(_result_java);

            return _result_com;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)(r)).getDisplayString();
        }

        /// <summary>
        /// The one wrapped instance. Only the constructor assigns it, and every member of the class
        /// reads it.
        /// </summary>
        private VelteLix.LocalSelection r;
    }
}
