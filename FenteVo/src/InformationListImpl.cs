/*
 * Wraps a VelteLix.InformationList for COM callers through the InformationList interface. List
 * operations forward tags and positions to r and wrap each returned VelteLix.Information in a new
 * InformationImpl, while index, size, tags and uniquetag return r's values unchanged. The list's
 * own ModelEntity and PrimitiveModelEntity members are reached by casting r and come back as
 * ModelEntityImpl or PrimitiveModelEntityImpl. Members with optional arguments check for Missing
 * or string to pick an overload. The wrapper holds only r, so the list contents live in the
 * VelteLix object.
 */
namespace FenteVo
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Microsoft.CSharp;
    
    /// <summary>
    /// Without a generated class interface, COM clients use this type only through InformationList.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]  
    [ComVisible(true)]
    public class InformationListImpl : InformationList
    {
        
        /// <summary>
        /// The wrapped VelteLix list. It is assigned once, and every member dereferences it, so it
        /// must be non-null.
        /// </summary>
        private VelteLix.InformationList r;
        
        /// <summary>
        /// Internal and parameterized, so COM cannot instantiate it; only code in this assembly
        /// wraps an existing VelteLix.InformationList.
        /// </summary>
        internal InformationListImpl(VelteLix.InformationList r)
        {
            this.r = r;
        }
        
        /// <summary>
        /// Unlike the other list calls, create goes through a cast to
        /// GenericModelEntityList&lt;VelteLix.Information&gt;. If r were not that type at run time,
        /// the cast would throw InvalidCastException. The created entry is wrapped in a new
        /// InformationImpl.
        /// </summary>
        public Information create(
                string tag)
        {
            VelteLix.Information result;
            result = ((VelteLix.GenericModelEntityList<VelteLix.Information>)(r)).create(
                    tag);
            Information resultWrapper;
            resultWrapper = new InformationImpl(result);
            return resultWrapper;
        }
        
        public void clear()
        {
            r.clear();
        }
        
        /// <summary>
        /// Selects an overload from the runtime types of three optional arguments; an omitted
        /// argument arrives as System.Reflection.Missing. Two strings followed by a missing o3 call
        /// the two-argument r.copy, and three strings call the three-argument one. Any other mix
        /// throws ArgumentException.
        /// </summary>
        public Information copy(
                [Optional] object o1, 
                [Optional] object o2, 
                [Optional] object o3)
        {
            // Example: copy("x", "y") reaches this branch, with o3 Missing, and calls r.copy("x",
            // "y"). A null in o1 or o2 is not a string instance, so it skips both branches and
            // reaches the throw.
            if (((o1 is string) 
                        && ((o2 is string) 
                        && (o3 is Missing)))) 
            {
                VelteLix.Information result;
                result = r.copy(
                        ((string)(o1)), 
                        ((string)(o2)));
                Information resultWrapper;
                resultWrapper = new InformationImpl(result);
                return resultWrapper;
            }
            // Taken only when o3 is a string too. A null third argument is neither string nor
            // Missing, so it does not fall back to the two-argument call.
            if (((o1 is string) 
                        && ((o2 is string) 
                        && (o3 is string)))) 
            {
                VelteLix.Information result;
                result = r.copy(
                        ((string)(o1)), 
                        ((string)(o2)), 
                        ((string)(o3)));
                Information resultWrapper;
                resultWrapper = new InformationImpl(result);
                return resultWrapper;
            }
            // Reached for calls like copy("x") with o2 Missing, a non-string value in any slot, or
            // a Missing o2 followed by a string o3. The message names the COM function.
            throw new System.ArgumentException(
                    "Invalid argument type for function: InformationList.copy");
        }
        
        /// <summary>
        /// Typed parameters are forwarded in order to r.copyTo with no dispatch, and the copy comes
        /// back as a new InformationImpl.
        /// </summary>
        public Information copyTo(
                string newTag, 
                string tag, 
                string insertAfter)
        {
            VelteLix.Information result;
            result = r.copyTo(
                    newTag, 
                    tag, 
                    insertAfter);
            Information resultWrapper;
            resultWrapper = new InformationImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Two-argument counterpart of duplicateTo. Both tags go to r unchanged and the result is
        /// wrapped.
        /// </summary>
        public Information duplicate(
                string newTag, 
                string tag)
        {
            VelteLix.Information result;
            result = r.duplicate(
                    newTag, 
                    tag);
            Information resultWrapper;
            resultWrapper = new InformationImpl(result);
            return resultWrapper;
        }
        
        public Information duplicateTo(
                string newTag, 
                string tag, 
                string insertAfter)
        {
            VelteLix.Information result;
            result = r.duplicateTo(
                    newTag, 
                    tag, 
                    insertAfter);
            Information resultWrapper;
            resultWrapper = new InformationImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Fetches by tag through r.get and wraps the result without a null check. A null from r
        /// therefore reaches the caller as an InformationImpl around null.
        /// </summary>
        public Information get(
                string tag)
        {
            VelteLix.Information result;
            result = r.get(
                    tag);
            Information resultWrapper;
            resultWrapper = new InformationImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// r's index value is returned unchanged, with no range or not-found translation here.
        /// </summary>
        public int index(
                string tag)
        {
            int result;
            result = r.index(
                    tag);
            return result;
        }
        
        public void remove(
                string tag)
        {
            r.remove(
                    tag);
        }
        
        public int size()
        {
            int result;
            result = r.size();
            return result;
        }
        
        /// <summary>
        /// The array from r is returned as is. This method makes no copy, so the caller shares the
        /// instance r returned.
        /// </summary>
        public string[] tags()
        {
            string[] result;
            result = r.tags();
            return result;
        }
        
        public string uniquetag(
                string tag)
        {
            string result;
            result = r.uniquetag(
                    tag);
            return result;
        }
        
        /// <summary>
        /// The list's own ModelEntity members are reached by casting r. The result is wrapped as a
        /// ModelEntityImpl, so list operations are not available on it and this.Equals on it
        /// returns false.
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
        /// The no-argument read returns a string. author(name) below returns a wrapped entity, and
        /// comments, label, model, name, tag and version use the same split.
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
        /// Missing calls docMarker(), and a string calls docMarker(string). A null or other type
        /// throws ArgumentException, and help applies the same test.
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
                    "Invalid argument type for function: InformationList.docMarker");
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
                    "Invalid argument type for function: InformationList.help");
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
        /// Delegates to r for the text.
        /// </summary>
        public override string ToString()
        {
            string result;
            result = r.ToString();
            return result;
        }
        
        /// <summary>
        /// Taken from r so that it matches Equals. Wrappers around the same list hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int result;
            result = r.GetHashCode();
            return result;
        }
        
        /// <summary>
        /// True only for another InformationListImpl whose r is accepted by r.Equals. Null and
        /// every other type, including a ModelEntityImpl around the same list, return false after
        /// the as-cast.
        /// </summary>
        public override bool Equals(
                object obj)
        {
            bool result;
            InformationListImpl objImpl;
            objImpl = (obj as InformationListImpl);
            if ((objImpl == null)) 
            {
                return false;
            }
            result = r.Equals(
                    objImpl.r);
            return result;
        }
        
        /// <summary>
        /// The container is read through the PrimitiveModelEntity view of r and returned as a new
        /// PrimitiveModelEntityImpl with only that interface's members.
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
        /// Passed through from the PrimitiveModelEntity view of r.
        /// </summary>
        public string getDisplayString()
        {
            string result;
            result = ((VelteLix.PrimitiveModelEntity)(r)).getDisplayString();
            return result;
        }
    }
}
