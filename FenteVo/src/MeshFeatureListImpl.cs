/*
 * Exposes a VelteLix.MeshFeatureList to COM through the FenteVo MeshFeatureList interface,
 * forwarding each call to the wrapped list in r. create wraps new items in MeshFeatureImpl, while
 * the generic list operations cast r to VelteLix.ModelEntityList<VelteLix.PropFeature> and wrap
 * their results in PropFeatureImpl. Entity and display members cast r to ModelEntity or
 * PrimitiveModelEntity, and move casts it to VelteLix.IListMove; each cast throws
 * InvalidCastException if the list is not of that type. Equality and hashing defer to the wrapped
 * list.
 */
using System;
using VelteLix;

namespace FenteVo
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MeshFeatureListImpl : MeshFeatureList
    {     
        /// <summary>
        /// The wrapped list, set once by the internal constructor and dereferenced by every member.
        /// </summary>
        private VelteLix.MeshFeatureList r;

        internal MeshFeatureListImpl(VelteLix.MeshFeatureList r)
        {
            this.r = r;
        }


        /// <summary>
        /// The only member that returns a MeshFeatureImpl; get, copy, duplicate and the other list
        /// operations below wrap their results as PropFeatureImpl instead.
        /// </summary>
        public MeshFeature create(String tag, String oper)
        {
            VelteLix.MeshFeature retVal = r.create(tag, oper);
            MeshFeature retVal0 = new MeshFeatureImpl(retVal);
            return retVal0;
        }


        /// <summary>
        /// From here to uniquetag every call goes through the ModelEntityList&lt;PropFeature&gt;
        /// view of r, with the cast made again on each call.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
        }

    
        /// <summary>
        /// Two Strings with o3 Missing select the two-argument copy, and three Strings select the
        /// three-argument form. A null or non-String argument, or a third argument of another type,
        /// throws ArgumentException.
        /// </summary>
        public PropFeature copy([System.Runtime.InteropServices.Optional]Object o1, [System.Runtime.InteropServices.Optional]Object o2, [System.Runtime.InteropServices.Optional]Object o3)
        {
            if (((o1 is String) && (o2 is String) && (o3 is System.Reflection.Missing)))
            {
                VelteLix.PropFeature retVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy(((String)o1), ((String)o2));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }
    
            if ((((o1 is String) && (o2 is String) && (o3 is String))))
            {
                VelteLix.PropFeature retVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy(((String)o1), ((String)o2), ((String)o3));
                PropFeature retVal0 = new PropFeatureImpl(retVal);
                return retVal0;
            }

            throw new System.ArgumentException("Invalid argument type for function: MeshFeatureList.copy");
        }

    
        /// <summary>
        /// The three tags go to the underlying copyTo in the order given; duplicateTo below passes
        /// its arguments the same way.
        /// </summary>
        public PropFeature copyTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PropFeature retVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
            PropFeature retVal0 = new PropFeatureImpl(retVal);
            return retVal0;
        }


        public PropFeature duplicate(string newTag, string tag)
        {
            VelteLix.PropFeature retVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
            PropFeature retVal0 = new PropFeatureImpl(retVal);
            return retVal0;
        }


        public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PropFeature retVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
            PropFeature retVal0 = new PropFeatureImpl(retVal);
            return retVal0;
        }


        /// <summary>
        /// Each call wraps the underlying result in a new PropFeatureImpl, so two lookups of the
        /// same tag give different wrapper objects.
        /// </summary>
        public PropFeature get(string tag)
        {
            VelteLix.PropFeature retVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
            PropFeature retVal0 = new PropFeatureImpl(retVal);
            return retVal0;
        }


        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
        }


        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
        }

    
        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
        }


        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
        }


        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
        }

    
        /// <summary>
        /// The ModelEntity members mirror those of MeshFeatureImpl: getters call the parameterless
        /// VelteLix method, and setters wrap the underlying result in a new ModelEntityImpl rather
        /// than returning this list wrapper.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).active(flag);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }

    
        public ModelEntity author(String name)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).author(name);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

    
        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).comments(comment);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }

    
        public String dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }

    
        /// <summary>
        /// Missing selects the parameterless overload and a String the one-argument one; null or
        /// any other type throws. help below follows the same rule.
        /// </summary>
        public String docMarker([System.Runtime.InteropServices.Optional]Object o1)
        {
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)r).docMarker();

            if ((o1 is String))
                return ((VelteLix.ModelEntity)r).docMarker(((String)o1));


            throw new System.ArgumentException("Invalid argument type for function: MeshFeatureList.docMarker");
        }

    
        public String help([System.Runtime.InteropServices.Optional]Object o1)
        {
            if (o1 is System.Reflection.Missing)
                return ((VelteLix.ModelEntity)r).help();

            if ((o1 is String))
                return ((VelteLix.ModelEntity)r).help(((String)o1));


            throw new System.ArgumentException("Invalid argument type for function: MeshFeatureList.help");
        }

    
        public String icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }

    
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }

    
        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }

    
        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).label(label);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }

    
        public String get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }

    
        public ModelEntity model(String modelTag)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).model(modelTag);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

    
        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).name(arg0);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }


        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).resetAuthor(name);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }


        public string scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }

    
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }

    
        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).tag(tag);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }

    
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }

    
        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }

    
        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity)r).version(version);
            ModelEntity retVal0 = new ModelEntityImpl(retVal);
            return retVal0;
        }

    
        /// <summary>
        /// ToString, GetHashCode and Equals defer to the wrapped list, so wrappers from separate
        /// MeshFeatureImpl.feature calls compare equal whenever those calls returned the same
        /// underlying list.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }

    
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

    
        public override bool Equals(Object obj)
        {
            // Only another MeshFeatureListImpl can be equal; null or any other wrapper type
            // returns false.
            if ((!(obj is MeshFeatureListImpl)))
                return false;

            MeshFeatureListImpl obj2 = ((MeshFeatureListImpl)obj);
            return r.Equals(obj2.r);
        }


        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity retVal = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity retVal0 = new PrimitiveModelEntityImpl(retVal);
            return retVal0;
        }

    
        public String getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }


        /// <summary>
        /// Casts r to VelteLix.IListMove, a different type from the one the list operations use,
        /// and passes the tag and target position to it unchanged.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            ((VelteLix.IListMove)r).move(tag, newPosition);
        }

    }

}
