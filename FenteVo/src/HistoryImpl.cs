/*
 * Exposes a VelteLix.History to COM through the History interface by forwarding each call to the
 * held object r. Its own operations (complete, disable, enable and isComplete) pass values
 * straight through and return nothing or a bool. The remaining members reach r as a
 * VelteLix.ModelEntity or VelteLix.PrimitiveModelEntity and wrap entity results in a new
 * ModelEntityImpl or PrimitiveModelEntityImpl. Members with optional arguments choose an overload
 * by testing for Missing or string. No state is kept besides r.
 */
namespace FenteVo
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Microsoft.CSharp;
    
    /// <summary>
    /// With no generated class interface, COM clients see these members only through the History
    /// interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]  
    [ComVisible(true)]
    public class HistoryImpl : History
    {
        
        /// <summary>
        /// The wrapped history object. It is set once by the constructor, and every member
        /// dereferences it, so it must be non-null.
        /// </summary>
        private VelteLix.History r;
        
        /// <summary>
        /// Internal and parameterized, so COM cannot create a HistoryImpl directly; only code in
        /// this assembly wraps a VelteLix.History.
        /// </summary>
        internal HistoryImpl(VelteLix.History r)
        {
            this.r = r;
        }
        
        /// <summary>
        /// The flag is forwarded as given. isComplete reads the state back from r, and this wrapper
        /// caches neither value.
        /// </summary>
        public void complete(
                bool isComplete)
        {
            r.complete(
                    isComplete);
        }
        
        /// <summary>
        /// disable and enable take no arguments and return nothing. Their effect lives entirely in
        /// r, and the wrapper keeps no flag of its own.
        /// </summary>
        public void disable()
        {
            r.disable();
        }
        
        public void enable()
        {
            r.enable();
        }
        
        public bool isComplete()
        {
            bool result;
            result = r.isComplete();
            return result;
        }
        
        /// <summary>
        /// active(flag) is a different call from isActive. It goes through the ModelEntity view of
        /// r and returns a new ModelEntityImpl, while isActive returns the bool directly.
        /// </summary>
        public ModelEntity active(
                bool flag)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).active(
                    flag);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// The no-argument read returns a string. The one-argument author(name) returns a wrapped
        /// ModelEntity, and the same pairing holds for comments, label, model, name, tag and
        /// version.
        /// </summary>
        public string get_author()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).author();
            return result;
        }
        
        public ModelEntity author(
                string name)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).author(
                    name);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        public string get_comments()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).comments();
            return result;
        }
        
        public ModelEntity comments(
                string comment)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).comments(
                    comment);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        public string dateCreated()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).dateCreated();
            return result;
        }
        
        public string dateModified()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).dateModified();
            return result;
        }
        
        /// <summary>
        /// An omitted argument arrives as Missing and selects docMarker() on r; a string selects
        /// docMarker(string). A null or any other type throws ArgumentException. help uses the same
        /// two-branch test.
        /// </summary>
        public string docMarker(
                [Optional] object o1)
        {
            if ((o1 is Missing)) 
            {
                string result;
                result = ((VelteLix.ModelEntity)(r)).docMarker();
                return result;
            }
            if ((o1 is string)) 
            {
                string result;
                result = ((VelteLix.ModelEntity)(r)).docMarker(
                        ((string)(o1)));
                return result;
            }
            throw new System.ArgumentException(
                    "Invalid argument type for function: History.docMarker");
        }
        
        public string help(
                [Optional] object o1)
        {
            if ((o1 is Missing)) 
            {
                string result;
                result = ((VelteLix.ModelEntity)(r)).help();
                return result;
            }
            if ((o1 is string)) 
            {
                string result;
                result = ((VelteLix.ModelEntity)(r)).help(
                        ((string)(o1)));
                return result;
            }
            throw new System.ArgumentException(
                    "Invalid argument type for function: History.help");
        }
        
        public string icon()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).icon();
            return result;
        }
        
        public bool isActive()
        {
            bool result;
            result = ((VelteLix.ModelEntity)(r)).isActive();
            return result;
        }
        
        public string get_label()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).label();
            return result;
        }
        
        public ModelEntity label(
                string label)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).label(
                    label);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        public string lastModifiedBy()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).lastModifiedBy();
            return result;
        }
        
        public string get_model()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).model();
            return result;
        }
        
        public ModelEntity model(
                string modelTag)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).model(
                    modelTag);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        public string get_name()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).name();
            return result;
        }
        
        public ModelEntity name(
                string arg0)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).name(
                    arg0);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        public ModelEntity resetAuthor(
                string name)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).resetAuthor(
                    name);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        public string scope()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).scope();
            return result;
        }
        
        public string get_tag()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).tag();
            return result;
        }
        
        public ModelEntity tag(
                string tag)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).tag(
                    tag);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Returned as a long, whereas dateCreated gives a string. Both are passed through from r
        /// unchanged.
        /// </summary>
        public long timeCreated()
        {
            long result;
            result = ((VelteLix.ModelEntity)(r)).timeCreated();
            return result;
        }
        
        public long timeModified()
        {
            long result;
            result = ((VelteLix.ModelEntity)(r)).timeModified();
            return result;
        }
        
        public string get_version()
        {
            string result;
            result = ((VelteLix.ModelEntity)(r)).version();
            return result;
        }
        
        public ModelEntity version(
                string version)
        {
            VelteLix.ModelEntity result;
            result = ((VelteLix.ModelEntity)(r)).version(
                    version);
            ModelEntity resultWrapper;
            resultWrapper = new ModelEntityImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Delegates to r, so the text is the VelteLix object's own representation.
        /// </summary>
        public override string ToString()
        {
            string result;
            result = r.ToString();
            return result;
        }
        
        /// <summary>
        /// Using r's hash matches Equals, which compares wrapped objects. Wrappers around the same
        /// VelteLix.History hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int result;
            result = r.GetHashCode();
            return result;
        }
        
        /// <summary>
        /// Only another HistoryImpl can be equal, and then only if r.Equals accepts its wrapped
        /// object. Null, other wrapper types and unrelated objects fail the as-cast and return
        /// false.
        /// </summary>
        public override bool Equals(
                object obj)
        {
            bool result;
            HistoryImpl objImpl;
            objImpl = (obj as HistoryImpl);
            if ((objImpl == null)) 
            {
                return false;
            }
            result = r.Equals(
                    objImpl.r);
            return result;
        }
        
        /// <summary>
        /// The container is fetched through the PrimitiveModelEntity view of r and handed back as a
        /// new PrimitiveModelEntityImpl. The caller sees only PrimitiveModelEntity members,
        /// whatever the actual type.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity result;
            result = ((VelteLix.PrimitiveModelEntity)(r)).getContainer();
            PrimitiveModelEntity resultWrapper;
            resultWrapper = new PrimitiveModelEntityImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Returned straight from the PrimitiveModelEntity view of r.
        /// </summary>
        public string getDisplayString()
        {
            string result;
            result = ((VelteLix.PrimitiveModelEntity)(r)).getDisplayString();
            return result;
        }
    }
}
