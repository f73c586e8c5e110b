/*
 * Forwards each call to the engine list held in r, cast to whichever engine type declares the
 * member being called. Tag and ordering operations go through the generic entity list, metadata
 * through ModelEntity, container access through PrimitiveModelEntity, and repositioning through
 * IListMove. Methods with Object parameters test the runtime types of the COM arguments, call the
 * first matching engine overload and throw ArgumentException when none matches. Strings, numbers
 * and string arrays come back unchanged; engine objects come back wrapped.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;
    using System.Reflection;
    /// <summary>
    /// COM-visible wrapper around one engine coupling list; every call forwards to the wrapped
    /// list, and returned engine objects are wrapped anew so the COM side only ever sees FenteVo
    /// interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class MultiphysicsCouplingListImpl : FenteVo.MultiphysicsCouplingList
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the wrapper. The engine list is
        /// stored as given, with no null check, and every member below reads it.
        /// </summary>
        internal MultiphysicsCouplingListImpl(VelteLix.PhysicsPkg.MultiphysicsCouplingList r)
        {
            this.r = r;
        }


        /// <summary>
        /// COM fills an omitted optional argument with Missing, so the fourth argument picks the
        /// overload. Three strings and nothing else call the three-argument create. Three strings
        /// plus an int or short call the four-argument form, with the last value widened by
        /// Convert.ToInt32; for example create("a", "b", "c", (short)2) takes the second branch and
        /// passes 2. Any other combination, including a null in any position, throws
        /// ArgumentException.
        /// </summary>
        public MultiphysicsCoupling create([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
        {
            if(o1 is string && o2 is string && o3 is string && o4 is Missing)
            {
                VelteLix.PhysicsPkg.MultiphysicsCoupling retVal = r.create((string)o1, (string)o2, (string)o3);
                // Each call builds a new MultiphysicsCouplingImpl, so two calls that reach the
                // same engine coupling give two distinct wrapper objects.
                FenteVo.MultiphysicsCoupling retValToComp = new MultiphysicsCouplingImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is string && o3 is string && (o4 is int || o4 is short))
            {
                VelteLix.PhysicsPkg.MultiphysicsCoupling retVal = r.create((string)o1, (string)o2, (string)o3, System.Convert.ToInt32(o4));
                FenteVo.MultiphysicsCoupling retValToComp = new MultiphysicsCouplingImpl(retVal);
                return retValToComp;
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCouplingList.create");
            }
        }


        /// <summary>
        /// Cast to the generic entity list, which is the type clear and the other list operations
        /// below are called through.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).clear();
        }


        /// <summary>
        /// Two strings with no third argument select the two-argument copy, and three strings
        /// select the three-argument form. A third argument of any other type, or a non-string in
        /// either of the first two places, throws ArgumentException.
        /// </summary>
        public MultiphysicsCoupling copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            if(o1 is string && o2 is string && o3 is Missing)
            {
                VelteLix.PhysicsPkg.MultiphysicsCoupling retVal = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).copy((string)o1, (string)o2);
                FenteVo.MultiphysicsCoupling retValToComp = new MultiphysicsCouplingImpl(retVal);
                return retValToComp;
            }
            else if(o1 is string && o2 is string && o3 is string)
            {
                VelteLix.PhysicsPkg.MultiphysicsCoupling retVal = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).copy((string)o1, (string)o2, (string)o3);
                FenteVo.MultiphysicsCoupling retValToComp = new MultiphysicsCouplingImpl(retVal);
                return retValToComp;
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCouplingList.copy");
            }
        }


        /// <summary>
        /// copyTo, duplicate and duplicateTo take typed strings, so they need no runtime dispatch;
        /// each wraps the engine result the same way create does.
        /// </summary>
        public MultiphysicsCoupling copyTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PhysicsPkg.MultiphysicsCoupling retVal = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).copyTo(newTag, tag, insertAfter);
            FenteVo.MultiphysicsCoupling retValToComp = new MultiphysicsCouplingImpl(retVal);
            return retValToComp;
        }


        public MultiphysicsCoupling duplicate(string newTag, string tag)
        {
            VelteLix.PhysicsPkg.MultiphysicsCoupling retVal = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).duplicate(newTag, tag);
            FenteVo.MultiphysicsCoupling retValToComp = new MultiphysicsCouplingImpl(retVal);
            return retValToComp;
        }


        public MultiphysicsCoupling duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PhysicsPkg.MultiphysicsCoupling retVal = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).duplicateTo(newTag, tag, insertAfter);
            FenteVo.MultiphysicsCoupling retValToComp = new MultiphysicsCouplingImpl(retVal);
            return retValToComp;
        }


        public MultiphysicsCoupling get(string tag)
        {
            VelteLix.PhysicsPkg.MultiphysicsCoupling retVal = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).get(tag);
            FenteVo.MultiphysicsCoupling retValToComp = new MultiphysicsCouplingImpl(retVal);
            return retValToComp;
        }


        /// <summary>
        /// index, remove, size, tags and uniquetag return the engine's values directly, with no
        /// wrapping or conversion.
        /// </summary>
        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).index(tag);
        }


        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).remove(tag);
        }


        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).size();
        }


        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).tags();
        }


        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.MultiphysicsCoupling>)r).uniquetag(tag);
        }


        /// <summary>
        /// The setters in this group return the engine's ModelEntity wrapped as ModelEntityImpl,
        /// not this list wrapper. A COM caller chaining further calls therefore sees only the
        /// ModelEntity interface.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).active(flag);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        /// <summary>
        /// The get_ prefix keeps this no-argument read apart from the same-named setter that takes
        /// a value; both call the same engine member with different arity.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }


        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).author(name);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }


        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).comments(comment);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }


        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }


        /// <summary>
        /// An omitted argument arrives as Missing and selects the parameterless docMarker, and a
        /// string selects the one-argument form. Anything else, including null, throws
        /// ArgumentException.
        /// </summary>
        public string docMarker([Optional] Object o1)
        {
            if(o1 is Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            else if(o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCouplingList.docMarker");
            }
        }


        /// <summary>
        /// Uses the same Missing-or-string dispatch as docMarker.
        /// </summary>
        public string help([Optional] Object o1)
        {
            if(o1 is Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            else if(o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }
            else
            {
                throw new System.ArgumentException("Invalid argument type for function: MultiphysicsCouplingList.help");
            }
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
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).label(label);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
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
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).model(modelTag);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }


        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).name(arg0);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).resetAuthor(name);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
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
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).tag(tag);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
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
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).version(version);
            FenteVo.ModelEntity retValToComp = new ModelEntityImpl(retVal);
            return retValToComp;
        }


        /// <summary>
        /// The cast to object calls the engine list's own ToString.
        /// </summary>
        public override string ToString()
        {
            return ((object)r).ToString();
        }


        /// <summary>
        /// Hashing and Equals both defer to the wrapped engine object, so two wrappers around one
        /// engine list compare equal and hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ((VelteLix.ModelEntity)r).GetHashCode();
        }


        /// <summary>
        /// Only another MultiphysicsCouplingListImpl can be equal; any other type, or null, returns
        /// false before the engine is consulted.
        /// </summary>
        public override bool Equals(object obj)
        {
            FenteVo.MultiphysicsCouplingListImpl implObj = obj as FenteVo.MultiphysicsCouplingListImpl;
            if(implObj == null)
            {
                return false;
            }
            return ((VelteLix.ModelEntity)r).Equals(implObj.r);
        }


        /// <summary>
        /// The engine container is wrapped as PrimitiveModelEntityImpl, so the caller sees only
        /// that interface.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity retVal = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            FenteVo.PrimitiveModelEntity retValToComp = new PrimitiveModelEntityImpl(retVal);
            return retValToComp;
        }


        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }


        /// <summary>
        /// The only member reached through IListMove; the engine decides how newPosition is read
        /// and checked.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            ((VelteLix.IListMove)r).move(tag, newPosition);
        }


        /// <summary>
        /// The wrapped engine list, set once by the constructor and cast in each member to the type
        /// that declares the call.
        /// </summary>
        private VelteLix.PhysicsPkg.MultiphysicsCouplingList r; 
    }
}
