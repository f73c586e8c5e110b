namespace FenteVo
{
    /// <summary>
    /// Implementation of FenteVo.PhysicsList
        /// Defines an indexable list of physics interfaces that belong to a model. Physics interfaces are indexed by an integer for in consecutive order without gaps.
    /// </summary>

    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PhysicsListImpl : PhysicsList
    {
        /// <summary>
        /// The wrapped list. Every member forwards to it, and objects it returns are wrapped before
        /// going back to COM.
        /// </summary>
        private VelteLix.PhysicsList r;
        /// <summary>
        /// Constructs an implementation of FenteVo.PhysicsList
        /// </summary>

        internal PhysicsListImpl(VelteLix.PhysicsList r)
        {
            // The reference is kept as given. A null list is not caught here, so it only fails
            // when the first member is called.
            this.r = r;
        }

        /// <summary>
        /// Wraps the function create of VelteLix.PhysicsList 
        /// </summary>

        public FenteVo.Physics create([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
        {
            // COM fills omitted optional arguments with Missing.Value. Comparing against it is
            // what separates the two-string overload from the longer ones. An explicit null or
            // Empty from the caller is not Missing.Value, so it matches no branch.
            if (o1 is System.String && o2 is System.String && o3 == System.Reflection.Missing.Value && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.Physics resultj = r.create((System.String)o1, (System.String)o2);
                FenteVo.Physics resulti = new PhysicsImpl(resultj);
                return resulti;
            }

            // Three strings with the fourth argument omitted. This is told apart from the array
            // forms below only by the Missing.Value check on o4.
            if (o1 is System.String && o2 is System.String && o3 is System.String && o4 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.Physics resultj = r.create((System.String)o1, (System.String)o2, (System.String)o3);
                FenteVo.Physics resulti = new PhysicsImpl(resultj);
                return resulti;
            }

            // A one-dimensional string array is passed through unchanged. A two-dimensional array
            // takes the next branch instead, because String[] and String[,] are distinct types.
            if (o1 is System.String && o2 is System.String && o3 is System.String && o4 is System.String[]) {
                VelteLix.PhysicsPkg.Physics resultj = r.create((System.String)o1, (System.String)o2, (System.String)o3, (System.String[])o4);
                FenteVo.Physics resulti = new PhysicsImpl(resultj);
                return resulti;
            }

            // A rectangular string array, such as a spreadsheet range, is first converted by
            // ConvertUtils.a2ja into the form the wrapped create takes.
            if (o1 is System.String && o2 is System.String && o3 is System.String && o4 is System.String[,]) {
                VelteLix.PhysicsPkg.Physics resultj = r.create((System.String)o1, (System.String)o2, (System.String)o3, ConvertUtils.a2ja((System.String[,])o4));
                FenteVo.Physics resulti = new PhysicsImpl(resultj);
                return resulti;
            }

            // Any other mix of argument types ends here. That includes a null or non-string tag,
            // and a string in o4 where an array is expected.
            throw new System.ArgumentException("Invalid argument type for function: PhysicsList.create");
        }

        /// <summary>
        /// Wraps the function clear of VelteLix.PhysicsList 
        /// </summary>

        public void clear()
        {
            r.clear();
        }

        /// <summary>
        /// Wraps the function copy of VelteLix.PhysicsList 
        /// </summary>

        public FenteVo.Physics copy([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            // The two-string form needs o3 to be omitted. A third argument of any type other than
            // string falls through to the exception.
            if (o1 is System.String && o2 is System.String && o3 == System.Reflection.Missing.Value) {
                VelteLix.PhysicsPkg.Physics resultj = r.copy((System.String)o1, (System.String)o2);
                FenteVo.Physics resulti = new PhysicsImpl(resultj);
                return resulti;
            }

            if (o1 is System.String && o2 is System.String && o3 is System.String) {
                VelteLix.PhysicsPkg.Physics resultj = r.copy((System.String)o1, (System.String)o2, (System.String)o3);
                FenteVo.Physics resulti = new PhysicsImpl(resultj);
                return resulti;
            }

            throw new System.ArgumentException("Invalid argument type for function: PhysicsList.copy");
        }

        /// <summary>
        /// Wraps the function copyTo of VelteLix.PhysicsList 
        /// </summary>

        public FenteVo.Physics copyTo(System.String newTag,System.String tag,System.String insertAfter)
        {
            // Every call returns a new wrapper around the result. Two calls for the same tag give
            // different COM objects, so compare them with Equals, not by reference.
            VelteLix.PhysicsPkg.Physics resultj = r.copyTo(newTag,tag,insertAfter);
            FenteVo.Physics resulti = new PhysicsImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function duplicate of VelteLix.PhysicsList 
        /// </summary>

        public FenteVo.Physics duplicate(System.String newTag,System.String tag)
        {
            VelteLix.PhysicsPkg.Physics resultj = r.duplicate(newTag,tag);
            FenteVo.Physics resulti = new PhysicsImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function duplicateTo of VelteLix.PhysicsList 
        /// </summary>

        public FenteVo.Physics duplicateTo(System.String newTag,System.String tag,System.String insertAfter)
        {
            VelteLix.PhysicsPkg.Physics resultj = r.duplicateTo(newTag,tag,insertAfter);
            FenteVo.Physics resulti = new PhysicsImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function get of VelteLix.PhysicsList 
        /// </summary>

        public FenteVo.Physics get(System.String tag)
        {
            VelteLix.PhysicsPkg.Physics resultj = r.get(tag);
            FenteVo.Physics resulti = new PhysicsImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function index of VelteLix.PhysicsList 
        /// </summary>

        public System.Int32 index(System.String tag)
        {
            // Converts the wrapped list's index for the tag into the Int32 that COM callers
            // receive.
            return (System.Int32)r.index(tag);        
        }

        /// <summary>
        /// Wraps the function remove of VelteLix.PhysicsList 
        /// </summary>

        public void remove(System.String tag)
        {
            r.remove(tag);
        }

        /// <summary>
        /// Wraps the function size of VelteLix.PhysicsList 
        /// </summary>

        public System.Int32 size()
        {
            return (System.Int32)r.size();        
        }

        /// <summary>
        /// Wraps the function tags of VelteLix.PhysicsList 
        /// </summary>

        public System.String[] tags()
        {
            // The returned array is handed to COM as is. Its order is the list order used by index
            // and move.
            return (System.String[])r.tags();        
        }

        /// <summary>
        /// Wraps the function uniquetag of VelteLix.PhysicsList 
        /// </summary>

        public System.String uniquetag(System.String tag)
        {
            return (System.String)r.uniquetag(tag);        
        }

        /// <summary>
        /// Wraps the function active of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity active(System.Boolean flag)
        {
            // Members inherited from ModelEntity are reached by casting the wrapped list. An
            // InvalidCastException would arise here if the wrapped object did not implement
            // ModelEntity.
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).active(flag);
            // The result is wrapped as a plain ModelEntity, not as a PhysicsList. A COM caller
            // chaining on it sees only the ModelEntity members.
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function author of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_author()
        {
            // Overloads that take no argument are exposed with a get_ prefix. This keeps them
            // apart from the setter of the same name, because COM late binding cannot tell
            // overloads apart by parameter count.
            return (System.String)((VelteLix.ModelEntity)r).author();        
        }

        /// <summary>
        /// Wraps the function author of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity author(System.String name)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).author(name);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function comments of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_comments()
        {
            return (System.String)((VelteLix.ModelEntity)r).comments();        
        }

        /// <summary>
        /// Wraps the function comments of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity comments(System.String comment)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).comments(comment);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function dateCreated of VelteLix.ModelEntity 
        /// </summary>

        public System.String dateCreated()
        {
            return (System.String)((VelteLix.ModelEntity)r).dateCreated();        
        }

        /// <summary>
        /// Wraps the function dateModified of VelteLix.ModelEntity 
        /// </summary>

        public System.String dateModified()
        {
            return (System.String)((VelteLix.ModelEntity)r).dateModified();        
        }

        /// <summary>
        /// Wraps the function docMarker of VelteLix.ModelEntity 
        /// </summary>

        public System.String docMarker([Optional] Object o1)
        {
            if (o1 == System.Reflection.Missing.Value) {
                // No argument given, so the parameterless overload is used.
                return ((VelteLix.ModelEntity)r).docMarker();
            }

            if (o1 is System.String) {
                return ((VelteLix.ModelEntity)r).docMarker((System.String)o1);
            }

            // Reached when the argument is neither omitted nor a string, for example null or a
            // number.
            throw new System.ArgumentException("Invalid argument type for function: PhysicsList.docMarker");
        }

        /// <summary>
        /// Wraps the function help of VelteLix.ModelEntity 
        /// </summary>

        public System.String help([Optional] Object o1)
        {
            if (o1 == System.Reflection.Missing.Value) {
                return ((VelteLix.ModelEntity)r).help();
            }

            if (o1 is System.String) {
                return ((VelteLix.ModelEntity)r).help((System.String)o1);
            }

            throw new System.ArgumentException("Invalid argument type for function: PhysicsList.help");
        }

        /// <summary>
        /// Wraps the function icon of VelteLix.ModelEntity 
        /// </summary>

        public System.String icon()
        {
            return (System.String)((VelteLix.ModelEntity)r).icon();        
        }

        /// <summary>
        /// Wraps the function isActive of VelteLix.ModelEntity 
        /// </summary>

        public System.Boolean isActive()
        {
            return (System.Boolean)((VelteLix.ModelEntity)r).isActive();        
        }

        /// <summary>
        /// Wraps the function label of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_label()
        {
            return (System.String)((VelteLix.ModelEntity)r).label();        
        }

        /// <summary>
        /// Wraps the function label of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity label(System.String label)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).label(label);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function lastModifiedBy of VelteLix.ModelEntity 
        /// </summary>

        public System.String lastModifiedBy()
        {
            return (System.String)((VelteLix.ModelEntity)r).lastModifiedBy();        
        }

        /// <summary>
        /// Wraps the function model of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_model()
        {
            return (System.String)((VelteLix.ModelEntity)r).model();        
        }

        /// <summary>
        /// Wraps the function model of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity model(System.String modelTag)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).model(modelTag);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function name of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_name()
        {
            return (System.String)((VelteLix.ModelEntity)r).name();        
        }

        /// <summary>
        /// Wraps the function name of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity name(System.String arg0)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).name(arg0);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function resetAuthor of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity resetAuthor(System.String name)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).resetAuthor(name);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function scope of VelteLix.ModelEntity 
        /// </summary>

        public System.String scope()
        {
            return (System.String)((VelteLix.ModelEntity)r).scope();        
        }

        /// <summary>
        /// Wraps the function tag of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_tag()
        {
            return (System.String)((VelteLix.ModelEntity)r).tag();        
        }

        /// <summary>
        /// Wraps the function tag of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity tag(System.String tag)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).tag(tag);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function timeCreated of VelteLix.ModelEntity 
        /// </summary>

        public System.Int64 timeCreated()
        {
            // The timestamp comes back as Int64 and is not converted into a date. Callers must
            // interpret the raw value themselves.
            return (System.Int64)((VelteLix.ModelEntity)r).timeCreated();        
        }

        /// <summary>
        /// Wraps the function timeModified of VelteLix.ModelEntity 
        /// </summary>

        public System.Int64 timeModified()
        {
            return (System.Int64)((VelteLix.ModelEntity)r).timeModified();        
        }

        /// <summary>
        /// Wraps the function version of VelteLix.ModelEntity 
        /// </summary>

        public System.String get_version()
        {
            return (System.String)((VelteLix.ModelEntity)r).version();        
        }

        /// <summary>
        /// Wraps the function version of VelteLix.ModelEntity 
        /// </summary>

        public FenteVo.ModelEntity version(System.String version)
        {
            VelteLix.ModelEntity resultj = ((VelteLix.ModelEntity)r).version(version);
            FenteVo.ModelEntity resulti = new ModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function ToString of java.lang.Object 
        /// </summary>

        public override System.String ToString()
        {
            // Forwards to the wrapped object, so the text is the wrapped list's own
            // representation.
            return (System.String)((System.Object)r).ToString();        
        }

        /// <summary>
        /// Wraps the function hashCode of java.lang.Object 
        /// </summary>

        public override System.Int32 GetHashCode()
        {
            // The hash comes from the wrapped object, matching Equals below. Two wrappers around
            // the same list therefore hash the same.
            return (System.Int32)((System.Object)r).GetHashCode();        
        }

        /// <summary>
        /// Wraps the function equals of java.lang.Object 
        /// </summary>

        public override System.Boolean Equals(System.Object arg0)
        {
            // Only another PhysicsListImpl can be equal. Any other type, and null, gives false
            // before the wrapped objects are compared.
            FenteVo.PhysicsListImpl arg0i = arg0 as FenteVo.PhysicsListImpl;
            if (arg0i == null) {
                return false;            
            }
            // Equality is decided by the wrapped lists, not by wrapper identity. This is why the
            // fresh wrappers returned from each call can still compare equal.
            return (System.Boolean)((System.Object)r).Equals((System.Object)arg0i.r);        
        }

        /// <summary>
        /// Wraps the function getContainer of VelteLix.PrimitiveModelEntity 
        /// </summary>

        public FenteVo.PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity resultj = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            // The container is exposed only through the PrimitiveModelEntity interface, whatever
            // its concrete type.
            FenteVo.PrimitiveModelEntity resulti = new PrimitiveModelEntityImpl(resultj);
            return resulti;        
        }

        /// <summary>
        /// Wraps the function getDisplayString of VelteLix.PrimitiveModelEntity 
        /// </summary>

        public System.String getDisplayString()
        {
            return (System.String)((VelteLix.PrimitiveModelEntity)r).getDisplayString();        
        }

        /// <summary>
        /// Wraps the function move of VelteLix.IListMove 
        /// </summary>

        public void move(System.String tag,System.Int32 newPosition)
        {
            // The wrapped call receives the position exactly as given. Range checks and the
            // meaning of the position are left to the wrapped list.
            r.move(tag,newPosition);
        }

    }

}
