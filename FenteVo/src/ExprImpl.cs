/*
 * Exposes one VelteLix.Expr to COM clients by forwarding each call to it and wrapping every
 * VelteLix object that comes back in the matching FenteVo wrapper. Strings, bools, longs and
 * string arrays pass through unchanged. Members that accept several argument shapes take loosely
 * typed optional objects and test their runtime types against a fixed list of patterns. The first
 * match calls the corresponding overload of the wrapped object, and any other combination ends in
 * an ArgumentException. The class keeps no state besides the wrapped reference. Because the class
 * interface is suppressed, COM clients reach these members only through the implemented
 * interfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenteVo
{
    /// <summary>
    ///  This node is used to define variables and parameters that can be substituted 
    ///              anywhere in the model.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class ExprImpl : Expr
    {
        /// <summary>
        /// The wrapped object, assigned once by the internal constructor and never reassigned;
        /// every member, including Equals and GetHashCode, acts on this instance.
        /// </summary>
        private VelteLix.Expr r;

        // The constructor takes a reference to the object being wrapped.
        internal ExprImpl(VelteLix.Expr r)
        {
            this.r = r;
        }

        /// <summary>
        /// Takes one to four arguments and chooses among five overloads by exact runtime type,
        /// treating System.Reflection.Missing as an omitted argument. Each branch also requires
        /// every later slot to be Missing, so surplus arguments are rejected rather than ignored.
        /// For example, ("m.xml", ',') matches the second branch, but ("m.xml", ",") matches none,
        /// because a one-letter string is not a char. A null in any slot fails every "is" test and
        /// reaches the exception.
        /// </summary>
        public void loadFile([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4)
        {
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing) 
            {
                r.loadFile((string) o1);
                return ;            
            }
            if (o1 is string && o2 is char && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing) 
            {
                r.loadFile((string) o1, (char) o2);
                return ;            
            }
            // No two branches can match the same arguments, so their order does not change which
            // overload runs.
            if (o1 is string && o2 is string && o3 is string && o4 is System.Reflection.Missing) 
            {
                r.loadFile((string) o1, (string) o2, (string) o3);
                return ;            
            }
            if (o1 is string && o2 is char && o3 is bool && o4 is System.Reflection.Missing) 
            {
                r.loadFile((string) o1, (char) o2, (bool) o3);
                return ;            
            }
            if (o1 is string && o2 is string && o3 is string && o4 is bool) 
            {
                r.loadFile((string) o1, (string) o2, (string) o3, (bool) o4);
                return ;            
            }
            // Also reached when there is a gap in the middle, such as a string, a char, Missing
            // and then a bool.
            throw new System.ArgumentException("Invalid argument type for function: Expr.loadFile");
        }

        /// <summary>
        /// Uses the same dispatch scheme as loadFile over six slots. The three-string forms need at
        /// least two trailing bools. ("a", "b", "c") has Missing in the fourth slot and throws,
        /// while ("a", "b", "c", true, false) reaches the five-argument overload.
        /// </summary>
        public void saveFile([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4, [Optional] Object o5, [Optional] Object o6)
        {
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing && o5 is System.Reflection.Missing && o6 is System.Reflection.Missing) 
            {
                r.saveFile((string) o1);
                return ;            
            }
            if (o1 is string && o2 is char && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing && o5 is System.Reflection.Missing && o6 is System.Reflection.Missing) 
            {
                r.saveFile((string) o1, (char) o2);
                return ;            
            }
            if (o1 is string && o2 is char && o3 is bool && o4 is System.Reflection.Missing && o5 is System.Reflection.Missing && o6 is System.Reflection.Missing) 
            {
                r.saveFile((string) o1, (char) o2, (bool) o3);
                return ;            
            }
            if (o1 is string && o2 is string && o3 is string && o4 is bool && o5 is bool && o6 is System.Reflection.Missing) 
            {
                r.saveFile((string) o1, (string) o2, (string) o3, (bool) o4, (bool) o5);
                return ;            
            }
            if (o1 is string && o2 is string && o3 is string && o4 is bool && o5 is bool && o6 is bool) 
            {
                r.saveFile((string) o1, (string) o2, (string) o3, (bool) o4, (bool) o5, (bool) o6);
                return ;            
            }
            throw new System.ArgumentException("Invalid argument type for function: Expr.saveFile");
        }

        /// <summary>
        /// Each call builds a new XDLocalSelectionImpl, so callers get a distinct wrapper object
        /// every time.
        /// </summary>
        public XDLocalSelection selection()
        {
            VelteLix.XDLocalSelection x = r.selection();
            XDLocalSelection result = new XDLocalSelectionImpl(x);

            return result; 
        }

        // ModelEntity interface wrappers
        public ModelEntity active(bool flag)
        {
            // Setter-style calls return the wrapped result as a ModelEntityImpl, not as this
            // ExprImpl. Because Equals requires both sides to be ExprImpl, that result never
            // compares equal to this wrapper.
            VelteLix.ModelEntity x = r.active(flag);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
        }
        
        /// <summary>
        /// The wrapped object's getter and setter share the name author. Here the parameterless
        /// read is published as get_author, leaving author(name) for the write. The same split
        /// applies to comments, label, model, name, tag and version.
        /// </summary>
        public string get_author()
        {
            return r.author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity x = r.author(name);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
        }

        public string get_comments()
        {
            return r.comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity x = r.comments(comment);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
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
        /// With Missing the parameterless overload runs, and a string selects the other; anything
        /// else, null included, throws. The help method below follows the same rule.
        /// </summary>
        public string docMarker([Optional] Object o1)
        {
            if (o1 is System.Reflection.Missing) 
            {
                return r.docMarker();
            }
            if (o1 is string) 
            {
                return r.docMarker((string) o1);            
            }
            throw new System.ArgumentException("Invalid argument type for function: Expr.docMarker");
        }

        public string help([Optional] Object o1)
        {
            if (o1 is System.Reflection.Missing) 
            {
                return r.help();
            }
            if (o1 is string) 
            {
                return r.help((string) o1);            
            }
            throw new System.ArgumentException("Invalid argument type for function: Expr.help");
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
            VelteLix.ModelEntity x = r.label(label);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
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
            VelteLix.ModelEntity x = r.model(modelTag);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
        }

        public string get_name()
        {
            return r.name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity x = r.name(arg0);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity x = r.resetAuthor(name);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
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
            VelteLix.ModelEntity x = r.tag(tag);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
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
            VelteLix.ModelEntity x = r.version(version);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
        }



        public override string ToString()
        {
            return r.ToString();
        }

        /// <summary>
        /// Hashing and equality both defer to the wrapped object, so wrappers over equal objects
        /// hash alike, consistently with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        public override bool Equals(object obj) 
        {
            // The "as" cast yields null for any other type, so an ExpressionBaseImpl or
            // ModelEntityImpl built over the same underlying object compares unequal.
            ExprImpl o = obj as ExprImpl;
            if (o == null)
                return false;
            return r.Equals(o.r);
        }
                
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity x = r.getContainer();
            PrimitiveModelEntity result = new PrimitiveModelEntityImpl(x);

            return result; 
        }
        
        public string getDisplayString()
        {
            return r.getDisplayString();
        }
        

        // ExpressionBase interface wrappers
        public ExpressionBase clear()
        {
            // The clear, descr, remove and rename methods return their result wrapped as
            // ExpressionBaseImpl rather than ExprImpl. That wrapper has no loadFile, saveFile or
            // selection.
            VelteLix.ExpressionBase x = r.clear();
            ExpressionBase result = new ExpressionBaseImpl(x);

            return result; 
        }

        /// <summary>
        /// Reading takes only the variable name; the two-argument descr below is the write form.
        /// </summary>
        public string get_descr(string var)
        {
            return r.descr(var);
        }

 
        public ExpressionBase descr(string var, string descr)
        {
            VelteLix.ExpressionBase x = r.descr(var, descr);
            ExpressionBase result = new ExpressionBaseImpl(x);

            return result; 
        }

        public string get(string var)
        {
            return r.get(var);
        }

        public ExpressionBase remove(string var)
        {
            VelteLix.ExpressionBase x = r.remove(var);
            ExpressionBase result = new ExpressionBaseImpl(x);

            return result; 
        }

        public ExpressionBase rename(string oldName, string newName)
        {
            VelteLix.ExpressionBase x = r.rename(oldName, newName);
            ExpressionBase result = new ExpressionBaseImpl(x);

            return result; 
        }

        /// <summary>
        /// Takes two or three arguments, and the first must be a string. A boxed double picks the
        /// numeric overloads, but a boxed integer is not a double. So set("x", 5) matches no branch
        /// and throws, while set("x", 5.0) calls the (string, double) overload. An optional third
        /// string selects the three-argument forms.
        /// </summary>
        public void set([Optional] Object o1, [Optional] Object o2, [Optional] Object o3)
        {
            if (o1 is string && o2 is string && o3 is System.Reflection.Missing) 
            {
                r.set((string) o1, (string) o2);
                return ;            
            }
            if (o1 is string && o2 is double && o3 is System.Reflection.Missing) 
            {
                r.set((string) o1, (double) o2);
                return ;            
            }
            if (o1 is string && o2 is string && o3 is string) 
            {
                r.set((string) o1, (string) o2, (string) o3);
                return ;            
            }
            if (o1 is string && o2 is double && o3 is string) 
            {
                r.set((string) o1, (double) o2, (string) o3);
                return ;            
            }
            throw new System.ArgumentException("Invalid argument type for function: Expr.set");
        }

        /// <summary>
        /// The wrapped object's array is returned as is; no copy is made here.
        /// </summary>
        public string[] varnames()
        {
            return r.varnames();
        }


   



    }

}
