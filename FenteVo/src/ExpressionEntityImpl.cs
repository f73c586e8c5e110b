/*
 * Exposes a VelteLix.ExpressionEntity to COM clients, combining a selection accessor with the
 * ModelEntity and ExpressionBase members, each forwarded to the wrapped object. Returned VelteLix
 * objects get a new wrapper on every call: LocalSelectionImpl, ModelEntityImpl,
 * PrimitiveModelEntityImpl or ExpressionBaseImpl. None of these methods returns an
 * ExpressionEntityImpl. Members with optional object parameters pick the wrapped overload by
 * runtime type and throw ArgumentException when no listed combination matches. Unlike ExprImpl,
 * this class has no loadFile or saveFile, and its selection yields a LocalSelection rather than an
 * XDLocalSelection.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenteVo
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class ExpressionEntityImpl : ExpressionEntity
    {
        /// <summary>
        /// The wrapped object, fixed at construction, which every member below forwards to.
        /// </summary>
        private VelteLix.ExpressionEntity r;

        // The constructor takes a reference to the object being wrapped.
        internal ExpressionEntityImpl(VelteLix.ExpressionEntity r)
        {
            this.r = r;
        }


        // ExpressionEntity interface wrappers
        public LocalSelection selection()
        {
            // Each call builds a new LocalSelectionImpl around the returned selection.
            VelteLix.LocalSelection x = r.selection();
            LocalSelection result = new LocalSelectionImpl(x);
            
            return result; 
        }
        
        // ModelEntity interface wrappers
        public ModelEntity active(bool flag)
        {
            // The result is a ModelEntityImpl, not this wrapper, so it never compares equal to
            // this object.
            VelteLix.ModelEntity x = r.active(flag);
            ModelEntity result = new ModelEntityImpl(x);

            return result; 
        }
        
        /// <summary>
        /// The parameterless read is published as get_author so that author(name) can remain the
        /// write. The same pattern applies to comments, label, model, name, tag, version and descr.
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
        /// Missing runs the parameterless overload and a string the other; null or any other type
        /// throws.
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
            throw new System.ArgumentException("Invalid argument type for function: ExpressionEntity.docMarker");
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
            throw new System.ArgumentException("Invalid argument type for function: ExpressionEntity.help");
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

        public override int GetHashCode()
        {
            // Hashing and equality both defer to the wrapped object, so the two stay consistent.
            return r.GetHashCode();
        }

        public override bool Equals(object obj) 
        {
            // Any object that is not an ExpressionEntityImpl, including another wrapper over the
            // same underlying object, yields null here and compares unequal.
            ExpressionEntityImpl o = obj as ExpressionEntityImpl;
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
            // The clear, descr, remove and rename methods return ExpressionBaseImpl wrappers,
            // which lack the selection member this class offers.
            VelteLix.ExpressionBase x = r.clear();
            ExpressionBase result = new ExpressionBaseImpl(x);

            return result; 
        }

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
        /// The first argument must be a string, and the second must be a string or a boxed double.
        /// A third string is optional. For example, ("x", 2.5) calls the (string, double) overload.
        /// ("x", 2) throws, because a boxed int is not a double. A null value also throws.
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
            throw new System.ArgumentException("Invalid argument type for function: ExpressionEntity.set");
        }

        /// <summary>
        /// The wrapped object's array is handed back directly, with no copy made here.
        /// </summary>
        public string[] varnames()
        {
            return r.varnames();
        }


   



    }

}
