/*
 * Exposes a VelteLix function feature list to COM clients by wrapping one
 * VelteLix.FunctionFeatureList and forwarding each call to it. List operations such as copy, get,
 * remove and size go through a cast to ModelEntityList<PropFeature>, and metadata goes through
 * ModelEntity. A single feature that comes back is wrapped as PropFeatureImpl, except for create,
 * which returns a FunctionFeatureImpl. Equality and hashing defer to the wrapped list.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    // component Functions.
    //
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class FunctionFeatureListImpl : FunctionFeatureList
    {
        /// <summary>
        /// The wrapped list, set only by the constructor. It is not checked for null, so a null
        /// fails on first use.
        /// </summary>
        VelteLix.FunctionFeatureList r;

        /// <summary>
        /// Internal, so instances come from this assembly, for example from
        /// FunctionFeatureImpl.feature().
        /// </summary>
        internal FunctionFeatureListImpl(VelteLix.FunctionFeatureList r)
        {
            this.r = r;
        }

        // create(String tag, String oper)
        // since 3.4
        //
        public FunctionFeature create(String tag, String oper)
        {
            // The only member of this list that returns a FunctionFeature; the other single-item
            // results are PropFeature wrappers.
            VelteLix.FunctionFeature o = r.create(tag, oper);
            FunctionFeature m = new FunctionFeatureImpl(o);
            return m;
        }

        // clear()
        // since 4.2.0
        //
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
        }

        // copy(String newTag, String tag)
        // copy(String newTag, String tag, String insertAfter)
        // since 4.2.0
        //
        public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            // A Missing third argument selects the two-argument copy, and a string selects the
            // insertAfter overload. A null third argument is neither a string nor Missing, so it
            // throws ArgumentException.
            if ((o1 is String) && (o2 is String) && (o3 is System.Reflection.Missing))
            {
                VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((String)o1, (String)o2);
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is String) && (o3 is String))
            {
                VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((String)o1, (String)o2, (String)o3);
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeatureList.copy");
        }

        // copyTo(String newTag, String tag, String insertAfter)
        // since 4.0.0
        //
        public PropFeature copyTo(String newTag, String tag, String insertAfter)
        {
            // The explicit three-argument form that copy reaches only when a string third argument
            // is given.
            VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
            PropFeature m = new PropFeatureImpl(o);
            return m;
        }

        // duplicate(String newTag, String tag)
        // since 4.0.0
        //
        public PropFeature duplicate(String newTag, String tag)
        {
            // The result is exposed through the PropFeature interface, so members found only on
            // FunctionFeature, such as discardData, are not reachable on it.
            VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
            PropFeature m = new PropFeatureImpl(o);
            return m;
        }

        // duplicateTo(String newTag, String tag, String insertAfter)
        // since 4.0.0
        //
        public PropFeature duplicateTo(String newTag, String tag, String insertAfter)
        {
            // Passes all three tags through unchanged; insertAfter is not checked here.
            VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
            PropFeature m = new PropFeatureImpl(o);
            return m;
        }

        // get(String tag)
        // since 4.2.0
        //
        public PropFeature get(String tag)
        {
            // Looks the item up by tag and wraps it as PropFeatureImpl.
            VelteLix.PropFeature o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
            PropFeature m = new PropFeatureImpl(o);
            return m;
        }

        // index(String tag)
        // since 4.2.0
        //
        public int index(String tag)
        {
            // The position comes from the wrapped list, with no range check in this layer.
            int o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
            return o;
        }

        // remove(String tag)
        // since 4.2.0
        //
        public void remove(String tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
        }

        // size()
        // since 4.2.0
        //
        public int size()
        {
            // Counts items through the ModelEntityList cast, not through the FunctionFeatureList
            // type.
            int o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
            return o;
        }

        // tags()
        // since 4.2.0
        //
        public String[] tags()
        {
            // The tag array is returned as received.
            string[] o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
            return o;
        }

        // uniquetag(String tag)
        // since 5.0
        //
        public String uniquetag(String tag)
        {
            // Passes the proposed tag on and returns whatever tag the wrapped list computes.
            String o = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
            return o;
        }

        // active(boolean flag)
        // since 4.2.0
        //
        public ModelEntity active(bool flag)
        {
            // Returns a ModelEntityImpl, so chained calls on the result see ModelEntity members
            // only.
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).active(flag);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // author()
        // since 5.0
        //
        public String get_author()
        {
            String o = ((VelteLix.ModelEntity)r).author();
            return o;
        }

        // author(String name)
        // since 5.0
        //
        public ModelEntity author(String name)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).author(name);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // comments()
        // since 4.2.0
        //
        public String get_comments()
        {
            String o = ((VelteLix.ModelEntity)r).comments();
            return o;
        }

        // comments(String comment)
        // since 4.2.0
        //
        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).comments(comment);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // dateCreated()
        // since 5.0
        //
        public String dateCreated()
        {
            String o = ((VelteLix.ModelEntity)r).dateCreated();
            return o;
        }

        // dateModified()
        // since 5.0
        //
        public String dateModified()
        {
            String o = ((VelteLix.ModelEntity)r).dateModified();
            return o;
        }

        // docMarker()
        // since 5.1.0
        // docMarker(String tag)
        // since 5.1.0
        //
        public String docMarker([Optional] object o1)
        {
            // Dispatches the same way as FunctionFeatureImpl.docMarker, but the error message
            // names FunctionFeatureList.
            if ((o1 is System.Reflection.Missing))
            {
                String o = ((VelteLix.ModelEntity)r).docMarker();
                return o;
            }
            else if ((o1 is String))
            {
                String o = ((VelteLix.ModelEntity)r).docMarker((String)o1);
                return o;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeatureList.docMarker");
        }

        // help()
        // help(String tag)
        // since 5.0
        //
        public String help([Optional] object o1)
        {
            if ((o1 is System.Reflection.Missing))
            {
                String o = ((VelteLix.ModelEntity)r).help();
                return o;
            }
            else if ((o1 is String))
            {
                String o = ((VelteLix.ModelEntity)r).help((String)o1);
                return o;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeatureList.help");
        }

        // icon()
        // since 5.0
        //
        public String icon()
        {
            String o = ((VelteLix.ModelEntity)r).icon();
            return o;
        }

        // isActive()
        // since 4.2.0
        //
        public bool isActive()
        {
            bool o = ((VelteLix.ModelEntity)r).isActive();
            return o;
        }

        // label()
        // since 4.2.0
        //
        public String get_label()
        {
            String o = ((VelteLix.ModelEntity)r).label();
            return o;
        }

        // label(String label)
        // since 4.2.0
        //
        public ModelEntity label(String label)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).label(label);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // lastModifiedBy()
        // since 5.0
        //
        public String lastModifiedBy()
        {
            String o = ((VelteLix.ModelEntity)r).lastModifiedBy();
            return o;
        }

        // model()
        // since 4.2.0
        //
        public String get_model()
        {
            // Unlike FunctionFeatureImpl, both model members here go through the ModelEntity cast.
            String o = ((VelteLix.ModelEntity)r).model();
            return o;
        }

        // model(String modelTag)
        // since 4.2.0
        //
        public ModelEntity model(String modelTag)
        {
            // Returns a ModelEntity wrapper, whereas the feature wrapper's model(String) returns a
            // FunctionFeature.
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).model(modelTag);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // name()
        // name(String name)
        // since 5.0
        //
        public String get_name()
        {
            String o = ((VelteLix.ModelEntity)r).name();
            return o;
        }
        /// <summary>
        /// Forwards arg0 unchanged and wraps the returned entity as a ModelEntityImpl.
        /// </summary>
        public ModelEntity name(String arg0)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).name(arg0);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // resetAuthor(String name)
        // since 5.1.0
        //
        public ModelEntity resetAuthor(String name)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).resetAuthor(name);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // scope()
        // since 4.2.0
        //
        public String scope()
        {
            String o = ((VelteLix.ModelEntity)r).scope();
            return o;
        }

        // tag()
        // tag(String tag)
        // since 4.2.0
        //
        public String get_tag()
        {
            String o = ((VelteLix.ModelEntity)r).tag();
            return o;
        }
        public ModelEntity tag(String tag)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).tag(tag);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // timeCreated()
        // since 5.0
        //
        public long timeCreated()
        {
            long o = ((VelteLix.ModelEntity)r).timeCreated();
            return o;
        }

        // timeModified()
        // since 5.0
        //
        public long timeModified()
        {
            long o = ((VelteLix.ModelEntity)r).timeModified();
            return o;
        }

        // version()
        // version(String version)
        // since 5.0
        //
        public String get_version()
        {
            String o = ((VelteLix.ModelEntity)r).version();
            return o;
        }
        public ModelEntity version(String version)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).version(version);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        /// <summary>
        /// Text comes straight from the wrapped list.
        /// </summary>
        public override String ToString()
        {
            return this.r.ToString();
        }

        /// <summary>
        /// The hash comes from r, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Lists are compared by their wrapped objects, because forwarding calls create new
        /// wrappers each time. A null or non-list argument gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            FunctionFeatureListImpl s = obj as FunctionFeatureListImpl;
            if (s == null)
                return false;
            return this.r.Equals(s.r);
        }

        // getContainer()
        // since 5.0
        //
        public PrimitiveModelEntity getContainer()
        {
            // Casts to VelteLix.PrimitiveModelEntity and returns the container inside a
            // PrimitiveModelEntityImpl.
            VelteLix.PrimitiveModelEntity o = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity m = new PrimitiveModelEntityImpl(o);
            return m;
        }

        // getDisplayString()
        // since 5.0
        //
        public String getDisplayString()
        {
            // The display string is taken from the PrimitiveModelEntity view of the wrapped list.
            String o = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
            return o;
        }

        // move(String tag, int newPosition)
        // since 5.0
        //
        public void move(String tag, int newPosition)
        {
            ((VelteLix.IListMove)r).move(tag, newPosition);
        }
    }
}
