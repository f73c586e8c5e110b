/*
 * Wraps one VelteLix solver feature-list object so COM callers can use it, and forwards every call
 * to that wrapped instance. When a result is itself a VelteLix entity, it is wrapped in a fresh
 * adapter (SolverFeatureImpl, PropFeatureImpl, ModelEntityImpl or PrimitiveModelEntityImpl), so
 * callers only ever hold COM-facing types. Members that the wrapped object inherits are reached by
 * viewing the single field through the VelteLix interface that declares them. COM optional
 * parameters arrive as object and are dispatched on their runtime type, where
 * System.Reflection.Missing marks an omitted argument.
 */
namespace FenteVo
{
    using VelteLix;
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-visible adapter over a VelteLix.SolverProblemFeatureList; ClassInterfaceType.None means
    /// COM clients reach it only through the SolverProblemFeatureList interface it implements.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class SolverProblemFeatureListImpl : SolverProblemFeatureList
    {
        /// <summary>
        /// The wrapped object that every member delegates to. It is assigned only in the
        /// constructor, and nothing here reassigns it.
        /// </summary>
        private VelteLix.SolverProblemFeatureList r;

        /// <summary>
        /// Internal, so only this assembly creates adapters. The argument is stored unchecked; with
        /// a null argument, the first delegated call throws NullReferenceException.
        /// </summary>
        internal SolverProblemFeatureListImpl(VelteLix.SolverProblemFeatureList r)
        {
            this.r = r;
        }

        public string[] errorNames()
        {
            return this.r.errorNames();
        }

        public SolverFeature create(string tag, string type)
        {
            // create is declared on SolverFeatureList, so the field is viewed through that
            // interface. Each call builds a new SolverFeatureImpl around the returned feature.
            VelteLix.SolverFeature impl = (this.r as VelteLix.SolverFeatureList).create(tag, type);
            SolverFeature feature2 = new SolverFeatureImpl(impl);
            return feature2;
        }

        public int index(string tag)
        {
            // index and the list operations that follow are declared on
            // ModelEntityList<PropFeature>. Each must reach the wrapped object through that
            // generic interface, because `as` yields null if the object does not implement it.
            return (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).index(tag);
        }

        public void clear()
        {
            (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).clear();
        }

        public PropFeature copy(
            [Optional] object o1,
            [Optional] object o2,
            [Optional] object o3)
        {
            // Both tags must be strings, and o3 chooses the overload. For example, copy("f2","f1")
            // with o3 omitted arrives as Missing and calls the two-argument copy.
            // copy("f2","f1","f3") calls the three-argument form. copy("f2","f1",5) falls through
            // to the exception.
            if (o1 is string && o2 is string)
            {
                // Missing is what COM interop passes for an omitted optional argument. A null o3
                // is neither Missing nor string, so it falls through to the exception.
                if (o3 is Missing)
                {
                    VelteLix.PropFeature propFeature = (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copy((string)o1, (string)o2);
                    PropFeature feature2 = new PropFeatureImpl(propFeature);
                    return feature2;
                }
                if (o3 is string)
                {
                    VelteLix.PropFeature propFeature = (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copy((string)o1, (string)o2, (string)o3);
                    PropFeature feature2 = new PropFeatureImpl(propFeature);
                    return feature2;
                }
            }
            // Reached when o1 or o2 is not a string, including null or omitted, or when o3 has any
            // type other than string or Missing.
            throw new ArgumentException("Invalid argument type for function: SolverProblemFeatureList.copy");
        }

        public PropFeature copyTo(string newTag, string tag, string insertAfter)
        {
            // The tag, insertAfter and position rules belong to the wrapped list. The adapter only
            // wraps the returned feature in a new PropFeatureImpl.
            VelteLix.PropFeature impl = (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).copyTo(newTag, tag, insertAfter);
            PropFeature feature2 = new PropFeatureImpl(impl);
            return feature2;
        }

        public PropFeature duplicate(string newTag, string tag)
        {
            // duplicate takes the same two-tag form as the two-argument copy, and its result is
            // wrapped the same way.
            VelteLix.PropFeature impl = (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).duplicate(newTag, tag);
            PropFeature feature2 = new PropFeatureImpl(impl);
            return feature2;
        }

        public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            VelteLix.PropFeature impl = (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).duplicateTo(newTag, tag, insertAfter);
            PropFeature feature2 = new PropFeatureImpl(impl);
            return feature2;
        }

        public PropFeature get(string tag)
        {
            // Each get builds a new PropFeatureImpl, so repeated lookups of one tag return
            // distinct adapter objects.
            VelteLix.PropFeature impl = (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).get(tag);
            PropFeature feature2 = new PropFeatureImpl(impl);
            return feature2;
        }

        public void remove(string tag)
        {
            (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).remove(tag);
        }

        public int size()
        {
            return (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).size();
        }

        public string[] tags()
        {
            return (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).tags();
        }

        public string uniquetag(string tag)
        {
            return (this.r as VelteLix.ModelEntityList<VelteLix.PropFeature>).uniquetag(tag);
        }

        public ModelEntity active(bool flag)
        {
            // Setter-style calls return the wrapped object's result wrapped as a ModelEntityImpl,
            // not this adapter. Chained calls therefore continue through the ModelEntity
            // interface.
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).active(flag);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        /// <summary>
        /// The get_ prefix separates the no-argument read from the one-argument author overload
        /// below, which forwards a new value and returns a ModelEntity.
        /// </summary>
        public string get_author()
        {
            return (this.r as VelteLix.ModelEntity).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).author(name);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        public string get_comments()
        {
            return (this.r as VelteLix.ModelEntity).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).comments(comment);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        public string dateCreated()
        {
            return (this.r as VelteLix.ModelEntity).dateCreated();
        }

        public string dateModified()
        {
            return (this.r as VelteLix.ModelEntity).dateModified();
        }

        /// <summary>
        /// Uses the same Missing-or-string dispatch as copy. Omitted calls docMarker(), a string
        /// calls docMarker(string), and anything else, null included, throws.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return (this.r as VelteLix.ModelEntity).docMarker();
            }
            if (o1 is string)
            {
                return (this.r as VelteLix.ModelEntity).docMarker((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: SolverProblemFeatureList.docMarker");
        }

        public override bool Equals(object obj)
        {
            // Any obj that is not this adapter type, including null, yields false before the
            // wrapped objects are compared.
            SolverProblemFeatureListImpl impl = obj as SolverProblemFeatureListImpl;
            if (impl == null)
            {
                return false;
            }
            // Equality is decided by the wrapped objects, so two separate adapters around the same
            // VelteLix object compare equal.
            return this.r.Equals(impl.r);
        }

        public PrimitiveModelEntity getContainer()
        {
            // getContainer is declared on PrimitiveModelEntity. The container is wrapped as a
            // PrimitiveModelEntityImpl rather than a more specific adapter.
            VelteLix.PrimitiveModelEntity impl = (this.r as VelteLix.PrimitiveModelEntity).getContainer();
            PrimitiveModelEntity entity2 = new PrimitiveModelEntityImpl(impl);
            return entity2;
        }

        public string getDisplayString()
        {
            return (this.r as VelteLix.PrimitiveModelEntity).getDisplayString();
        }

        public override int GetHashCode()
        {
            // Delegating to the wrapped object keeps hash codes consistent with Equals, which also
            // compares the wrapped objects.
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Uses the same dispatch as docMarker. An omitted argument calls help(), a string calls
        /// help(string), and any other type throws.
        /// </summary>
        public string help([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return (this.r as VelteLix.ModelEntity).help();
            }
            if (o1 is string)
            {
                return (this.r as VelteLix.ModelEntity).help((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: SolverProblemFeatureList.help");
        }

        public string icon()
        {
            return (this.r as VelteLix.ModelEntity).icon();
        }

        public bool isActive()
        {
            return (this.r as VelteLix.ModelEntity).isActive();
        }

        /// <summary>
        /// As with author, get_label reads the value and the label(string) overload forwards a new
        /// one.
        /// </summary>
        public string get_label()
        {
            return (this.r as VelteLix.ModelEntity).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).label(label);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        public string lastModifiedBy()
        {
            return (this.r as VelteLix.ModelEntity).lastModifiedBy();
        }

        public string get_model()
        {
            return (this.r as VelteLix.ModelEntity).model();
        }

        public ModelEntity model(string modelTag)
        {
            // modelTag is passed through unchanged, and the wrapped object's result comes back as
            // a new ModelEntityImpl.
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).model(modelTag);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        public string get_name()
        {
            return (this.r as VelteLix.ModelEntity).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).name(arg0);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        /// <summary>
        /// Like create, problemNames comes from the SolverFeatureList view of the wrapped object.
        /// </summary>
        public string[] problemNames()
        {
            return (this.r as VelteLix.SolverFeatureList).problemNames();
        }

        public ModelEntity resetAuthor(string name)
        {
            // resetAuthor follows the setter pattern: it forwards name and wraps the returned
            // entity.
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).resetAuthor(name);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        public string scope()
        {
            return (this.r as VelteLix.ModelEntity).scope();
        }

        public string get_tag()
        {
            return (this.r as VelteLix.ModelEntity).tag();
        }

        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).tag(tag);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        /// <summary>
        /// timeCreated and timeModified return the wrapped object's long values unconverted.
        /// </summary>
        public long timeCreated()
        {
            return (this.r as VelteLix.ModelEntity).timeCreated();
        }

        public long timeModified()
        {
            return (this.r as VelteLix.ModelEntity).timeModified();
        }

        public override string ToString()
        {
            // The string form is the wrapped object's own, so COM clients see the same text as
            // VelteLix callers.
            return this.r.ToString();
        }

        public string get_version()
        {
            return (this.r as VelteLix.ModelEntity).version();
        }

        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity impl = (this.r as VelteLix.ModelEntity).version(version);
            ModelEntity entity2 = new ModelEntityImpl(impl);
            return entity2;
        }

        public string[] warningNames()
        {
            // warningNames, like errorNames, is called directly on the field without a cast.
            return this.r.warningNames();
        }

        /// <summary>
        /// move is reached through the IListMove interface. tag and newPosition are forwarded
        /// unchecked, so any range rules for the position come from the wrapped list.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            (this.r as VelteLix.IListMove).move(tag, newPosition);
        }
    }
}
