/*
 * Exposes a VelteLix.Group to COM clients by forwarding every call to the wrapped object r.
 * Group's own members call r directly without a cast, while the ModelEntity and
 * PrimitiveModelEntity members cast r to those interfaces first. VelteLix objects that come back
 * are wrapped in a new Impl object, and strings and scalars are returned unchanged. The wrapper
 * holds no state besides r.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// No class interface is generated, and the only constructor is internal, so COM clients
    /// receive instances only as return values from other wrappers, such as paramName below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class GroupImpl : Group
    { 
        //--------------------------------
        // private properties
        //--------------------------------

        private VelteLix.Group r;

        //--------------------------------
        // Constructor
        //--------------------------------

        /**
        * Constructs an GroupImpl
        */
        internal GroupImpl(VelteLix.Group r)
        {
            // Every member dereferences r and nothing reassigns it, so the wrapper needs a
            // non-null Group and stays bound to it.
            this.r = r;
        }

        //--------------------------------
        // Methods
        //--------------------------------
                              
        //
        // VelteLix.Group
        //
        public string get_paramName()
        {
            return r.paramName();
        }

        public Group paramName(string name)
        {
            // The result is wrapped in a new GroupImpl, so chaining stays on the Group interface.
            // Each call makes a distinct wrapper.
            VelteLix.Group theComObj1 = r.paramName(name);
			Group theComObj2 = new GroupImpl(theComObj1);
            return theComObj2;
        }

        public string type()
        {
            return r.type();
        }
    
        //
        // VelteLix.ModelEntity
        //
        public ModelEntity active(Boolean flag)
        {
            // These casts to ModelEntity are checked at run time and throw InvalidCastException if
            // the wrapped Group does not implement that interface.
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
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
            // An omitted argument arrives as Missing and selects the no-argument overload. A
            // string selects the other one. Null matches neither and throws below.
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: Group.docMarker");
        }

        public string help([Optional]object o1)
        {
            // help uses the same Missing-or-string dispatch as docMarker. Anything else, including
            // null, throws.
            if(o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if(o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }     
            throw new System.ArgumentException("Invalid argument type for function: Group.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }

        public Boolean isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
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
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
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
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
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
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }
        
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
            // Only another GroupImpl can be equal, and then only when the wrapped objects are
            // equal. This matches GetHashCode, which also comes from r.
            GroupImpl other = obj as GroupImpl;
            if (other == null)
            {
				return false;
			}
            return r.Equals(other.r);
        }
        
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity theComObj1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity theComObj2 = new PrimitiveModelEntityImpl(theComObj1);
            return theComObj2;
        }
               
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
    }
}
