/*
 * Exposes a VelteLix.DatasetFeatureList to COM clients, forwarding each member to the single
 * wrapped list held in a readonly field. Items made through create come back as
 * DatasetFeatureImpl, while get, copy, copyTo, duplicate and duplicateTo return PropFeatureImpl
 * and the ModelEntity setters return ModelEntityImpl, each a new wrapper per call. The copy,
 * docMarker and help methods take [Optional] object arguments and pick an inner overload from
 * their runtime types, treating Missing as omitted and throwing ArgumentException for anything
 * else.
 */
namespace FenteVo
{
    #region Using directives

    using System.Runtime.InteropServices;
    using System.Reflection;
    using System;

    #endregion

    /// <summary>
    /// The feature list class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    public class DatasetFeatureListImpl : DatasetFeatureList
    {
        /// <summary>
        /// Wrapped list that every member forwards to; Equals and GetHashCode follow it.
        /// </summary>
        private readonly global::VelteLix.DatasetFeatureList r;

        /// <summary>
        /// Stores the reference as given, with no null check; being internal, only code in this
        /// assembly can construct one, as DatasetFeatureImpl.feature() does.
        /// </summary>
        internal DatasetFeatureListImpl(global::VelteLix.DatasetFeatureList r)
        {
            this.r = r;
        }
        
        /// <summary>
        /// Unlike get, which returns PropFeatureImpl, create wraps the new item as
        /// DatasetFeatureImpl, so the caller also reaches dataset members such as run and
        /// createDeformedConfig.
        /// </summary>
        public global::FenteVo.DatasetFeature create(string tag, string oper)
        {
            global::VelteLix.DatasetFeature r0 = this.r.create(tag, oper);
            global::FenteVo.DatasetFeature r1 = new global::FenteVo.DatasetFeatureImpl(r0);
            return r1;
        }
        
        public void clear()
        {
            this.r.clear();
        }

        /// <summary>
        /// Two strings call the two-argument copy and three strings the three-argument one; the
        /// first form requires the third slot to be Missing. Any other types, including an omitted
        /// or null first or second argument, throw ArgumentException.
        /// </summary>
        public global::FenteVo.PropFeature copy(
                [Optional] object o1,
                [Optional] object o2,
                [Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is Missing)
            {
                global::VelteLix.PropFeature r0 = this.r.copy((string)o1, (string)o2);
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else if (o1 is string && o2 is string && o3 is string)
            {
                global::VelteLix.PropFeature r0 = this.r.copy((string)o1, (string)o2, (string)o3);
                global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
                return r1;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeatureList.copy");
        }

        public global::FenteVo.PropFeature copyTo(
                string newTag,
                string tag,
                string insertAfter)
        {
            global::VelteLix.PropFeature r0 = this.r.copyTo(newTag, tag, insertAfter);
            global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
            return r1;
        }
        
        public global::FenteVo.PropFeature duplicate(
                string newTag, string tag)
        {
            global::VelteLix.PropFeature r0 = this.r.duplicate(newTag, tag);
            global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
            return r1;
        }

        public global::FenteVo.PropFeature duplicateTo(
                string newTag,
                string tag,
                string insertAfter)
        {
            global::VelteLix.PropFeature r0 = this.r.duplicateTo(newTag, tag, insertAfter);
            global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
            return r1;
        }

        /// <summary>
        /// Returns the item wrapped as PropFeatureImpl, not DatasetFeatureImpl, so only PropFeature
        /// members are reachable from the result.
        /// </summary>
        public global::FenteVo.PropFeature get(string tag)
        {
            global::VelteLix.PropFeature r0 = this.r.get(tag);
            global::FenteVo.PropFeature r1 = new global::FenteVo.PropFeatureImpl(r0);
            return r1;
        }
        
        public int index(string tag)
        {
            return this.r.index(tag);
        }
        
        public void remove(string tag)
        {
            this.r.remove(tag);
        }

        public int size()
        {
            return this.r.size();
        }

        public string[] tags()
        {
            return this.r.tags();
        }

        public string uniquetag(string tag)
        {
            return this.r.uniquetag(tag);
        }
        #region ModelEntity

        /// <summary>
        /// The ModelEntity members forward as in DatasetFeatureImpl: get_ accessors call the
        /// parameterless overload, and setters wrap their result in a new ModelEntityImpl.
        /// </summary>
        public global::FenteVo.ModelEntity active(bool flag)
        {
            global::VelteLix.ModelEntity r0 = this.r.active(flag);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public string get_author()
        {
            return this.r.author();
        }

        public global::FenteVo.ModelEntity author(string name)
        {
            global::VelteLix.ModelEntity r0 = this.r.author(name);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public string get_comments()
        {
            return this.r.comments();
        }

        public global::FenteVo.ModelEntity comments(string comment)
        {
            global::VelteLix.ModelEntity r0 = this.r.comments(comment);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public string dateCreated()
        {
            return this.r.dateCreated();
        }

        public string dateModified()
        {
            return this.r.dateModified();
        }

        /// <summary>
        /// Missing calls docMarker(), a string calls docMarker(string), and anything else, null
        /// included, throws ArgumentException; help below dispatches the same way.
        /// </summary>
        public string docMarker(
                [Optional] object o1)
        {
            if (o1 is Missing)
                return this.r.docMarker();
            else if (o1 is string)
                return this.r.docMarker((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeatureList.docMarker");
        }

        public string help(
                [Optional] object o1)
        {
            if (o1 is Missing)
                return this.r.help();
            else if (o1 is string)
                return this.r.help((string)o1);
            else
                throw new System.ArgumentException("Invalid argument type for function: DatasetFeatureList.help");
        }

        public string icon()
        {
            return this.r.icon();
        }

        public bool isActive()
        {
            return this.r.isActive();
        }

        public string get_label()
        {
            return this.r.label();
        }

        public global::FenteVo.ModelEntity label(string label)
        {
            global::VelteLix.ModelEntity r0 = this.r.label(label);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public string lastModifiedBy()
        {
            return this.r.lastModifiedBy();
        }

        public string get_model()
        {
            return this.r.model();
        }

        public global::FenteVo.ModelEntity model(string modelTag)
        {
            global::VelteLix.ModelEntity r0 = this.r.model(modelTag);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public string get_name()
        {
            return this.r.name();
        }

        public global::FenteVo.ModelEntity name(string arg0)
        {
            global::VelteLix.ModelEntity r0 = this.r.name(arg0);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public global::FenteVo.ModelEntity resetAuthor(string name)
        {
            global::VelteLix.ModelEntity r0 = this.r.resetAuthor(name);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public string scope()
        {
            return this.r.scope();
        }

        public string get_tag()
        {
            return this.r.tag();
        }

        public global::FenteVo.ModelEntity tag(string tag)
        {
            global::VelteLix.ModelEntity r0 = this.r.tag(tag);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        public long timeCreated()
        {
            return this.r.timeCreated();
        }

        public long timeModified()
        {
            return this.r.timeModified();
        }

        public string get_version()
        {
            return this.r.version();
        }

        public global::FenteVo.ModelEntity version(string version)
        {
            global::VelteLix.ModelEntity r0 = this.r.version(version);
            global::FenteVo.ModelEntity r1 = new global::FenteVo.ModelEntityImpl(r0);
            return r1;
        }

        #endregion ModelEntity
        
        public override string ToString()
        {
            return this.r.ToString();
        }

		public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Equal only to another DatasetFeatureListImpl whose wrapped list equals this one's; null
        /// and other types give false. ToString and GetHashCode above forward to the same wrapped
        /// list, keeping hash codes consistent with this test.
        /// </summary>
        public override bool Equals(object obj)
        {
            global::FenteVo.DatasetFeatureListImpl r0 = obj as global::FenteVo.DatasetFeatureListImpl;
            if (r0 == null)
            {
                return false;
            }
            return this.r.Equals(r0.r);

        }

        #region IListMove

        /// <summary>
        /// Forwards the tag and target position unchanged to the wrapped list's move.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            this.r.move(tag, newPosition);
        }

        #endregion IListMove

        #region PrimitiveModelEntity
		
        /// <summary>
        /// Wraps the list's container as a PrimitiveModelEntityImpl, building a new wrapper on each
        /// call.
        /// </summary>
        public global::FenteVo.PrimitiveModelEntity getContainer()
        {
            global::VelteLix.PrimitiveModelEntity r0 = this.r.getContainer();
            global::FenteVo.PrimitiveModelEntity r1 = new global::FenteVo.PrimitiveModelEntityImpl(r0);
            return r1;
        }

        public string getDisplayString()
        {
            return this.r.getDisplayString();
        }
        #endregion PrimitiveModelEntity 
    }
}
