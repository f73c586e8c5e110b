/*
 * Adapts a VelteLix.GeomFeatureList for COM clients by forwarding each call to the wrapped list in
 * r. The creation calls wrap their results as GeomFeatureImpl. The general list operations cast r
 * to VelteLix.ModelEntityList<VelteLix.PropFeature> and wrap their results as PropFeatureImpl. The
 * ModelEntity, PrimitiveModelEntity and IListMove members also reach r through casts, and each
 * throws InvalidCastException if r lacks that type. Equality and hashing follow the wrapped list.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// No generated class interface is exposed, so COM clients use this object only through the
    /// interfaces it implements.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeomFeatureListImpl : GeomFeatureList
    {
        /// <summary>
        /// The wrapped list. Only the constructor sets it, and every call on this wrapper acts on
        /// that same list.
        /// </summary>
        VelteLix.GeomFeatureList r; 
        /// <summary>
        /// Internal, so only this assembly creates wrappers. r is stored without any check and
        /// dereferenced on every call.
        /// </summary>
        internal GeomFeatureListImpl(VelteLix.GeomFeatureList r) { this.r = r; }
        /// <summary>
        /// Returns a GeomFeatureImpl around the new feature, so the caller gets the
        /// geometry-feature interface. createAfter does the same with a position tag.
        /// </summary>
        public GeomFeature create(string featureTag, string featureType)
        {
            return new GeomFeatureImpl(this.r.create(featureTag, featureType));
        }
        public GeomFeature createAfter(string featureTag, string featureType, string positionTag)
        {
            return new GeomFeatureImpl(this.r.createAfter(featureTag, featureType, positionTag));
        }
        /// <summary>
        /// clear and the list operations below it (copy, get, index, remove, size, tags and the
        /// rest) cast r to VelteLix.ModelEntityList&lt;VelteLix.PropFeature&gt; on every call.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).clear();
        }
        /// <summary>
        /// Two strings with the third argument Missing select the two-argument copy, and three
        /// strings select the three-argument copy. A null, a missing second argument or any
        /// non-string throws ArgumentException.
        /// </summary>
        public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            VelteLix.ModelEntityList<VelteLix.PropFeature> list = (VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r;
            if (o1 is string && o2 is string && o3 is Missing)
            {
                return new PropFeatureImpl(list.copy((string)o1, (string)o2));
            }
            if (o1 is string && o2 is string && o3 is string)
            {
                return new PropFeatureImpl(list.copy((string)o1, (string)o2, (string)o3));
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeatureList.copy");
        }
        public PropFeature copyTo(string newTag, string tag, string insertAfter)
        {
            return new PropFeatureImpl(((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).copyTo(newTag, tag, insertAfter));
        }
        public PropFeature duplicate(string newTag, string tag)
        {
            return new PropFeatureImpl(((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).duplicate(newTag, tag));
        }
        public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
        {
            return new PropFeatureImpl(((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).duplicateTo(newTag, tag, insertAfter));
        }
        /// <summary>
        /// Unlike create, this wraps the entry it finds as a PropFeatureImpl, so the caller gets
        /// the PropFeature interface, not GeomFeature. copyTo, duplicate and duplicateTo wrap their
        /// results the same way.
        /// </summary>
        public PropFeature get(string tag)
        {
            return new PropFeatureImpl(((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).get(tag));
        }
        /// <summary>
        /// index, size and tags return the wrapped list's values unchanged.
        /// </summary>
        public int index(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).index(tag);
        }
        public void remove(string tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).remove(tag);
        }
        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).size();
        }
        public string[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).tags();
        }
        public string uniquetag(string tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)this.r).uniquetag(tag);
        }
        /// <summary>
        /// The ModelEntity members from here on cast r to VelteLix.ModelEntity. Setters return a
        /// new ModelEntityImpl around the wrapped result, not this list wrapper.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).active(flag));
        }
        public string get_author()
        {
            return ((VelteLix.ModelEntity)this.r).author();
        }
        public ModelEntity author(string name)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).author(name));
        }
        public string get_comments()
        {
            return ((VelteLix.ModelEntity)this.r).comments();
        }
        public ModelEntity comments(string comment)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).comments(comment));
        }
        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)this.r).dateCreated();
        }
        public string dateModified()
        {
            return ((VelteLix.ModelEntity)this.r).dateModified();
        }
        /// <summary>
        /// Missing calls the parameterless overload and a string calls the one-argument overload.
        /// Anything else throws ArgumentException, null included, and help follows the same rule.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).docMarker((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeatureList.docMarker");
        }
        public string help([Optional] object o1)
        {
            if (o1 is Missing)
            {
                return ((VelteLix.ModelEntity)this.r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)this.r).help((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: GeomFeatureList.help");
        }
        public string icon()
        {
            return ((VelteLix.ModelEntity)this.r).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)this.r).isActive();
        }
        public string get_label()
        {
            return ((VelteLix.ModelEntity)this.r).label();
        }
        public ModelEntity label(string label)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).label(label));
        }
        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)this.r).lastModifiedBy();
        }
        public string get_model()
        {
            return ((VelteLix.ModelEntity)this.r).model();
        }
        public ModelEntity model(string modelTag)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).model(modelTag));
        }
        public string get_name()
        {
            return ((VelteLix.ModelEntity)this.r).name();
        }
        public ModelEntity name(string arg0)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).name(arg0));
        }
        public ModelEntity resetAuthor(string name)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).resetAuthor(name));
        }
        public string scope()
        {
            return ((VelteLix.ModelEntity)this.r).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)this.r).tag();
        }
        public ModelEntity tag(string tag)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).tag(tag));
        }
        /// <summary>
        /// The long the wrapped list returns passes through unchanged.
        /// </summary>
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)this.r).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)this.r).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity)this.r).version();
        }
        public ModelEntity version(string version)
        {
            return new ModelEntityImpl(((VelteLix.ModelEntity)this.r).version(version));
        }
        public override string ToString()
        {
            return this.r.ToString();
        }
        public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }
        /// <summary>
        /// Only another GeomFeatureListImpl can compare equal, and only when the wrapped lists are
        /// equal. GetHashCode above uses the same wrapped object, so the two stay consistent.
        /// </summary>
        public override bool Equals(object obj)
        {
            GeomFeatureListImpl other = obj as GeomFeatureListImpl;
            if (other == null)
            {
                return false;
            }
            return this.r.Equals(other.r);
        }
        /// <summary>
        /// Reached through a cast to VelteLix.PrimitiveModelEntity, and the container comes back in
        /// a new PrimitiveModelEntityImpl.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            return new PrimitiveModelEntityImpl(((VelteLix.PrimitiveModelEntity)this.r).getContainer());
        }
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
        }
        /// <summary>
        /// Reordering uses its own cast to VelteLix.IListMove, so this call throws
        /// InvalidCastException if the wrapped list does not implement IListMove, even while the
        /// other list operations work.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            ((VelteLix.IListMove)this.r).move(tag, newPosition);
        }
    }                
}
