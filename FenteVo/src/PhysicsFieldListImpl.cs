/*
 * Wraps a VelteLix.PhysicsPkg.PhysicsFieldList for COM clients, using casts of the single held
 * object r. List operations go through the generic ModelEntityList<PhysicsField> base, and entity
 * metadata goes through the ModelEntity and PrimitiveModelEntity bases. Calls that yield a field
 * wrap it in a new PhysicsFieldImpl, metadata setters wrap their result in ModelEntityImpl, and
 * primitive values pass through unchanged. The copy method accepts a variable number of arguments
 * through Optional Object parameters and chooses the wrapped overload by their runtime types.
 * Equality and hashing delegate to r.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// COM callers see only the PhysicsFieldList interface, because no class interface is
    /// generated.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class PhysicsFieldListImpl : PhysicsFieldList
    {
        /// <summary>
        /// The wrapped list that every member forwards to; it is assigned only in the internal
        /// constructor.
        /// </summary>
        private VelteLix.PhysicsPkg.PhysicsFieldList r;
        internal PhysicsFieldListImpl(VelteLix.PhysicsPkg.PhysicsFieldList r)
        {
            this.r = r;
        }
        /// <summary>
        /// The list operations live on the generic ModelEntityList&lt;PhysicsField&gt; base, so
        /// each of them casts r to that type before calling it.
        /// </summary>
        public void clear()
        {
            ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).clear();
        }
        /// <summary>
        /// Omitted optional arguments arrive as System.Reflection.Missing. So copy("a", "b")
        /// matches the first branch with o3 missing, and copy("a", "b", "c") matches the second,
        /// passing all three strings in the order given.
        /// </summary>
        public PhysicsField copy([OptionalAttribute] Object o1, [OptionalAttribute] Object o2, [OptionalAttribute] Object o3)
        {
            if (o1 is String && o2 is String && o3 is System.Reflection.Missing)
            {
                VelteLix.PhysicsPkg.PhysicsField g = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).copy((String)o1, (String)o2);
                PhysicsField h = new PhysicsFieldImpl(g);
                return h;
            }
            if (o1 is String && o2 is String && o3 is String)
            {
                VelteLix.PhysicsPkg.PhysicsField i = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).copy((String)o1, (String)o2, (String)o3);
                PhysicsField j = new PhysicsFieldImpl(i);
                return j;
            }
            // Reached when fewer than two arguments are given, when either of the first two is
            // null or not a String, or when the third is neither a String nor omitted.
            throw new ArgumentException("Invalid argument type for function: PhysicsFieldList.copy");
        }
        /// <summary>
        /// The three strings go to copyTo in the same order, and the field it returns is wrapped in
        /// a new PhysicsFieldImpl.
        /// </summary>
        public PhysicsField copyTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.PhysicsPkg.PhysicsField g = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).copyTo(newTag, tag, insertAfter);
            PhysicsField h = new PhysicsFieldImpl(g);
            return h;
        }
        /// <summary>
        /// As with copyTo, the arguments pass through unchanged and the returned field gets a fresh
        /// wrapper, so two calls never return the same wrapper instance.
        /// </summary>
        public PhysicsField duplicate(String newTag, String tag)
        {
            VelteLix.PhysicsPkg.PhysicsField g = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).duplicate(newTag, tag);
            PhysicsField h = new PhysicsFieldImpl(g);
            return h;
        }
        public PhysicsField duplicateTo(String newTag, String tag, String insertAfter)
        {
            VelteLix.PhysicsPkg.PhysicsField g = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).duplicateTo(newTag, tag, insertAfter);
            PhysicsField h = new PhysicsFieldImpl(g);
            return h;
        }
        /// <summary>
        /// Looks the field up by tag in the wrapped list. Each call builds a new PhysicsFieldImpl,
        /// so results should be compared with Equals rather than by reference.
        /// </summary>
        public PhysicsField get(String tag)
        {
            VelteLix.PhysicsPkg.PhysicsField g = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).get(tag);
            PhysicsField h = new PhysicsFieldImpl(g);
            return h;
        }
        /// <summary>
        /// index, size, tags and uniquetag return the wrapped list's values unchanged, with no
        /// conversion.
        /// </summary>
        public int index(String tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).index(tag);
        }
        public void remove(String tag)
        {
            ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).remove(tag);
        }
        public int size()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).size();
        }
        public String[] tags()
        {
            return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).tags();
        }
        public String uniquetag(String tag)
        {
            return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsField>)r).uniquetag(tag);
        }
        /// <summary>
        /// The members from here on reach the ModelEntity base of the list. Setter-style calls
        /// return the list typed as ModelEntity, through a new ModelEntityImpl, rather than as
        /// PhysicsFieldList.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).active(flag);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }
        public ModelEntity author(String name)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).author(name);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }
        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).comments(comment);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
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
        /// An omitted argument calls docMarker() and a String calls docMarker(String); null or any
        /// other type throws ArgumentException.
        /// </summary>
        public String docMarker([OptionalAttribute] Object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is String)
            {
                return ((VelteLix.ModelEntity)r).docMarker((String)o1);
            }
            throw new ArgumentException("Invalid argument type for function: PhysicsFieldList.docMarker");
        }
        /// <summary>
        /// Uses the same dispatch as docMarker: omitted selects help(), a String selects
        /// help(String), and anything else throws.
        /// </summary>
        public String help([OptionalAttribute] Object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if (o1 is String)
            {
                return ((VelteLix.ModelEntity)r).help((String)o1);
            }
            throw new ArgumentException("Invalid argument type for function: PhysicsFieldList.help");
        }
        public String icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }
        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }
        public String get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }
        public ModelEntity label(String label)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).label(label);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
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
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).model(modelTag);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }
        public ModelEntity name(String arg0)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).name(arg0);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public ModelEntity resetAuthor(String name)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).resetAuthor(name);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public String scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }
        public String get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }
        public ModelEntity tag(String tag)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).tag(tag);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }
        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }
        public String get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }
        public ModelEntity version(String version)
        {
            VelteLix.ModelEntity g = ((VelteLix.ModelEntity)r).version(version);
            ModelEntity h = new ModelEntityImpl(g);
            return h;
        }
        public override String ToString()
        {
            return r.ToString();
        }
        /// <summary>
        /// Hashing follows r, matching Equals below, so wrappers over the same list hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        /// <summary>
        /// Compares the wrapped lists rather than the wrapper references; null or any
        /// non-PhysicsFieldListImpl object gives false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            global::FenteVo.PhysicsFieldListImpl k = obj as global::FenteVo.PhysicsFieldListImpl;
            if (k == null)
            {
                return false;
            }
            return r.Equals(k.r);
        }
        /// <summary>
        /// Casts r to PrimitiveModelEntity to reach its container, which is wrapped in a new
        /// PrimitiveModelEntityImpl.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity g = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity h = new PrimitiveModelEntityImpl(g);
            return h;
        }
        /// <summary>
        /// Reaches the PrimitiveModelEntity base by a cast and returns its string unchanged.
        /// </summary>
        public String getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
    }
}
