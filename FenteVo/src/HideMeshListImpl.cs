/*
 * Wraps a VelteLix.HideMeshList so COM clients can use it through the HideMeshList interface. Each
 * public member calls into the held object r. Results that are VelteLix entities come back inside
 * a newly built HideMeshImpl, ModelEntityImpl or PrimitiveModelEntityImpl. Strings, ints, longs,
 * bools and string arrays pass through unchanged. Members with [Optional] object parameters check
 * the runtime types of their arguments to choose which VelteLix overload to call. The wrapper
 * keeps no state besides r, so list contents and entity properties live only in the wrapped
 * object.
 */
namespace FenteVo
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Microsoft.CSharp;
    
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
    /// these members only through the implemented HideMeshList interface. ComVisible(true) exposes
    /// the type to COM at all.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]  
    [ComVisible(true)]
    public class HideMeshListImpl : HideMeshList
    {
        
        /// <summary>
        /// The wrapped VelteLix list. It is assigned once by the constructor and never reassigned
        /// here. Every member dereferences it, so it must be non-null for any call to succeed.
        /// </summary>
        private VelteLix.HideMeshList r;
        
        
        /// <summary>
        /// The constructor is internal and takes an argument, so there is no public parameterless
        /// constructor. COM therefore cannot create this type directly; only code in this assembly
        /// wraps a VelteLix list.
        /// </summary>
        internal HideMeshListImpl(VelteLix.HideMeshList r)
        {
            this.r = r;
        }
        
        /// <summary>
        /// Forwards the tag to r.create and wraps the returned VelteLix.HideMesh in a new
        /// HideMeshImpl. Each call yields a distinct wrapper object, so comparing two results by
        /// reference tells nothing about the entities behind them.
        /// </summary>
        public HideMesh create(
                string tag)
        {
            VelteLix.HideMesh result;
            result = r.create(
                    tag);
            HideMesh resultWrapper;
            resultWrapper = new HideMeshImpl(result);
            return resultWrapper;
        }
        
        public void clear()
        {
            r.clear();
        }
        
        /// <summary>
        /// Chooses an overload from the runtime types of three optional arguments. An omitted
        /// [Optional] object parameter arrives as System.Reflection.Missing, not null. Two strings
        /// with o3 omitted select the two-argument r.copy, and three strings select the
        /// three-argument overload. Every other combination falls through to the ArgumentException.
        /// </summary>
        public HideMesh copy(
                [Optional] object o1, 
                [Optional] object o2, 
                [Optional] object o3)
        {
            // Example: copy("a", "b") gives o1 and o2 as strings and o3 as Missing, so this branch
            // calls r.copy("a", "b"). A null argument fails the is-string test, because null is
            // never an instance of a type, so it ends at the throw.
            if (((o1 is string) 
                        && ((o2 is string) 
                        && (o3 is Missing)))) 
            {
                VelteLix.HideMesh result;
                result = r.copy(
                        ((string)(o1)), 
                        ((string)(o2)));
                HideMesh resultWrapper;
                resultWrapper = new HideMeshImpl(result);
                return resultWrapper;
            }
            // This branch is reached only when o3 is also a string. An explicit null third
            // argument is neither string nor Missing, so it matches neither branch and does not
            // fall back to the two-argument form.
            if (((o1 is string) 
                        && ((o2 is string) 
                        && (o3 is string)))) 
            {
                VelteLix.HideMesh result;
                result = r.copy(
                        ((string)(o1)), 
                        ((string)(o2)), 
                        ((string)(o3)));
                HideMesh resultWrapper;
                resultWrapper = new HideMeshImpl(result);
                return resultWrapper;
            }
            // Catches calls such as copy("a") with o2 Missing, a number in any slot, or a Missing
            // o2 followed by a string o3. The message names the COM-facing function, not the
            // VelteLix call.
            throw new System.ArgumentException(
                    "Invalid argument type for function: HideMeshList.copy");
        }
        
        /// <summary>
        /// The three strings go to r.copyTo in the same order. No type dispatch is needed because
        /// the parameters are typed, and the result is wrapped the same way as in create.
        /// </summary>
        public HideMesh copyTo(
                string newTag, 
                string tag, 
                string insertAfter)
        {
            VelteLix.HideMesh result;
            result = r.copyTo(
                    newTag, 
                    tag, 
                    insertAfter);
            HideMesh resultWrapper;
            resultWrapper = new HideMeshImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Two-argument counterpart of duplicateTo. newTag and tag are forwarded unchanged, and the
        /// result is wrapped in a new HideMeshImpl.
        /// </summary>
        public HideMesh duplicate(
                string newTag, 
                string tag)
        {
            VelteLix.HideMesh result;
            result = r.duplicate(
                    newTag, 
                    tag);
            HideMesh resultWrapper;
            resultWrapper = new HideMeshImpl(result);
            return resultWrapper;
        }
        
        public HideMesh duplicateTo(
                string newTag, 
                string tag, 
                string insertAfter)
        {
            VelteLix.HideMesh result;
            result = r.duplicateTo(
                    newTag, 
                    tag, 
                    insertAfter);
            HideMesh resultWrapper;
            resultWrapper = new HideMeshImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Looks up the entry through r.get and wraps whatever comes back without a null check. A
        /// null from r therefore becomes a HideMeshImpl around null rather than a null return.
        /// </summary>
        public HideMesh get(
                string tag)
        {
            VelteLix.HideMesh result;
            result = r.get(
                    tag);
            HideMesh resultWrapper;
            resultWrapper = new HideMeshImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Returns r's index value for the tag unchanged. No range check or not-found translation
        /// is applied here.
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
        /// Returns the array obtained from r as is. This method makes no copy, so the caller holds
        /// the same array instance that r returned.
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
        /// ModelEntity members are reached by casting r to VelteLix.ModelEntity; if r's runtime
        /// type were not one, the cast would throw InvalidCastException. The result is wrapped as a
        /// ModelEntityImpl, not a HideMeshListImpl, so it exposes only ModelEntity members.
        /// this.Equals on that result returns false.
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
        /// Reads the value through the no-argument author(). The one-argument form is the separate
        /// author(name) member, which returns a wrapped entity instead of a string. The same get_
        /// and one-argument split applies to comments, label, model, name, tag and version.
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
        /// Dispatches the same way as copy, but with one argument. If omitted, it calls
        /// docMarker(); a string calls docMarker(string); null or any other type throws
        /// ArgumentException. help below follows the identical rule.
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
                    "Invalid argument type for function: HideMeshList.docMarker");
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
                    "Invalid argument type for function: HideMeshList.help");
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
        /// The timestamp is returned as a long, whereas dateCreated returns a string. Both come
        /// straight from r with no conversion here.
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
        /// The text comes from r, so COM clients see the VelteLix object's own representation.
        /// </summary>
        public override string ToString()
        {
            string result;
            result = r.ToString();
            return result;
        }
        
        /// <summary>
        /// Hashing r keeps GetHashCode in step with Equals, which also compares the wrapped
        /// objects. Two wrappers built around the same VelteLix object return the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int result;
            result = r.GetHashCode();
            return result;
        }
        
        /// <summary>
        /// Equal only to another HideMeshListImpl whose wrapped object is accepted by r.Equals. A
        /// null obj fails the as-cast and returns false, as does a different wrapper type such as a
        /// ModelEntityImpl around the same VelteLix object.
        /// </summary>
        public override bool Equals(
                object obj)
        {
            bool result;
            HideMeshListImpl objImpl;
            objImpl = (obj as HideMeshListImpl);
            if ((objImpl == null)) 
            {
                return false;
            }
            result = r.Equals(
                    objImpl.r);
            return result;
        }
        
        /// <summary>
        /// Casts r to VelteLix.PrimitiveModelEntity to get the container, then wraps it as a
        /// PrimitiveModelEntityImpl. The caller gets only PrimitiveModelEntity members, whatever
        /// the container's actual VelteLix type.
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
        /// The display text comes straight from the PrimitiveModelEntity view of r.
        /// </summary>
        public string getDisplayString()
        {
            string result;
            result = ((VelteLix.PrimitiveModelEntity)(r)).getDisplayString();
            return result;
        }
    }
}
