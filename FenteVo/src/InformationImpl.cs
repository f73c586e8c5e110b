/*
 * Wraps a VelteLix.Information for COM callers through the Information interface. Body and title
 * come in pairs: get_body and get_title return the current string from r, while body(text) and
 * title(title) forward a value and wrap the returned VelteLix.Information in a new
 * InformationImpl. The inherited ModelEntity and PrimitiveModelEntity members reach r through
 * casts and wrap entity results as ModelEntityImpl or PrimitiveModelEntityImpl; scalar results
 * pass through. Only r is held, so all data lives in the wrapped object.
 */
namespace FenteVo
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Microsoft.CSharp;
    
    [ClassInterface(ClassInterfaceType.None)]  
    [ComVisible(true)]
    public class InformationImpl : Information
    {
        
        /// <summary>
        /// The wrapped VelteLix object. It is set only by the constructor, and every member
        /// dereferences it, so it must be non-null.
        /// </summary>
        private VelteLix.Information r;
        
        /// <summary>
        /// Internal with one parameter, so COM cannot create the type itself; only this assembly
        /// builds wrappers around VelteLix.Information objects.
        /// </summary>
        internal InformationImpl(VelteLix.Information r)
        {
            this.r = r;
        }
        
        /// <summary>
        /// Reads the body through the no-argument r.body(). The one-argument body(text) is a
        /// separate member so that reading and passing a value stay distinct.
        /// </summary>
        public string get_body()
        {
            string result;
            result = r.body();
            return result;
        }
        
        /// <summary>
        /// The result is wrapped as an InformationImpl, unlike the ModelEntity-returning members
        /// further down. The caller therefore keeps body and title access on the result. The
        /// wrapper is always a new object, whatever r.body returns.
        /// </summary>
        public Information body(
                string text)
        {
            VelteLix.Information result;
            result = r.body(
                    text);
            Information resultWrapper;
            resultWrapper = new InformationImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Title mirrors body: the no-argument read returns a string, and title(title) returns a
        /// new InformationImpl.
        /// </summary>
        public string get_title()
        {
            string result;
            result = r.title();
            return result;
        }
        
        public Information title(
                string title)
        {
            VelteLix.Information result;
            result = r.title(
                    title);
            Information resultWrapper;
            resultWrapper = new InformationImpl(result);
            return resultWrapper;
        }
        
        /// <summary>
        /// Casting r to VelteLix.ModelEntity reaches the inherited member. The result is wrapped as
        /// a ModelEntityImpl, so body and title are no longer available on it, and this.Equals on
        /// it returns false.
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
        /// Returns the string from the no-argument author(). author(name) below forwards a value
        /// and returns a wrapped entity; comments, label, model, name, tag and version follow the
        /// same get_ and one-argument split.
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
        /// The argument type picks the overload. Missing, as from an omitted argument, calls
        /// docMarker(); a string calls docMarker(string); null or anything else throws
        /// ArgumentException. help is dispatched the same way.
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
                    "Invalid argument type for function: Information.docMarker");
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
                    "Invalid argument type for function: Information.help");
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
        /// The timestamp is a long, while dateCreated is a string. Both come from r with no
        /// conversion.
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
        /// Delegates to r, so COM sees the VelteLix object's text.
        /// </summary>
        public override string ToString()
        {
            string result;
            result = r.ToString();
            return result;
        }
        
        /// <summary>
        /// Based on r so that it agrees with Equals. Two InformationImpl wrappers around the same
        /// VelteLix object give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int result;
            result = r.GetHashCode();
            return result;
        }
        
        /// <summary>
        /// True only for another InformationImpl whose r is accepted by r.Equals. A null obj,
        /// another wrapper type around the same VelteLix object, or any other value fails the
        /// as-cast and returns false.
        /// </summary>
        public override bool Equals(
                object obj)
        {
            bool result;
            InformationImpl objImpl;
            objImpl = (obj as InformationImpl);
            if ((objImpl == null)) 
            {
                return false;
            }
            result = r.Equals(
                    objImpl.r);
            return result;
        }
        
        /// <summary>
        /// Casts r to VelteLix.PrimitiveModelEntity, asks for its container and wraps it as a
        /// PrimitiveModelEntityImpl. The caller sees only PrimitiveModelEntity members.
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
