/*
 * Gives COM clients the SavePointGeomList interface over a wrapped VelteLix.SavePointGeomList by
 * forwarding each call to it. Entries that come back are wrapped as SavePointGeomImpl, so a client
 * can go from this list to one entry and then to its selection and view lists. Strings, ints,
 * longs, bools and tag arrays are returned as they are. The copy, docMarker and help methods take
 * [Optional] object parameters and choose an overload of the wrapped list from the argument types,
 * throwing ArgumentException when no form matches. Equality and hashing delegate to the wrapped
 * list.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None leaves only the SavePointGeomList interface visible to COM.
    /// </summary>
    [ComVisible(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class SavePointGeomListImpl : SavePointGeomList
    {
        /// <summary>
        /// The single wrapped list, fixed at construction and read by every method.
        /// </summary>
        private readonly VelteLix.SavePointGeomList r;
        /// <summary>
        /// The list is stored as passed; only code inside this assembly can call this constructor.
        /// </summary>
        internal SavePointGeomListImpl(VelteLix.SavePointGeomList r)
        {
            this.r = r;
        }
        /// <summary>
        /// Forwards the tag to the wrapped list and wraps the new entry in a SavePointGeomImpl.
        /// </summary>
        public SavePointGeom create( String tag)
        {
            VelteLix.SavePointGeom ret = r.create( tag);
            SavePointGeom ret2 = new SavePointGeomImpl(ret);
            return ret2;
        }
        public void clear()
        {
            r.clear();
        }
        /// <summary>
        /// Selects the two-tag or the three-tag copy of the wrapped list from the argument types.
        /// </summary>
        public SavePointGeom copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            // copy("g1", "g2") leaves o3 as System.Reflection.Missing and so calls r.copy("g1",
            // "g2").
            if((o1 is String) && (o2 is String) && (o3 is System.Reflection.Missing))
            {
                VelteLix.SavePointGeom ret = r.copy((String)o1, (String)o2);
                SavePointGeom ret2 = new SavePointGeomImpl(ret);
                return ret2;
            }
            // copy("g1", "g2", "g3") reaches this branch and forwards all three strings.
            if((o1 is String) && (o2 is String) && (o3 is String))
            {
                VelteLix.SavePointGeom ret = r.copy((String)o1, (String)o2, (String)o3);
                SavePointGeom ret2 = new SavePointGeomImpl(ret);
                return ret2;
            }
            // Any other combination, such as a null tag, a non-string value or too few strings,
            // throws.
            throw new System.ArgumentException("Invalid argument type for function: SavePointGeomList.copy");
        }
        /// <summary>
        /// All three tags are required and forwarded unchanged; no dispatch on argument type is
        /// needed.
        /// </summary>
        public SavePointGeom copyTo( String newTag, String tag, String insertAfter)
        {
            VelteLix.SavePointGeom ret = r.copyTo( newTag, tag, insertAfter);
            SavePointGeom ret2 = new SavePointGeomImpl(ret);
            return ret2;
        }
        /// <summary>
        /// Forwards both tags in the same order they were received and wraps the result.
        /// </summary>
        public SavePointGeom duplicate( String newTag, String tag)
        {
            VelteLix.SavePointGeom ret = r.duplicate( newTag, tag);
            SavePointGeom ret2 = new SavePointGeomImpl(ret);
            return ret2;
        }
        public SavePointGeom duplicateTo( String newTag, String tag, String insertAfter)
        {
            VelteLix.SavePointGeom ret = r.duplicateTo( newTag, tag, insertAfter);
            SavePointGeom ret2 = new SavePointGeomImpl(ret);
            return ret2;
        }
        /// <summary>
        /// Looks up the entry by tag and wraps whatever the wrapped list returns.
        /// </summary>
        public SavePointGeom get( String tag)
        {
            VelteLix.SavePointGeom ret = r.get( tag);
            SavePointGeom ret2 = new SavePointGeomImpl(ret);
            return ret2;
        }
        /// <summary>
        /// The wrapped list's index is returned unchanged.
        /// </summary>
        public int index( String tag)
        {
            int ret = r.index( tag);
            return ret;
        }
        public void remove( String tag)
        {
            r.remove( tag);
        }
        public int size()
        {
            int ret = r.size();
            return ret;
        }
        /// <summary>
        /// No copy is made here; the array reference is the one the wrapped list returned.
        /// </summary>
        public String[] tags()
        {
            String[] ret = r.tags();
            return ret;
        }
        /// <summary>
        /// Returns the wrapped list's answer for the given tag without changing it.
        /// </summary>
        public String uniquetag( String tag)
        {
            String ret = r.uniquetag( tag);
            return ret;
        }
        /// <summary>
        /// Forwards the flag and wraps the returned ModelEntity in a new ModelEntityImpl; the other
        /// one-argument setters below follow this pattern.
        /// </summary>
        public ModelEntity active( bool flag)
        {
            VelteLix.ModelEntity ret = r.active( flag);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        /// <summary>
        /// The get_ form reads the author as a string, while author(name) below forwards a value
        /// and returns a wrapped ModelEntity.
        /// </summary>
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
        /// Omitted selects docMarker(); a string selects docMarker(string). help below uses the
        /// same dispatch.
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
            // Reached when the argument is null or of any type other than string.
            throw new System.ArgumentException("Invalid argument type for function: SavePointGeomList.docMarker");
        }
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
            throw new System.ArgumentException("Invalid argument type for function: SavePointGeomList.help");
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
        /// Returned as the raw long from the wrapped list.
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
        /// Text, hash code and equality come from the wrapped list, so they stay consistent across
        /// wrappers of one list.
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
            var v = obj as SavePointGeomListImpl;
            // A null argument or another class, SavePointGeomImpl included, gives false without
            // consulting the wrapped list.
            if(v == null) return false;
            return r.Equals(v.r);
        }
        /// <summary>
        /// The container is returned in a new PrimitiveModelEntityImpl on each call.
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
