/*
 * Serves one selection entity to COM clients by holding a single VelteLix.SelectionEntity
 * reference and answering each call from it. Getters return the wrapped object's strings, flags
 * and times as given. Setters and entity-returning accessors build a new wrapper around the result
 * on every call, so two calls never yield the same wrapper instance and identity has to be checked
 * with Equals. Loosely typed optional arguments are sorted by runtime type before the matching
 * overload is called.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace FenteVo
{
    /// <summary>
    /// COM wrapper around a VelteLix.SelectionEntity. Every member forwards to the wrapped object,
    /// and any object returned is wrapped again in a COM-visible class. ClassInterfaceType.None
    /// means COM clients only see the members of the SelectionEntity interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SelectionEntityImpl : SelectionEntity
    {
        /// <summary>
        /// The wrapped object. It is set once by the constructor, and every member reads it,
        /// casting it to whichever VelteLix interface declares the member being forwarded.
        /// </summary>
        private VelteLix.SelectionEntity r;

        /// <summary>
        /// With no public parameterless constructor, COM clients cannot create this class
        /// themselves. Instances come from code in this assembly that already holds a VelteLix
        /// object.
        /// </summary>
        internal SelectionEntityImpl(VelteLix.SelectionEntity r)
        {
            this.r = r;
        }

        public LocalSelection selection()
        {
            // The returned selection is wrapped as a LocalSelectionImpl, so clients get the
            // LocalSelection interface for it.
            var tmp1 = r.selection();
            LocalSelection tmp2 = new LocalSelectionImpl(tmp1);
            return tmp2;
        }

        public ModelEntity active(bool flag)
        {
            // Setters like this one wrap the result as a ModelEntityImpl, not a
            // SelectionEntityImpl, so the caller receives the ModelEntity interface rather than
            // this one.
            var tmp1 = ((VelteLix.ModelEntity)(r)).active(flag);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        /// <summary>
        /// The get_ form reads the value with no argument; author(string) below writes it and
        /// returns a wrapper.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)(r)).author();

        }


        public ModelEntity author(string name)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).author(name);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public string get_comments()
        {
            return ((VelteLix.ModelEntity)(r)).comments();

        }


        public ModelEntity comments(string comment)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).comments(comment);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)(r)).dateCreated();
        }


        public string dateModified()
        {
            return ((VelteLix.ModelEntity)(r)).dateModified();
        }


        public string docMarker([Optional] object o1)
        {
            // When a COM client omits an [Optional] object argument, it arrives as
            // System.Reflection.Missing, which selects the no-argument overload. A null or
            // non-string value matches neither branch and throws ArgumentException.
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)(r)).docMarker();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity)(r)).docMarker((string)o1);
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionEntity.docMarker");
        }


        public string help([Optional] object o1)
        {
            // Uses the same split as docMarker: an omitted argument calls help(), a string calls
            // help(string), and anything else throws.
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)(r)).help();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity)(r)).help((string)o1);
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionEntity.help");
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
            var tmp1 = ((VelteLix.ModelEntity)(r)).label(label);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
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
            var tmp1 = ((VelteLix.ModelEntity)(r)).model(modelTag);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public string get_name()
        {
            return ((VelteLix.ModelEntity)(r)).name();

        }


        public ModelEntity name(string arg0)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).name(arg0);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public ModelEntity resetAuthor(string name)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).resetAuthor(name);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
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
            var tmp1 = ((VelteLix.ModelEntity)(r)).tag(tag);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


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
            var tmp1 = ((VelteLix.ModelEntity)(r)).version(version);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        /// <summary>
        /// ToString, GetHashCode and Equals all defer to the wrapped object. Two wrappers of the
        /// same VelteLix object therefore hash and compare alike, even though each call builds a
        /// new wrapper.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }


        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // Only another SelectionEntityImpl can be equal. A raw VelteLix object, null, or a
            // wrapper of another class returns false even when it holds the same underlying
            // object.
            SelectionEntityImpl o = obj as SelectionEntityImpl;
            if (o == null)
                return false;
            return r.Equals(o.r);
        }


        public PrimitiveModelEntity getContainer()
        {
            // Casts the wrapped object to another VelteLix interface. If the object does not
            // implement it, this throws InvalidCastException instead of returning null.
            var tmp1 = ((VelteLix.PrimitiveModelEntity)(r)).getContainer();
            PrimitiveModelEntity tmp2 = new PrimitiveModelEntityImpl(tmp1);
            return tmp2;
        }


        /// <summary>
        /// Also goes through the PrimitiveModelEntity cast, so it can fail the same way
        /// getContainer does.
        /// </summary>
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)(r)).getDisplayString();
        }
    }
}
