/*
 * Wraps one VelteLix.SavePointGeom for COM clients behind the SavePointGeom interface. Each call
 * is forwarded to it, and any VelteLix object it returns is put in the matching FenteVo wrapper.
 * Its selections and views can be reached in two ways: a no-argument method returns the whole
 * wrapped list, and a get_ method taking a tag returns one wrapped entry. Optional object
 * arguments are dispatched by their runtime type. Equality and hashing rest on the wrapped
 * SavePointGeom.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None, COM exposes only the SavePointGeom interface, not a generated
    /// class interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class SavePointGeomImpl : SavePointGeom
    {
        /// <summary>
        /// The wrapped object, assigned once in the constructor and used by every method.
        /// </summary>
        private readonly VelteLix.SavePointGeom r;
        /// <summary>
        /// Only this assembly can create the wrapper, for example SavePointGeomListImpl when it
        /// wraps list entries.
        /// </summary>
        internal SavePointGeomImpl(VelteLix.SavePointGeom r)
        {
            this.r = r;
        }
        /// <summary>
        /// Returns the whole selection list as a new SavePointSelectionListImpl; get_selection
        /// below reaches a single entry by tag.
        /// </summary>
        public SavePointSelectionList selection()
        {
            VelteLix.SavePointSelectionList ret = r.selection();
            SavePointSelectionList ret2 = new SavePointSelectionListImpl(ret);
            return ret2;
        }
        /// <summary>
        /// Calls the one-argument selection overload, so get_selection("s1") forwards
        /// r.selection("s1") and wraps the single entry it returns.
        /// </summary>
        public SavePointSelection get_selection( String tag)
        {
            VelteLix.SavePointSelection ret = r.selection( tag);
            SavePointSelection ret2 = new SavePointSelectionImpl(ret);
            return ret2;
        }
        /// <summary>
        /// The view list is wrapped the same way as the selection list, with a new wrapper on every
        /// call.
        /// </summary>
        public SavePointViewList view()
        {
            VelteLix.SavePointViewList ret = r.view();
            SavePointViewList ret2 = new SavePointViewListImpl(ret);
            return ret2;
        }
        /// <summary>
        /// Forwards the tag to the one-argument view overload and wraps the entry as a
        /// SavePointViewImpl.
        /// </summary>
        public SavePointView get_view( String tag)
        {
            VelteLix.SavePointView ret = r.view( tag);
            SavePointView ret2 = new SavePointViewImpl(ret);
            return ret2;
        }
        /// <summary>
        /// Setter-style call: forwards the flag and wraps the returned ModelEntity in a new
        /// ModelEntityImpl.
        /// </summary>
        public ModelEntity active( bool flag)
        {
            VelteLix.ModelEntity ret = r.active( flag);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        public String get_author()
        {
            String ret = r.author();
            return ret;
        }
        public ModelEntity author( String name)
        {
            VelteLix.ModelEntity ret = r.author( name);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        public String get_comments()
        {
            String ret = r.comments();
            return ret;
        }
        public ModelEntity comments( String comment)
        {
            VelteLix.ModelEntity ret = r.comments( comment);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        public String dateCreated()
        {
            String ret = r.dateCreated();
            return ret;
        }
        public String dateModified()
        {
            String ret = r.dateModified();
            return ret;
        }
        /// <summary>
        /// An omitted argument arrives as System.Reflection.Missing and selects the no-argument
        /// docMarker; a string selects the one-argument form.
        /// </summary>
        public String docMarker([Optional]object o1)
        {
            if(o1 is System.Reflection.Missing)
                {
                String ret = r.docMarker();
                return ret;
            }
            if(o1 is String)
                {
                String ret = r.docMarker((String)o1);
                return ret;
            }
            // Thrown for a null or any non-string argument, since neither type test matches.
            throw new System.ArgumentException("Invalid argument type for function: SavePointGeom.docMarker");
        }
        /// <summary>
        /// Dispatches the same way as docMarker: omitted calls help(), a string calls help(string).
        /// </summary>
        public String help([Optional]object o1)
        {
            if(o1 is System.Reflection.Missing)
                {
                String ret = r.help();
                return ret;
            }
            if(o1 is String)
                {
                String ret = r.help((String)o1);
                return ret;
            }
            throw new System.ArgumentException("Invalid argument type for function: SavePointGeom.help");
        }
        public String icon()
        {
            String ret = r.icon();
            return ret;
        }
        public bool isActive()
        {
            bool ret = r.isActive();
            return ret;
        }
        public String get_label()
        {
            String ret = r.label();
            return ret;
        }
        public ModelEntity label( String label)
        {
            VelteLix.ModelEntity ret = r.label( label);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        public String lastModifiedBy()
        {
            String ret = r.lastModifiedBy();
            return ret;
        }
        public String get_model()
        {
            String ret = r.model();
            return ret;
        }
        public ModelEntity model( String modelTag)
        {
            VelteLix.ModelEntity ret = r.model( modelTag);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        public String get_name()
        {
            String ret = r.name();
            return ret;
        }
        public ModelEntity name( String arg0)
        {
            VelteLix.ModelEntity ret = r.name( arg0);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        public ModelEntity resetAuthor( String name)
        {
            VelteLix.ModelEntity ret = r.resetAuthor( name);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        public String scope()
        {
            String ret = r.scope();
            return ret;
        }
        public String get_tag()
        {
            String ret = r.tag();
            return ret;
        }
        public ModelEntity tag( String tag)
        {
            VelteLix.ModelEntity ret = r.tag( tag);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        /// <summary>
        /// The wrapped object's long is passed back with no conversion.
        /// </summary>
        public long timeCreated()
        {
            long ret = r.timeCreated();
            return ret;
        }
        public long timeModified()
        {
            long ret = r.timeModified();
            return ret;
        }
        public String get_version()
        {
            String ret = r.version();
            return ret;
        }
        public ModelEntity version( String version)
        {
            VelteLix.ModelEntity ret = r.version( version);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        /// <summary>
        /// ToString, GetHashCode and Equals all defer to the wrapped object, so wrappers of one
        /// object agree on all three.
        /// </summary>
        public override String ToString()
        {
            return r.ToString();
        }
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        public override bool Equals(Object obj)
        {
            var v = obj as SavePointGeomImpl;
            // Only another SavePointGeomImpl can be equal; null and other wrapper types return
            // false here.
            if(v == null) return false;
            return r.Equals(v.r);
        }
        /// <summary>
        /// Each call builds a new PrimitiveModelEntityImpl around the container returned by the
        /// wrapped object.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity ret = r.getContainer();
            PrimitiveModelEntity ret2 = new PrimitiveModelEntityImpl(ret);
            return ret2;
        }
        public String getDisplayString()
        {
            String ret = r.getDisplayString();
            return ret;
        }
    }
}
