/*
 * Adapts a library coefficient feature list to the COM-facing FenteVo.CoeffFeatureList interface
 * by forwarding every call to the one list held in r. Library entities that come back are wrapped
 * in a new FenteVo wrapper on each call: CoeffFeatureImpl for list items, ModelEntityImpl for
 * attribute setters and PrimitiveModelEntityImpl for the container. Strings, numbers and arrays
 * pass through unchanged. Methods with [Optional] object parameters choose a library overload from
 * the runtime types of their arguments, with System.Reflection.Missing marking an argument the
 * caller left out. The wrapper keeps no state besides r.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-visible wrapper over a library coefficient feature list. ClassInterfaceType.None means
    /// COM clients see only the FenteVo.CoeffFeatureList interface, so a public method that is not
    /// on that interface cannot be reached from a script.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class CoeffFeatureListImpl : FenteVo.CoeffFeatureList
    {
        /// <summary>
        /// The wrapped library list. Only the constructor assigns it, and every member reads it, so
        /// a wrapper keeps forwarding to the same list for its whole life.
        /// </summary>
        private VelteLix.CoeffFeatureList r;

        /// <summary>
        /// Internal, so only code in this assembly can build a wrapper; CoeffImpl.feature() is one
        /// place that does. r is not checked here, so a null list would fail only on the first
        /// forwarded call.
        /// </summary>
        internal CoeffFeatureListImpl(VelteLix.CoeffFeatureList r)
        {
            this.r = r;
        }

        /// <summary>
        /// The cast to GenericModelEntityList&lt;CoeffFeature&gt; selects create as declared on
        /// that base type. The new library feature is then wrapped in a new CoeffFeatureImpl so the
        /// script gets the COM interface rather than the library object.
        /// </summary>
        public FenteVo.CoeffFeature create(string tag)
        {
            VelteLix.CoeffFeature r = ((VelteLix.GenericModelEntityList<VelteLix.CoeffFeature>) this.r).create(tag);
            FenteVo.CoeffFeature feature = new CoeffFeatureImpl(r);
            return feature;
        }

        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).clear();
        }

        /// <summary>
        /// COM interop passes System.Reflection.Missing for an omitted optional argument. So
        /// copy("a", "b") reaches the first branch and the two-argument library copy, while
        /// copy("a", "b", "c") reaches the second and the three-argument overload. Any other mix,
        /// such as a number, a null or only one string, matches neither branch and ends in the
        /// ArgumentException.
        /// </summary>
        public FenteVo.CoeffFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (((o1 is string) && (o2 is string)) && (o3 is System.Reflection.Missing))
            {
                VelteLix.CoeffFeature r = ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).copy((string) o1, (string) o2);
                FenteVo.CoeffFeature feature = new CoeffFeatureImpl(r);
                return feature;
            }
            if (((o1 is string) && (o2 is string)) && (o3 is string))
            {
                VelteLix.CoeffFeature feature3 = ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).copy((string) o1, (string) o2, (string) o3);
                FenteVo.CoeffFeature feature4 = new CoeffFeatureImpl(feature3);
                return feature4;
            }
            // Reached only when no branch matched. The message names the interface method so a
            // script author can see which call was rejected.
            throw new System.ArgumentException("Invalid argument type for function: CoeffFeatureList.copy");
        }

        /// <summary>
        /// The three strings go to the library in the same order they arrive. No check is made
        /// here, so rules about unknown tags are left to the library.
        /// </summary>
        public FenteVo.CoeffFeature copyTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.CoeffFeature r = ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).copyTo(newTag, tag, insertAfter);
            FenteVo.CoeffFeature feature = new CoeffFeatureImpl(r);
            return feature;
        }

        public FenteVo.CoeffFeature duplicate(string newTag, string tag)
        {
            VelteLix.CoeffFeature r = ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).duplicate(newTag, tag);
            FenteVo.CoeffFeature feature = new CoeffFeatureImpl(r);
            return feature;
        }

        public FenteVo.CoeffFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.CoeffFeature r = ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).duplicateTo(newTag, tag, insertAfter);
            FenteVo.CoeffFeature feature = new CoeffFeatureImpl(r);
            return feature;
        }

        /// <summary>
        /// Each call builds a new CoeffFeatureImpl, so two calls with the same tag give different
        /// wrapper objects. Whether those wrappers compare equal depends on
        /// CoeffFeatureImpl.Equals, which is not in this file.
        /// </summary>
        public FenteVo.CoeffFeature get(string tag)
        {
            VelteLix.CoeffFeature r = ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).get(tag);
            FenteVo.CoeffFeature feature = new CoeffFeatureImpl(r);
            return feature;
        }

        /// <summary>
        /// index, size, tags and uniquetag return the library's int, string array or string as is.
        /// No wrapper is needed because these are not entities.
        /// </summary>
        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).index(tag);
        }

        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).remove(tag);
        }

        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).size();
        }

        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).tags();
        }

        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.CoeffFeature>) this.r).uniquetag(tag);
        }

        /// <summary>
        /// Setters of this kind wrap the library's result in ModelEntityImpl, not in
        /// CoeffFeatureListImpl. A script that chains further calls off the result therefore sees
        /// only ModelEntity members and can no longer call list members such as get or create on
        /// it.
        /// </summary>
        public FenteVo.ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).active(flag);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        /// <summary>
        /// Members with the get_ prefix read an attribute and return it unchanged. The member of
        /// the same name without the prefix takes a value and writes it.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity) this.r).author();
        }

        public FenteVo.ModelEntity author(string name)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).author(name);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity) this.r).comments();
        }

        public FenteVo.ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).comments(comment);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity) this.r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity) this.r).dateModified();
        }

        /// <summary>
        /// An omitted argument arrives as Missing and calls the no-argument docMarker, and a string
        /// calls the one-argument overload. Anything else, including an explicit null, fails both
        /// tests and throws.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity) this.r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity) this.r).docMarker((string) o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: CoeffFeatureList.docMarker");
        }

        /// <summary>
        /// Dispatches on the argument type in the same way as docMarker, with the same three
        /// outcomes.
        /// </summary>
        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity) this.r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity) this.r).help((string) o1);
            }
            throw new System.ArgumentException("Invalid argument type for function: CoeffFeatureList.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity) this.r).icon();
        }

        public bool isActive()
        {
            return ((VelteLix.ModelEntity) this.r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity) this.r).label();
        }

        public FenteVo.ModelEntity label(string label)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).label(label);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity) this.r).lastModifiedBy();
        }

        public string get_model()
        {
            return ((VelteLix.ModelEntity) this.r).model();
        }

        public FenteVo.ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).model(modelTag);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity) this.r).name();
        }

        public FenteVo.ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).name(arg0);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public FenteVo.ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).resetAuthor(name);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public string scope()
        {
            return ((VelteLix.ModelEntity) this.r).scope();
        }

        public string get_tag()
        {
            return ((VelteLix.ModelEntity) this.r).tag();
        }

        public FenteVo.ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).tag(tag);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public long timeCreated()
        {
            return ((VelteLix.ModelEntity) this.r).timeCreated();
        }

        public long timeModified()
        {
            return ((VelteLix.ModelEntity) this.r).timeModified();
        }

        public string get_version()
        {
            return ((VelteLix.ModelEntity) this.r).version();
        }

        public FenteVo.ModelEntity version(string version)
        {
            VelteLix.ModelEntity r = ((VelteLix.ModelEntity) this.r).version(version);
            FenteVo.ModelEntity entity = new ModelEntityImpl(r);
            return entity;
        }

        public override string ToString()
        {
            return this.r.ToString();
        }

        /// <summary>
        /// Hashing defers to the wrapped list, just as Equals does, so two wrappers that compare
        /// equal also hash equal, as hash-based collections require.
        /// </summary>
        public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Equality compares the wrapped library lists, not the wrappers. Two CoeffFeatureListImpl
        /// objects built around the same list are equal. A null or any object that is not a
        /// CoeffFeatureListImpl is unequal, because the as cast yields null.
        /// </summary>
        public override bool Equals(object obj)
        {
            CoeffFeatureListImpl impl = obj as CoeffFeatureListImpl;
            return ((impl != null) && this.r.Equals(impl.r));
        }

        /// <summary>
        /// The library container is wrapped in a new PrimitiveModelEntityImpl, which exposes only
        /// the primitive interface whatever the container's actual kind.
        /// </summary>
        public FenteVo.PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity r = ((VelteLix.PrimitiveModelEntity) this.r).getContainer();
            FenteVo.PrimitiveModelEntity entity = new PrimitiveModelEntityImpl(r);
            return entity;
        }

        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity) this.r).getDisplayString();
        }
    }
}
