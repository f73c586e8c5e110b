/*
 * Exposes a VelteLix.ParamBase to COM clients by forwarding each call to the wrapped object r.
 * Where the VelteLix method has overloads, the COM method takes [Optional] object parameters
 * instead and picks one overload by testing the runtime type of every argument. An omitted
 * argument arrives as Missing, and any combination that fits no branch raises ArgumentException.
 * Members of ExpressionBase, ModelEntity and PrimitiveModelEntity are reached by casting r to
 * those VelteLix types. Calls that return a VelteLix object hand back a fresh wrapper whose result
 * can take further calls, and equality is decided by comparing the wrapped objects rather than the
 * wrappers.
 */
namespace FenteVo 
{
    using System;
    using System.Runtime.InteropServices;
    using System.Reflection;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients see this object
    /// only through the interfaces it implements, and member names there must match the ones below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ParamBaseImpl : ParamBase
    {
        /// <summary>
        /// The wrapped object that every member forwards to. It is stored as VelteLix.ParamBase and
        /// cast to VelteLix.ExpressionBase, ModelEntity or PrimitiveModelEntity wherever a member
        /// of those types is needed.
        /// </summary>
        private VelteLix.ParamBase r;

        /// <summary>
        /// Internal, so COM clients cannot construct a wrapper through it; the argument is stored
        /// as given.
        /// </summary>
        internal ParamBaseImpl(VelteLix.ParamBase r)
        {
            this.r = r;
        }

        /// <summary>
        /// o2 is Missing when the caller leaves it out, which selects the one-string overload. A
        /// null or non-string argument in either slot fits neither branch and throws. Example:
        /// evaluate("x") calls r.evaluate("x"), and evaluate("x", "y") calls the two-string
        /// overload.
        /// </summary>
        public double evaluate([Optional] object o1, [Optional] object o2)
        {
            if (o1 is string && o2 is Missing)
            {
                return r.evaluate((string) o1);
            }
            else if (o1 is string && o2 is string)
            {
                return r.evaluate((string) o1, (string) o2);
            }
            else throw new ArgumentException("Invalid argument type for function: ParamBase.evaluate");
        }

        /// <summary>
        /// Same two-way dispatch as evaluate: one string with o2 omitted, or two strings. The
        /// double[] from r is returned without further conversion.
        /// </summary>
        public double[] evaluateComplex([Optional] object o1, [Optional] object o2)
        {
            if (o1 is string && o2 is Missing)
            {
                return r.evaluateComplex((string) o1);
            }
            else if (o1 is string && o2 is string)
            {
                return r.evaluateComplex((string) o1, (string) o2);
            }
            else throw new ArgumentException("Invalid argument type for function: ParamBase.evaluateComplex");
        }

        public string evaluateUnit(string name)
        {
            return r.evaluateUnit(name);
        }

        /// <summary>
        /// Each branch matches one VelteLix.loadFile overload by the runtime types of all four
        /// arguments. Trailing arguments must be Missing, so a surplus argument is rejected rather
        /// than silently ignored.
        /// </summary>
        public void loadFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            if (o1 is string && o2 is Missing && o3 is Missing && o4 is Missing)
            {
                r.loadFile((string) o1);
            }
            else if (o1 is string && o2 is char && o3 is Missing && o4 is Missing)
            {
                r.loadFile((string) o1, (char) o2);
            }
            else if (o1 is string && o2 is string && o3 is string && o4 is Missing)
            {
                r.loadFile((string) o1, (string) o2, (string) o3);
            }
            else if (o1 is string && o2 is char && o3 is bool && o4 is Missing)
            {
                r.loadFile((string) o1, (char) o2, (bool) o3);
            }
            else if (o1 is string && o2 is string && o3 is string && o4 is bool)
            {
                r.loadFile((string) o1, (string) o2, (string) o3, (bool) o4);
            }
            else throw new ArgumentException("Invalid argument type for function: ParamBase.loadFile");
        }

        /// <summary>
        /// Unlike loadFile there is no three-string form here, because the string-name overloads
        /// need two or three trailing bools. Example: saveFile("f", "a", "b") matches no branch and
        /// throws ArgumentException, although loadFile accepts the same three strings. A bool after
        /// the char form is the only accepted three-argument call.
        /// </summary>
        public void saveFile([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4, [Optional] object o5, [Optional] object o6)
        {
            if (o1 is string && o2 is Missing && o3 is Missing && o4 is Missing && o5 is Missing && o6 is Missing)
            {
                r.saveFile((string) o1);
            }
            else if (o1 is string && o2 is char && o3 is Missing && o4 is Missing && o5 is Missing && o6 is Missing)
            {
                r.saveFile((string) o1, (char) o2);
            }
            else if (o1 is string && o2 is char && o3 is bool && o4 is Missing && o5 is Missing && o6 is Missing)
            {
                r.saveFile((string) o1, (char) o2, (bool) o3);
            }
            else if (o1 is string && o2 is string && o3 is string && o4 is bool && o5 is bool && o6 is Missing)
            {
                // Three strings and two bools with o6 omitted. If a sixth bool is present, only
                // the last branch can match.
                r.saveFile((string) o1, (string) o2, (string) o3, (bool) o4, (bool) o5);
            }
            else if (o1 is string && o2 is string && o3 is string && o4 is bool && o5 is bool && o6 is bool)
            {
                r.saveFile((string) o1, (string) o2, (string) o3, (bool) o4, (bool) o5, (bool) o6);
            }
            else throw new ArgumentException("Invalid argument type for function: ParamBase.saveFile");
        }
        /// <summary>
        /// The underlying call returns a VelteLix object, so it is wrapped again before being
        /// handed back to COM. The same applies to every method below that returns ExpressionBase,
        /// ModelEntity or PrimitiveModelEntity.
        /// </summary>
        public ExpressionBase clear()
        {
            VelteLix.ExpressionBase tmp1 = ((VelteLix.ExpressionBase) (r)).clear();
            // A new wrapper is built on every call, even when r returns the same object twice, so
            // two results need Equals rather than reference comparison.
            ExpressionBase tmp2 = new ExpressionBaseImpl((VelteLix.ExpressionBase) tmp1);
            return (ExpressionBase) tmp2;
        }
        /// <summary>
        /// The read form has a get_ prefix so it stays a separate member from the two-argument
        /// descr below, which takes a value. The same pairing holds for author, comments, label,
        /// model, name, tag and version.
        /// </summary>
        public string get_descr(string var)
        {
            return ((VelteLix.ExpressionBase) (r)).descr(var);
        }
        public ExpressionBase descr(string var, string descr)
        {
            VelteLix.ExpressionBase tmp1 = ((VelteLix.ExpressionBase) (r)).descr(var, descr);
            ExpressionBase tmp2 = new ExpressionBaseImpl((VelteLix.ExpressionBase) tmp1);
            return (ExpressionBase) tmp2;
        }
        public string get(string var)
        {
            return ((VelteLix.ExpressionBase) (r)).get(var);
        }
        public ExpressionBase remove(string var)
        {
            VelteLix.ExpressionBase tmp1 = ((VelteLix.ExpressionBase) (r)).remove(var);
            ExpressionBase tmp2 = new ExpressionBaseImpl((VelteLix.ExpressionBase) tmp1);
            return (ExpressionBase) tmp2;
        }
        public ExpressionBase rename(string oldName, string newName)
        {
            VelteLix.ExpressionBase tmp1 = ((VelteLix.ExpressionBase) (r)).rename(oldName, newName);
            ExpressionBase tmp2 = new ExpressionBaseImpl((VelteLix.ExpressionBase) tmp1);
            return (ExpressionBase) tmp2;
        }
        /// <summary>
        /// The value must be a string or a boxed double, and a boxed int matches no branch.
        /// Example: set("a", 2) throws ArgumentException, while set("a", 2.0) calls the double
        /// overload. An optional third string selects the three-argument overloads.
        /// </summary>
        public void set([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is Missing)
            {
                ((VelteLix.ExpressionBase) (r)).set((string) o1, (string) o2);
            }
            else if (o1 is string && o2 is double && o3 is Missing)
            {
                ((VelteLix.ExpressionBase) (r)).set((string) o1, (double) o2);
            }
            else if (o1 is string && o2 is string && o3 is string)
            {
                ((VelteLix.ExpressionBase) (r)).set((string) o1, (string) o2, (string) o3);
            }
            else if (o1 is string && o2 is double && o3 is string)
            {
                ((VelteLix.ExpressionBase) (r)).set((string) o1, (double) o2, (string) o3);
            }
            else throw new ArgumentException("Invalid argument type for function: ParamBase.set");
        }
        public string[] varnames()
        {
            return ((VelteLix.ExpressionBase) (r)).varnames();
        }
        /// <summary>
        /// The result is a ModelEntityImpl, not a ParamBaseImpl, even though it comes from a
        /// ParamBase. A chained call therefore goes through the ModelEntity wrapper, and the same
        /// holds for every ModelEntity setter below.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).active(flag);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string get_author()
        {
            return ((VelteLix.ModelEntity) (r)).author();
        }
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).author(name);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string get_comments()
        {
            return ((VelteLix.ModelEntity) (r)).comments();
        }
        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).comments(comment);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity) (r)).dateCreated();
        }
        public string dateModified()
        {
            return ((VelteLix.ModelEntity) (r)).dateModified();
        }
        /// <summary>
        /// If the argument is omitted, the parameterless docMarker runs; if it is a string, the
        /// one-string overload runs; null or any other type throws. help below follows the same
        /// rule.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity) (r)).docMarker();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity) (r)).docMarker((string) o1);
            }
            else throw new ArgumentException("Invalid argument type for function: ParamBase.docMarker");
        }
        public string help([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity) (r)).help();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity) (r)).help((string) o1);
            }
            else throw new ArgumentException("Invalid argument type for function: ParamBase.help");
        }
        public string icon()
        {
            return ((VelteLix.ModelEntity) (r)).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity) (r)).isActive();
        }
        public string get_label()
        {
            return ((VelteLix.ModelEntity) (r)).label();
        }
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).label(label);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity) (r)).lastModifiedBy();
        }
        public string get_model()
        {
            return ((VelteLix.ModelEntity) (r)).model();
        }
        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).model(modelTag);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string get_name()
        {
            return ((VelteLix.ModelEntity) (r)).name();
        }
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).name(arg0);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).resetAuthor(name);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public string scope()
        {
            return ((VelteLix.ModelEntity) (r)).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity) (r)).tag();
        }
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).tag(tag);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity) (r)).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity) (r)).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity) (r)).version();
        }
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity tmp1 = ((VelteLix.ModelEntity) (r)).version(version);
            ModelEntity tmp2 = new ModelEntityImpl((VelteLix.ModelEntity) tmp1);
            return (ModelEntity) tmp2;
        }
        /// <summary>
        /// Text, hash and equality all come from r, so a wrapper prints, hashes and compares as the
        /// object it wraps.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }
        /// <summary>
        /// Kept in step with Equals below: two wrappers that compare equal through r also return
        /// r's hash.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        public override bool Equals(Object obj)
        {
            ParamBaseImpl t = (obj as ParamBaseImpl);
            // t is null when obj is null or not a ParamBaseImpl, and a null t fails the is test,
            // so both cases return false before t.r is read.
            if (false == t is ParamBaseImpl)
            {
                return false;
            }
            // Two distinct wrappers around equal VelteLix objects are equal here. An
            // ExpressionBaseImpl or ModelEntityImpl returned by this class's own setters is never
            // equal to this object, even when it wraps the same r, because the type test fails
            // first.
            return r.Equals(t.r);
        }
        /// <summary>
        /// Whatever more specific VelteLix type the container has, the caller receives it as a
        /// PrimitiveModelEntityImpl.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity tmp1 = ((VelteLix.PrimitiveModelEntity) (r)).getContainer();
            PrimitiveModelEntity tmp2 = new PrimitiveModelEntityImpl((VelteLix.PrimitiveModelEntity) tmp1);
            return (PrimitiveModelEntity) tmp2;
        }
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity) (r)).getDisplayString();
        }
    }
}
