/*
 * Exposes a VelteLix.SavePointDataList to COM clients through the SavePointDataList interface by
 * holding one wrapped instance and forwarding every call to it. Plain values such as strings,
 * ints, longs, bools and string arrays pass straight back. Each returned VelteLix object is put in
 * a new FenteVo wrapper, so callers only see FenteVo types. Methods with [Optional] object
 * parameters pick an overload of the wrapped list from the runtime types of their arguments.
 * Equality and hashing delegate to the wrapped list, so two distinct wrappers around the same list
 * compare equal.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
    /// these members only through the implemented SavePointDataList interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class SavePointDataListImpl : SavePointDataList
    {
        /// <summary>
        /// The wrapped list, set once in the constructor and the target of every forwarded call.
        /// </summary>
        private readonly VelteLix.SavePointDataList r;
        /// <summary>
        /// Internal, so only code in this assembly can wrap a list; the argument is stored as
        /// given.
        /// </summary>
        internal SavePointDataListImpl(VelteLix.SavePointDataList r)
        {
            this.r = r;
        }
        /// <summary>
        /// Creates the entry in the wrapped list under the given tag and wraps the result. A fresh
        /// wrapper is built on every call, so two calls never return the same reference.
        /// </summary>
        public SavePointData create( String tag)
        {
            VelteLix.SavePointData ret = r.create( tag);
            SavePointData ret2 = new SavePointDataImpl(ret);
            return ret2;
        }
        public void clear()
        {
            r.clear();
        }
        /// <summary>
        /// Chooses between the two-tag and three-tag overloads of the wrapped copy from the
        /// argument types, so a COM caller may pass either two or three arguments.
        /// </summary>
        public SavePointData copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            // An omitted third argument arrives as System.Reflection.Missing, so copy("a", "b")
            // takes this branch and calls r.copy("a", "b").
            if((o1 is String) && (o2 is String) && (o3 is System.Reflection.Missing))
            {
                VelteLix.SavePointData ret = r.copy((String)o1, (String)o2);
                SavePointData ret2 = new SavePointDataImpl(ret);
                return ret2;
            }
            // All three arguments must be strings; a null in any position fails its is String test
            // and skips this branch.
            if((o1 is String) && (o2 is String) && (o3 is String))
            {
                VelteLix.SavePointData ret = r.copy((String)o1, (String)o2, (String)o3);
                SavePointData ret2 = new SavePointDataImpl(ret);
                return ret2;
            }
            // Reached for any other mix, for example a number as the first argument, a null, or
            // one string with the other two omitted.
            throw new System.ArgumentException("Invalid argument type for function: SavePointDataList.copy");
        }
        /// <summary>
        /// Unlike copy, all three tags are required here and are forwarded unchanged.
        /// </summary>
        public SavePointData copyTo( String newTag, String tag, String insertAfter)
        {
            VelteLix.SavePointData ret = r.copyTo( newTag, tag, insertAfter);
            SavePointData ret2 = new SavePointDataImpl(ret);
            return ret2;
        }
        public SavePointData duplicate( String newTag, String tag)
        {
            VelteLix.SavePointData ret = r.duplicate( newTag, tag);
            SavePointData ret2 = new SavePointDataImpl(ret);
            return ret2;
        }
        public SavePointData duplicateTo( String newTag, String tag, String insertAfter)
        {
            VelteLix.SavePointData ret = r.duplicateTo( newTag, tag, insertAfter);
            SavePointData ret2 = new SavePointDataImpl(ret);
            return ret2;
        }
        /// <summary>
        /// Looks the tag up in the wrapped list and wraps whatever comes back.
        /// </summary>
        public SavePointData get( String tag)
        {
            VelteLix.SavePointData ret = r.get( tag);
            SavePointData ret2 = new SavePointDataImpl(ret);
            return ret2;
        }
        /// <summary>
        /// The index is passed through exactly as the wrapped list reports it, with no change of
        /// numbering base here.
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
        /// This method makes no copy; the array reference comes straight from the wrapped list.
        /// </summary>
        public String[] tags()
        {
            String[] ret = r.tags();
            return ret;
        }
        public String uniquetag( String tag)
        {
            String ret = r.uniquetag( tag);
            return ret;
        }
        /// <summary>
        /// Setter-style calls like this one forward the new value and wrap the ModelEntity returned
        /// by the wrapped list in a new ModelEntityImpl.
        /// </summary>
        public ModelEntity active( bool flag)
        {
            VelteLix.ModelEntity ret = r.active( flag);
            ModelEntity ret2 = new ModelEntityImpl(ret);
            return ret2;
        }
        /// <summary>
        /// The get_ prefix marks the no-argument reader, which returns a string; the one-argument
        /// author overload below sets the value instead.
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
        /// Picks the no-argument or the one-string overload of docMarker from the argument; help
        /// below follows the same rule.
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
            // Anything that is neither omitted nor a string ends here, null included.
            throw new System.ArgumentException("Invalid argument type for function: SavePointDataList.docMarker");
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
            throw new System.ArgumentException("Invalid argument type for function: SavePointDataList.help");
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
        /// The long from the wrapped list is returned with no unit conversion here.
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
        /// Text, hash code and equality all come from the wrapped list, which keeps them consistent
        /// for wrappers of the same list.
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
            var v = obj as SavePointDataListImpl;
            // Any other type, including the other FenteVo wrappers, and null give false before the
            // wrapped list is consulted.
            if(v == null) return false;
            return r.Equals(v.r);
        }
        /// <summary>
        /// The container comes back wrapped as a PrimitiveModelEntityImpl, built anew on each call.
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
