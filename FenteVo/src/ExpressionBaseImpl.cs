/*
 * Exposes a VelteLix.ExpressionBase to COM clients by forwarding each call to it. Reads pass
 * through unchanged. Calls returning VelteLix objects get a fresh wrapper each time:
 * ExpressionBaseImpl for clear, descr, remove and rename, ModelEntityImpl for the setter-style
 * ModelEntity members, and PrimitiveModelEntityImpl for getContainer. The set, docMarker and help
 * methods take loosely typed optional arguments, select an overload by runtime type and throw
 * ArgumentException when no pattern fits. ExprImpl and ExpressionEntityImpl return instances of
 * this class from their own clear, descr, remove and rename.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenteVo
{
    /// <summary>
    ///  A com wrapper for a reference a com.rennetor.model.ExpressionBase object. 
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class ExpressionBaseImpl : ExpressionBase
    {
        /// <summary>
        /// The wrapped object, fixed at construction; every member forwards to it.
        /// </summary>
        private VelteLix.ExpressionBase r;

        // The constructor takes a reference to the object being wrapped.
        internal ExpressionBaseImpl(VelteLix.ExpressionBase r)
        {
            this.r = r;
        }

        /// <summary>
        /// Returns a new wrapper around whatever the wrapped clear returns. That wrapper equals
        /// this one only when r.Equals holds for the two wrapped objects.
        /// </summary>
        public ExpressionBase clear()
        {
            VelteLix.ExpressionBase x = r.clear();
            ExpressionBase result = new ExpressionBaseImpl(x);

            return result; 
        }

        /// <summary>
        /// The parameterless-style read is published as get_descr, leaving descr(var, descr) for
        /// the write form.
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
        /// Dispatches on runtime type with Missing marking an omitted third argument. A null value
        /// fails both the string and the double tests, so set("x", null) throws. The values must be
        /// exactly string or double: a boxed int or float matches nothing.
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
            // A numeric value plus a third string. Without the third string, the second branch
            // handles the call instead.
            if (o1 is string && o2 is double && o3 is string) 
            {
                r.set((string) o1, (double) o2, (string) o3);
                return ;            
            }
            throw new System.ArgumentException("Invalid argument type for function: ExpressionBase.set");
        }

        public string[] varnames()
        {
            return r.varnames();
        }


        // ModelEntity interface wrappers
        public ModelEntity active(bool flag)
        {
            // The result is wrapped as ModelEntityImpl, so it does not compare equal to this
            // ExpressionBaseImpl even when both wrap the same object.
            VelteLix.ModelEntity x = r.active(flag);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
        }
        
        /// <summary>
        /// Reads that share a name with a setter are published with a get_ prefix: author,
        /// comments, label, model, name, tag and version.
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
        /// Missing selects the parameterless overload, and a string selects the other; any other
        /// value, null included, throws.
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
            throw new System.ArgumentException("Invalid argument type for function: ExpressionBase.docMarker");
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
            throw new System.ArgumentException("Invalid argument type for function: ExpressionBase.help");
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
        /// Hashing and equality both defer to the wrapped object, keeping them consistent with each
        /// other.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        public override bool Equals(object obj) 
        {
            // Only another ExpressionBaseImpl can be equal; other wrapper classes yield null from
            // the cast and return false.
            ExpressionBaseImpl o = obj as ExpressionBaseImpl;
            if (o == null)
                return false;
            return r.Equals(o.r);
        }
                
        /// <summary>
        /// The container comes back wrapped as PrimitiveModelEntityImpl.
        /// </summary>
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
        

    }

}
