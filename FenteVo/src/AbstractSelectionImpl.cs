/*
 * Wraps a toolkit selection for COM clients and forwards each call to it. Selection queries return
 * the toolkit's arrays, strings and flags as they come, while calls that yield a toolkit entity
 * come back inside a new ModelEntity or PrimitiveModelEntity wrapper. Entity and container members
 * work by casting the held selection to the matching toolkit type on each call. Equality and
 * hashing use the held selection, so separate wrappers of one selection are equal.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// With no class interface generated, COM clients reach this object only through the
    /// AbstractSelection interface members.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class AbstractSelectionImpl : AbstractSelection
    {
        /// <summary>
        /// The wrapped toolkit selection, fixed at construction. Nothing checks it for null, so a
        /// null selection makes every member throw NullReferenceException.
        /// </summary>
        private VelteLix.AbstractSelection r;

        /// <summary>
        /// Internal, so instances come only from other wrappers in this assembly that hold a
        /// toolkit selection.
        /// </summary>
        internal AbstractSelectionImpl(VelteLix.AbstractSelection r) 
        {
            this.r = r;
        }

        public int[] dimension()
        {
            int[] r1 = r.dimension();
            return r1;
        }
    
        /// <summary>
        /// Accepts a boxed int or short because COM clients may pass either integer width, and
        /// Convert.ToInt32 widens a short, so a short 2 reaches the toolkit as int 2. The
        /// string-plus-integer form forwards the string first and the converted integer second. A
        /// null first argument with the second omitted matches neither form and ends at the
        /// ArgumentException.
        /// </summary>
        public int[] entities([Optional] object o1,[Optional] object o2)
        {
            if (o1 is int||o1 is short && o2 is System.Reflection.Missing)
            {
                int[] r1 = r.entities(Convert.ToInt32(o1));
                return r1;
            }
            if (o1 is string && o2 is int||o2 is short)
            {
                int[] r1 = r.entities((string)o1,Convert.ToInt32(o2));
                return r1;
            }
            throw new ArgumentException("Invalid argument type for function: AbstractSelection.entities");
        }
    
        public string geom()
        {
            string r1 = r.geom();
            return r1;
        }
    
        /// <summary>
        /// Takes a typed int, so unlike entities it needs no dispatch on boxed arguments and is
        /// passed straight to the toolkit.
        /// </summary>
        public int[] interiorEntities(int dim)
        {
            int[] r1 = r.interiorEntities(dim);
            return r1;
        }
    
        public bool isGeom()
        {
            bool r1 = r.isGeom();
            return r1;
        }
    
        public bool isGlobal()
        {
            bool r1 = r.isGlobal();
            return r1;
        }
    
        public bool isInheriting()
        {
            bool r1 = r.isInheriting();
            return r1;
        }
    
        public string[] objects()
        {
            string[] r1 = r.objects();
            return r1;
        }
    
        /// <summary>
        /// The ModelEntity members below cast the selection to VelteLix.ModelEntity on every call
        /// and wrap any returned entity as a plain ModelEntity, so that result no longer exposes
        /// the selection members.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).active(flag);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string get_author()
        {
            return ((VelteLix.ModelEntity) r).author();
        }
    
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).author(name);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string get_comments()
        {
            return ((VelteLix.ModelEntity) r).comments();
        }
    
        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).comments(comment);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity) r).dateCreated();
        }
    
        public string dateModified()
        {
            return ((VelteLix.ModelEntity) r).dateModified();
        }
    
        /// <summary>
        /// An omitted argument arrives as System.Reflection.Missing and selects the parameterless
        /// overload, and a string selects the other; null or any other type throws
        /// ArgumentException.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return((VelteLix.ModelEntity) r).docMarker();
            }
            if (o1 is string)
            {
                return((VelteLix.ModelEntity) r).docMarker((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: AbstractSelection.docMarker");
        }
    
        /// <summary>
        /// Same dispatch as docMarker: Missing calls help(), a string calls help(string), and
        /// anything else throws.
        /// </summary>
        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return((VelteLix.ModelEntity) r).help();
            }
            if (o1 is string)
            {
                return((VelteLix.ModelEntity) r).help((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: AbstractSelection.help");
        }
    
        public string icon()
        {
            return ((VelteLix.ModelEntity) r).icon();
        }
    
        public bool isActive()
        {
            return ((VelteLix.ModelEntity) r).isActive();
        }
    
        public string get_label()
        {
            return ((VelteLix.ModelEntity) r).label();
        }
    
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).label(label);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity) r).lastModifiedBy();
        }
    
        public string get_model()
        {
            return ((VelteLix.ModelEntity) r).model();
        }
    
        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).model(modelTag);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string get_name()
        {
            return ((VelteLix.ModelEntity) r).name();
        }
    
        public ModelEntity name(string name)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).name(name);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).resetAuthor(name);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public string scope()
        {
            return ((VelteLix.ModelEntity) r).scope();
        }
    
        public string get_tag()
        {
            return ((VelteLix.ModelEntity) r).tag();
        }
    
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).tag(tag);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity) r).timeCreated();
        }
    
        public long timeModified()
        {
            return ((VelteLix.ModelEntity) r).timeModified();
        }
    
        public string get_version()
        {
            return ((VelteLix.ModelEntity) r).version();
        }
    
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity r1 = ((VelteLix.ModelEntity) r).version(version);
    	    ModelEntity r2 = (ModelEntity) new ModelEntityImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// These three overrides defer to the wrapped selection, so a hash set or dictionary keyed
        /// on wrappers treats two wrappers of one toolkit selection as the same key.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }
    
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
    
        public override bool Equals(object obj)
        {
            // A null argument or any other wrapper type gives null here and therefore false, even
            // when it holds the same toolkit object.
            AbstractSelectionImpl other = obj as AbstractSelectionImpl;
            if (other == null)
            {
                return false;
            }
            return r.Equals(other.r);
        }
    
        /// <summary>
        /// Throws InvalidCastException if the wrapped selection is not a
        /// VelteLix.PrimitiveModelEntity.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity r1 = ((VelteLix.PrimitiveModelEntity) r).getContainer();
    	    PrimitiveModelEntity r2 = (PrimitiveModelEntity) new PrimitiveModelEntityImpl(r1);
            return r2;
        }
    
        /// <summary>
        /// Uses the same cast as getContainer, so it throws InvalidCastException under the same
        /// condition.
        /// </summary>
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity) r).getDisplayString();
        }
    
    }
}
