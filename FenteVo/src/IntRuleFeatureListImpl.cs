/*
 * Exposes a VelteLix.IntRuleFeatureList to COM callers, forwarding each call to the wrapped list
 * held in one field. Entries are addressed by string tags. create, copy, copyTo, duplicate,
 * duplicateTo and get hand back the VelteLix entry wrapped in a new IntRuleFeatureImpl, through
 * which its order is then read or set. Index, size and tag lookups return plain values. copy and
 * the optional-argument members choose a VelteLix overload from the runtime types of their
 * arguments, and the list's own entity setters return generic ModelEntityImpl wrappers.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using VelteLix;
namespace FenteVo
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class IntRuleFeatureListImpl : IntRuleFeatureList
    {
        /// <summary>
        /// The wrapped VelteLix list. Every member forwards to it, and equality and hashing are
        /// based on it.
        /// </summary>
        VelteLix.IntRuleFeatureList r;

        /// <summary>
        /// Internal, so only code in this assembly can wrap a VelteLix list this way.
        /// </summary>
        internal IntRuleFeatureListImpl(VelteLix.IntRuleFeatureList r)
        {
            this.r = r;
        }

        // GenericModelEntityListMethods
        public IntRuleFeature create(string tag)
        {
            // The tag is passed through without checks, and the returned entry is wrapped in a
            // fresh IntRuleFeatureImpl.
            VelteLix.IntRuleFeature result = r.create(tag);
            FenteVo.IntRuleFeature wrapper = new IntRuleFeatureImpl(result);
            return wrapper;
        }

        // ModelEntityListMethods
        public void clear()
        {
            // Clears through the wrapped list and returns nothing, so there is no result to wrap.
            r.clear();
        }

        public IntRuleFeature copy([Optional] System.Object o1, [Optional] System.Object o2, [Optional] System.Object o3)
        {
            // Both leading arguments must be strings. A missing third argument arrives as Missing
            // and picks r.copy(string, string), while a third string picks the three-argument
            // overload. So copy("a", "b") takes the first branch and copy("a", "b", "c") the
            // second. copy("a"), a null, or a non-string anywhere throws ArgumentException before
            // the list is called.
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                VelteLix.IntRuleFeature result = r.copy((string)o1, (string)o2);
                FenteVo.IntRuleFeature wrapper = new IntRuleFeatureImpl(result);
                return wrapper;
            }
            else if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.IntRuleFeature result = r.copy((string)o1, (string)o2, (string)o3);
                FenteVo.IntRuleFeature wrapper = new IntRuleFeatureImpl(result);
                return wrapper;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: IntRuleFeatureList.copy");

        }

        public IntRuleFeature copyTo(string newTag, string tag, string insertAfter)
        {
            // Calls r.copyTo, a separate VelteLix member from the three-argument copy, with the
            // same three strings in the order given. duplicateTo below has the same shape.
            VelteLix.IntRuleFeature result = r.copyTo(newTag, tag, insertAfter);
            FenteVo.IntRuleFeature wrapper = new IntRuleFeatureImpl(result);
            return wrapper;
        }

        public IntRuleFeature duplicate(string newTag, string tag)
        {
            // Forwards to r.duplicate with the new tag first and the source tag second, wrapping
            // the result the same way copy does.
            VelteLix.IntRuleFeature result = r.duplicate(newTag, tag);
            FenteVo.IntRuleFeature wrapper = new IntRuleFeatureImpl(result);
            return wrapper;
        }

        public IntRuleFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.IntRuleFeature result = r.duplicateTo(newTag, tag, insertAfter);
            FenteVo.IntRuleFeature wrapper = new IntRuleFeatureImpl(result);
            return wrapper;
        }

        public IntRuleFeature get(string tag)
        {
            // Each lookup wraps the result in a new IntRuleFeatureImpl. Repeated gets of one tag
            // therefore yield distinct wrappers, which compare through their wrapped objects
            // rather than by reference.
            VelteLix.IntRuleFeature result = r.get(tag);
            FenteVo.IntRuleFeature wrapper = new IntRuleFeatureImpl(result);
            return wrapper;
        }

        public int index(string tag)
        {
            // The position from r.index is passed through with no range or not-found handling
            // here.
            return r.index(tag);
        }

        public void remove(string tag)
        {
            r.remove(tag);
        }

        public int size()
        {
            return r.size();
        }

        public string[] tags()
        {
            return r.tags();
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Returns a unique tag.
        /// </summary>
        public string uniquetag(string tag)
        {
            return r.uniquetag(tag);
        }

        // CommonMethods
        public ModelEntity active(bool flag)
        {
            // Setters on the list itself return a new ModelEntityImpl, not an
            // IntRuleFeatureListImpl.
            VelteLix.ModelEntity result = r.active(flag);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string get_author()
        {
            return r.author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity result = r.author(name);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string get_comments()
        {
            return r.comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity result = r.comments(comment);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string dateCreated()
        {
            return r.dateCreated();
        }

        public string dateModified()
        {
            return r.dateModified();
        }

        public string docMarker([Optional] System.Object o1)
        {
            // Missing (argument omitted) calls r.docMarker() and a string calls
            // r.docMarker(string). Any other value, null included, throws ArgumentException. help
            // below repeats this pattern.
            if (o1 is System.Reflection.Missing)
                return r.docMarker();
            else if (o1 is string)
                return r.docMarker((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: IntRuleFeatureList.docMarker");
        }

        public string help([Optional] System.Object o1)
        {
            if (o1 is System.Reflection.Missing)
                return r.help();
            else if (o1 is string)
                return r.help((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: IntRuleFeatureList.help");
        }

        public string icon()
        {
            return r.icon();
        }

        public bool isActive()
        {
            return r.isActive();
        }

        public string get_label()
        {
            return r.label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity result = r.label(label);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string lastModifiedBy()
        {
            return r.lastModifiedBy();
        }

        public string get_model()
        {
            return r.model();
        }

        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity result = r.model(modelTag);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string get_name()
        {
            return r.name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity result = r.name(arg0);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity result = r.resetAuthor(name);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public string scope()
        {
            return r.scope();
        }

        public string get_tag()
        {
            return r.tag();
        }

        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity result = r.tag(tag);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        public long timeCreated()
        {
            return r.timeCreated();
        }

        public long timeModified()
        {
            return r.timeModified();
        }

        public string get_version()
        {
            return r.version();
        }

        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity result = r.version(version);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        // MISC
        public override string ToString()
        {
            return r.ToString();
        }
        public override int GetHashCode()
        {
            // Hashes the wrapped list, so wrappers that are equal under Equals hash alike.
            return r.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Equality requires another IntRuleFeatureListImpl or a derived object. Null and other
            // types return false, and two list wrappers are equal when their wrapped lists are
            // equal.
            FenteVo.IntRuleFeatureListImpl other = obj as FenteVo.IntRuleFeatureListImpl;
            if (other == null)
                return false;
            else
                return r.Equals(other.r);
        }
        public PrimitiveModelEntity getContainer()
        {
            // The container is wrapped in a new PrimitiveModelEntityImpl on each call.
            VelteLix.PrimitiveModelEntity result = r.getContainer();
            FenteVo.PrimitiveModelEntity wrapper = new PrimitiveModelEntityImpl(result);
            return wrapper;
        }
        public string getDisplayString()
        {
            return r.getDisplayString();
        }
    }
}
