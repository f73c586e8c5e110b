/*
 * Exposes a VelteLix.InitList to COM callers, forwarding each call to the list held in one field.
 * Entries are named by string tags. create, copy, copyTo, duplicate, duplicateTo and get return
 * the VelteLix.Init wrapped in a new InitImpl, which in turn forwards that entry's variable and
 * entity calls. Counts, positions and tag arrays come back as plain values. copy and the
 * optional-argument members pick a VelteLix overload from the runtime types of their arguments,
 * and the list's own entity setters return generic ModelEntityImpl wrappers.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using VelteLix;
namespace FenteVo
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class InitListImpl : InitList
    {
        /// <summary>
        /// The wrapped VelteLix list. Every member forwards to it, and Equals and GetHashCode
        /// compare and hash by it.
        /// </summary>
        VelteLix.InitList r;

        internal InitListImpl(VelteLix.InitList r)
        {
            this.r = r;
        }

        // GenericModelEntityListMethods
        public Init create(string tag)
        {
            // Passes the tag to r.create unchanged and wraps the returned VelteLix.Init in a new
            // InitImpl, through which the caller then works on that entry.
            VelteLix.Init result = r.create(tag);
            FenteVo.Init wrapper = new InitImpl(result);
            return wrapper;
        }

        // ModelEntityListMethods
        public void clear()
        {
            // Forwards to the list's own clear and returns nothing, unlike InitImpl.clear, which
            // returns a wrapped ExpressionBase.
            r.clear();
        }

        public Init copy([Optional] System.Object o1, [Optional] System.Object o2, [Optional] System.Object o3)
        {
            // The first two arguments must be strings. An omitted third argument arrives as
            // Missing and picks r.copy(string, string), while a third string picks the
            // three-argument overload. So copy("a", "b") takes the first branch and copy("a", "b",
            // "c") the second. copy("a"), a null, or a non-string in any position throws
            // ArgumentException without calling the list.
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                VelteLix.Init result = r.copy((string)o1, (string)o2);
                FenteVo.Init wrapper = new InitImpl(result);
                return wrapper;
            }
            else if (o1 is string && o2 is string && o3 is string)
            {
                VelteLix.Init result = r.copy((string)o1, (string)o2, (string)o3);
                FenteVo.Init wrapper = new InitImpl(result);
                return wrapper;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: InitList.copy");

        }

        public Init copyTo(string newTag, string tag, string insertAfter)
        {
            // Calls r.copyTo, a separate VelteLix member from the three-argument copy, passing the
            // three strings in the order given and wrapping the result in a new InitImpl.
            VelteLix.Init result = r.copyTo(newTag, tag, insertAfter);
            FenteVo.Init wrapper = new InitImpl(result);
            return wrapper;
        }

        public Init duplicate(string newTag, string tag)
        {
            VelteLix.Init result = r.duplicate(newTag, tag);
            FenteVo.Init wrapper = new InitImpl(result);
            return wrapper;
        }

        public Init duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.Init result = r.duplicateTo(newTag, tag, insertAfter);
            FenteVo.Init wrapper = new InitImpl(result);
            return wrapper;
        }

        public Init get(string tag)
        {
            // Each lookup wraps the result in a new InitImpl, so two gets of one tag give distinct
            // wrappers. These compare by their wrapped objects through InitImpl.Equals rather than
            // by reference.
            VelteLix.Init result = r.get(tag);
            FenteVo.Init wrapper = new InitImpl(result);
            return wrapper;
        }

        public int index(string tag)
        {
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
            // Setters on the list itself wrap their result in a new ModelEntityImpl rather than an
            // InitListImpl.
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
            // An omitted argument (Missing) selects r.docMarker() and a string selects the
            // one-argument overload. Any other value, null included, throws ArgumentException
            // naming InitList.docMarker.
            if (o1 is System.Reflection.Missing)
                return r.docMarker();
            else if (o1 is string)
                return r.docMarker((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: InitList.docMarker");
        }

        public string help([Optional] System.Object o1)
        {
            // Same three-way dispatch as docMarker, made against r.help.
            if (o1 is System.Reflection.Missing)
                return r.help();
            else if (o1 is string)
                return r.help((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: InitList.help");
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
            return r.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Only an InitListImpl or a derived object survives the as cast. Null and other
            // wrapper types return false, and two list wrappers are equal when their wrapped lists
            // are equal.
            FenteVo.InitListImpl other = obj as FenteVo.InitListImpl;
            if (other == null)
                return false;
            else
                return r.Equals(other.r);
        }
        public PrimitiveModelEntity getContainer()
        {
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
