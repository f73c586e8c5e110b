/*
 * Exposes one VelteLix.Init object to COM callers by storing it in a field and forwarding each
 * member call to it. VelteLix objects that come back are wrapped on every call in a new FenteVo
 * wrapper. Strings, numbers and string arrays are returned as they come. Members with optional
 * object parameters test the runtime types of their arguments to choose a VelteLix overload, and
 * throw ArgumentException on any other mix. Equality, hashing and ToString follow the wrapped
 * object.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using VelteLix;
namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM callers see the members
    /// of the implemented interfaces, starting with FenteVo.Init.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class InitImpl : Init
    {
        /// <summary>
        /// The wrapped VelteLix object, stored by the constructor without a null check. Every
        /// member forwards to it, so a null value only shows up as a NullReferenceException on the
        /// first call.
        /// </summary>
        VelteLix.Init r;

        /// <summary>
        /// Internal, so outside callers obtain InitImpl objects from list members such as
        /// InitListImpl.create and get.
        /// </summary>
        internal InitImpl(VelteLix.Init r)
        {
            this.r = r;
        }

        //Methods
        public XDLocalSelection selection()
        {
            // r.selection() is called on each access and its result is wrapped in a fresh
            // XDLocalSelectionImpl, so no wrapper is cached or reused between calls.
            VelteLix.XDLocalSelection result = r.selection();
            FenteVo.XDLocalSelection wrapper = new XDLocalSelectionImpl(result);
            return wrapper;
        }

        // CommonMethods
        public ModelEntity active(bool flag)
        {
            // The result is wrapped in a new ModelEntityImpl rather than an InitImpl, so the
            // caller gets an object typed to ModelEntity. Every setter in this group that returns
            // ModelEntity does the same.
            VelteLix.ModelEntity result = r.active(flag);
            FenteVo.ModelEntity wrapper = new ModelEntityImpl(result);
            return wrapper;
        }

        /// <summary>
        /// Reads the value through the parameterless r.author(), while the author(string) overload
        /// below writes it. The same read/write split, with get_ on the reading side, is used for
        /// comments, label, model, name, tag and version.
        /// </summary>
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

        /// <summary>
        /// A caller that omits the argument passes System.Reflection.Missing, which selects
        /// r.docMarker(); a string selects r.docMarker(string). Any other value throws
        /// ArgumentException, including an explicit null, since null is neither Missing nor a
        /// string.
        /// </summary>
        public string docMarker([Optional] System.Object o1)
        {
            if (o1 is System.Reflection.Missing)
                return r.docMarker();
            else if (o1 is string)
                return r.docMarker((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: Init.docMarker");
        }

        /// <summary>
        /// Same dispatch as docMarker: an omitted argument calls r.help(), a string calls
        /// r.help(string), and anything else throws.
        /// </summary>
        public string help([Optional] System.Object o1)
        {
            if (o1 is System.Reflection.Missing)
                return r.help();
            else if (o1 is string)
                return r.help((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: Init.help");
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
        /// <summary>
        /// Hashes the wrapped object so the hash agrees with Equals below. Two wrappers around the
        /// same VelteLix object get equal hashes, which dictionaries and sets keyed by wrappers
        /// depend on.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // The as cast gives null both for a null argument and for any object that is not an
            // InitImpl or derived from it, so such objects compare unequal. Otherwise equality is
            // decided by the wrapped objects, not by wrapper identity.
            FenteVo.InitImpl other = obj as FenteVo.InitImpl;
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

        // ExpressionBaseMethods
        /// <summary>
        /// DESCRIPTION:
        ///   Un-defines all variables.
        /// </summary>
        public ExpressionBase clear()
        {
            // Wraps the result of r.clear() in a new ExpressionBaseImpl. The variable setters
            // below do the same, while the readers return plain strings or arrays.
            VelteLix.ExpressionBase result = r.clear();
            FenteVo.ExpressionBase wrapper = new ExpressionBaseImpl(result);
            return wrapper;
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Returns description of variable.
        /// </summary>
        public string get_descr(string var)
        {
            return r.descr(var);
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Changes description of variable.
        /// </summary>
        public ExpressionBase descr(string var, string descr)
        {
            VelteLix.ExpressionBase result = r.descr(var, descr);
            FenteVo.ExpressionBase wrapper = new ExpressionBaseImpl(result);
            return wrapper;
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Returns value of variable.
        /// </summary>
        public string get(string var)
        {
            // Returns the value typed as a string, whereas set accepts either a string expression
            // or a double.
            return r.get(var);
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Removes variable.
        /// </summary>
        public ExpressionBase remove(string var)
        {
            VelteLix.ExpressionBase result = r.remove(var);
            FenteVo.ExpressionBase wrapper = new ExpressionBaseImpl(result);
            return wrapper;
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Changes name of a variable.
        /// </summary>
        public ExpressionBase rename(string oldName, string newName)
        {
            VelteLix.ExpressionBase result = r.rename(oldName, newName);
            FenteVo.ExpressionBase wrapper = new ExpressionBaseImpl(result);
            return wrapper;
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Defines variable.
        /// </summary>
        /// <param name="o1">
        ///   string
        ///   Variable name
        /// </param>
        /// <param name="o2">
        ///   string
        ///   Variable expression OR 
        ///   double
        ///   Value of variable
        /// </param>
        /// <param name="o3">
        ///   string
        ///   Description of variable
        /// </param>
        public void set([Optional] System.Object o1, [Optional] System.Object o2, [Optional] System.Object o3)
        {
            // Every branch needs o1 to be a string name. o2 picks the kind of value (a string for
            // an expression, a double for a number), and o3 is either omitted, arriving as
            // Missing, or a string description. For example, set("x", 2.5) matches the second test
            // and calls r.set("x", 2.5), and set("x", "y+1", "note") matches the third. A boxed
            // int is not a double, so set("x", 2) reaches the final else and throws
            // ArgumentException, as does a null name or a null description.
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
                r.set((string)o1, (string)o2);
            else if (o1 is string && o2 is double && o3 is System.Reflection.Missing)
                r.set((string)o1, (double)o2);
            else if (o1 is string && o2 is string && o3 is string)
                r.set((string)o1, (string)o2, (string)o3);
            else if (o1 is string && o2 is double && o3 is string)
                r.set((string)o1, (double)o2, (string)o3);
            else
                throw new System.ArgumentException("Invalid argument type for function: Init.set");
        }

        /// <summary>
        /// DESCRIPTION:
        ///   Returns the names of all variables.
        /// </summary>
        public string[] varnames()
        {
            return r.varnames();
        }
    }
}
